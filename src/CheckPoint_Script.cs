using System;
using UnityEngine;

/// <summary>
/// On each checkpoint. Its number is its 1-based place among the sorted checkpoints, and a car
/// entering it records that number as its checkpoint, by the car's tag.
/// </summary>
public class CheckPoint_Script : MonoBehaviour
{
    int checkPointNumber;

    public void Start()
    {
        checkPointNumber = Array.IndexOf(SortingGO_Script.SortArray(GameObject.FindGameObjectsWithTag("checkPoints")), gameObject) + 1;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("playerCar"))
            carsController_Script.player_checkPoint = checkPointNumber;
        if (other.CompareTag("enemyCar1"))
            carsController_Script.enemy1_checkPoint = checkPointNumber;
        if (other.CompareTag("enemyCar2"))
            carsController_Script.enemy2_checkPoint = checkPointNumber;
        if (other.CompareTag("enemyCar3"))
            carsController_Script.enemy3_checkPoint = checkPointNumber;
        if (other.CompareTag("enemyCar4"))
            carsController_Script.enemy4_checkPoint = checkPointNumber;
        if (other.CompareTag("enemyCar5"))
            carsController_Script.enemy5_checkPoint = checkPointNumber;
    }
}
