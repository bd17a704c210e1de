/*
 * Spins the object about its local up axis at 10 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class xRotation : MonoBehaviour {
	
	public virtual void Update(){
		transform.Rotate(Vector3.up * Time.deltaTime * 10);
	}
}
