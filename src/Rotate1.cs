/*
 * Spins the object about the up axis every frame at rotSpeed, using the world axis when isWorld is
 * set, otherwise the local one.
 */
using UnityEngine;

//转动脚本
public class Rotate1 : MonoBehaviour
{
    public bool isWorld;

    public float rotSpeed = 1.0f;

    void Update()
    {
        if (isWorld)
        {
            transform.RotateAround(Vector3.up, Time.deltaTime * rotSpeed);
        }
        else 
        {
            transform.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
        }
    }
}
