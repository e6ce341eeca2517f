/*
 * On each Update, while the shared static run flag is set, moves the car forward by speed ×
 * deltaTime.
 */
using UnityEngine;

public class TrafficCar : MonoBehaviour
{
    public static bool run;
    public float speed;

    void Update()
    {
        if (run)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
    }
}
