using UnityEngine;

public class Rim : MonoBehaviour {

	void Start () {
	}
	/// <summary>
	/// Forces the rotation each physics step: local x angle set to 90, world y and z angles set to 0,
	/// in that order.
	/// </summary>
	void FixedUpdate () {
		int angle = 90;
		Vector3 localRot = gameObject.transform.localEulerAngles;
		localRot.x = angle;
		gameObject.transform.localEulerAngles = localRot;
		var rot = 0;
		Vector3 worldRot = gameObject.transform.eulerAngles;
		worldRot.y = rot;
		gameObject.transform.eulerAngles = worldRot;
		var rot1 = 0;
		worldRot = gameObject.transform.eulerAngles;
		worldRot.z = rot1;
		gameObject.transform.eulerAngles = worldRot;
	}
}
