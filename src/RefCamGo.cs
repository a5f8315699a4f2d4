/*
 * Moves the object forward along its local z-axis at 240 units per second.
 */
using UnityEngine;

public class RefCamGo : MonoBehaviour
{
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * 240);
    }
}
