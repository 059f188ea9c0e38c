using UnityEngine;

/// <summary>
/// On the garage target. While it is a trigger the outgoing car drives through it and the garage
/// parks that car; while it is solid the incoming car runs into it, stops, and Next and Previous
/// work again.
/// </summary>
public class GarageTarget2Controller_Script1 : MonoBehaviour
{
    public static bool setTriggerOFF;

    public void Start()
    {
        // Static, so a switch finished before the garage was left must not park a car on return.
        setTriggerOFF = false;
    }

    public void OnTriggerEnter(Collider other)
    {
        setTriggerOFF = true;
    }

    public void OnCollisionEnter(Collision collision)
    {
        GarageCar_Script.freezeCar = true;
        GarageController_Script.isNotDisableFunction = true;
    }
}
