using UnityEngine;

public class Rim : MonoBehaviour {

	void Start () {
	}
	/// <summary>
	/// Forces quaternion components each physics step: local x set to 90, world y and z set to 0,
	/// in that order.
	/// </summary>
	void FixedUpdate () {
		int angle = 90;
		Quaternion localRot = gameObject.transform.localRotation;
		localRot.x = angle;
		gameObject.transform.localRotation = localRot;
		var rot = 0;
		Quaternion worldRot = gameObject.transform.rotation;
		worldRot.y = rot;
		gameObject.transform.rotation = worldRot;
		var rot1 = 0;
		worldRot = gameObject.transform.rotation;
		worldRot.z = rot1;
		gameObject.transform.rotation = worldRot;
	}
}
