using UnityEngine;

/// <summary>
/// On each garage car. While freezeCar is false the car drives forward; the garage target sets it
/// when the incoming car runs into it.
/// </summary>
public class GarageCar_Script : MonoBehaviour
{
    public static bool freezeCar;
    public float speed = 10;

    public void Update()
    {
        if (!freezeCar)
            transform.position += transform.forward * speed * Time.deltaTime;
    }
}
