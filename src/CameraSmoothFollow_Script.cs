using UnityEngine;

/// <summary>
/// On the main camera. Keeps the camera distance behind and height above the active car tagged
/// playerCar, facing the way the car faces.
/// </summary>
public class CameraSmoothFollow_Script : MonoBehaviour
{
    // The camera button's reset values.
    public static float distance;
    public static float height;

    public void Start()
    {
        distance = 16;
        height = 6;
    }

    public void LateUpdate()
    {
        Transform target = GameObject.FindGameObjectsWithTag("playerCar")[0].transform;
        transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
        transform.eulerAngles = target.eulerAngles;
    }
}
