// Stand-in for MouseOrbit, the camera script of Unity's Standard Assets: each LateUpdate it puts
// its camera distance above the target. Not Unity's code.
using UnityEngine;

public class MouseOrbit : MonoBehaviour
{
    public Transform target;
    public float distance = 10;

    public virtual void LateUpdate()
    {
        transform.position = target.position + new Vector3(0, distance, 0);
    }
}
