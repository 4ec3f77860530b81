/*
 * Spins the object around its local Z axis at speed degrees per second, independent of frame rate;
 * for example, speed 90 gives a quarter turn each second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    public int speed;   
    void Update()
    {
        transform.Rotate(0f, 0f, speed*Time.deltaTime);
    }
}
