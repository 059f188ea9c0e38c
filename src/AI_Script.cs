using UnityEngine;

/// <summary>
/// Drives an enemy car round the checkpoints, in sorted order, once the race has started.
/// </summary>
public class AI_Script : MonoBehaviour
{
    public float speed = 20;
    // The car this one races against, sent by carsController_Script.
    public GameObject playerCar;

    GameObject[] checkPointsArray;
    int nextCheckPoint;

    public void Start()
    {
        checkPointsArray = SortingGO_Script.SortArray(GameObject.FindGameObjectsWithTag("checkPoints"));
        nextCheckPoint = 0;
    }

    public void Update()
    {
        if (!Timer_Script.startRace)
            return;

        Vector3 toCheckPoint = checkPointsArray[nextCheckPoint].transform.position - transform.position;
        float step = speed * Time.deltaTime;
        if (toCheckPoint.magnitude <= step)
        {
            transform.position = checkPointsArray[nextCheckPoint].transform.position;
            nextCheckPoint = (nextCheckPoint + 1) % checkPointsArray.Length;
        }
        else
            transform.position += toCheckPoint * (step / toCheckPoint.magnitude);
    }

    public void getPlayerCar(GameObject car)
    {
        playerCar = car;
    }
}
