/*
 * Raises the Rigidbody spin cap to 50, and layer 8 ignores layer 0.
 */
using UnityEngine;

public class Tyrecheck : MonoBehaviour
{
    void Start()
    {
        GetComponent<Rigidbody>().maxAngularVelocity = 50;
        Physics.IgnoreLayerCollision(0, 8, true);
        Physics.IgnoreLayerCollision(8, 8, false);
    }
}
