/*
 * Turns on gravity for the attached rigidbody whenever it collides with something.
 */
using UnityEngine;

[System.Serializable]
public class ToolSwing : MonoBehaviour {
	
	public ToolSwing () {
	}
	
	public void Start () {
	}
	
	public void Update () {
	}
	
	public void OnCollisionEnter ( Collision collision){
		rigidbody.useGravity = true;
	}	
	
}
