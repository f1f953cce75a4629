using UnityEngine;

public class Rim : MonoBehaviour {

	void Start () {
	}
	/// <summary>
	/// Forces the rotation each physics step: local x angle set to 90, world y and z angles set to 0,
	/// in that order.
	/// </summary>
	void FixedUpdate () {
		Vector3 localRot = gameObject.transform.localEulerAngles;
		localRot.x = 90;
		gameObject.transform.localEulerAngles = localRot;
		Vector3 worldRot = gameObject.transform.eulerAngles;
		worldRot.y = 0;
		gameObject.transform.eulerAngles = worldRot;
		worldRot = gameObject.transform.eulerAngles;
		worldRot.z = 0;
		gameObject.transform.eulerAngles = worldRot;
	}
}
