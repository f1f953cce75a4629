/*
 * Mouse version of dragging: whatever collider the cursor hits follows it while the button is
 * held, with y kept at or above -1. On release the hit object is destroyed and replaced by a new
 * instance of the prefab "Prefab/" plus the first three characters of its name, placed at the same
 * x and y with z set to 1.
 */
using UnityEngine;

public class ObjectDropHandle1 : MonoBehaviour {

	public GameObject obj;
	public int count;

	void Start () {
		count = 3;
	}
	/// <summary>
	/// Mouse drag: the hit object follows the cursor, clamped at y = -1, and is replaced on release.
	/// </summary>
	void Update () {
		// GetMouseButtonUp is included so that the release frame also moves the object before it
		// is replaced.
		if(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) {
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 100))
			{
				var objCam = Camera.main.transform.InverseTransformPoint(0,0,0);
				var worldMouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,objCam.z));
				var pos = hit.transform.position;
				pos.x = worldMouse.x;
				pos.y = worldMouse.y;
				if (pos.y < -1) pos.y = -1;
				hit.transform.position = pos;
				if (Input.GetMouseButtonUp(0))
				{			
					obj = hit.collider.gameObject;
					var orgObj = Resources.Load ("Prefab/" + hit.collider.gameObject.name.Substring(0,3)) as GameObject;
					Instantiate (orgObj, new Vector3 (obj.transform.position.x, obj.transform.position.y, 1), Quaternion.identity);
					Destroy(obj);       
				}
			}
		} 
	}
}
