/*
 * Each LateUpdate, keeps the camera's x and y and places it seven units behind
 * MotoControl.currentPosition along z.
 */
using UnityEngine;
public class CameraFollow : MonoBehaviour
{
    private void Start()
    {
    }
    void Update()
    { }
    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, MotoControl.currentPosition - 7f);
    }
}
