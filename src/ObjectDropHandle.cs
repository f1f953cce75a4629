/*
 * Lets touch drag placeable tools whose names begin with "Box", "Rim" or "Dru", and drops them
 * into physics. A tool follows the finger and is kept at least 2 units above the "Limit" object.
 * On release clear of both walls, it gets a Rigidbody, the "S" texture and the name "Drop", and it
 * counts down countTool; reaching zero starts CloudRain.Rain. Every frame ChangeTexture tints the
 * held tool with the "X" texture while it overlaps a wall and with the "T" texture otherwise.
 */
using UnityEngine;

public class ObjectDropHandle : MonoBehaviour {

	public GameObject obj;
	public int numBox;
	public static bool boolDrop;
	public GameObject wall;
	public GameObject wall1;
	/// <summary>
	/// Wall bounds are captured once in Start; a wall that moves later is still tested at its old
	/// bounds.
	/// </summary>
	public Bounds bound;
	public Bounds bound1;
	public Texture XBox,XRim,TBox,TRim,SBox,SRim,XDrum,TDrum,SDrum;
	public GameObject limitObj;
	public float limit;

	/// <summary>
	/// Number of tools still to place; it is expected to be set from outside, because only Update
	/// lowers it.
	/// </summary>
	public float countTool;
	public int Delay;

	void Start () {
		wall = GameObject.Find("wall1");
		wall1 = GameObject.Find("wall2");
		if(wall != null)bound = wall.renderer.bounds;
		if(wall1 != null)bound1 = wall1.renderer.bounds;
		XBox = Resources.Load("Tools/XBox") as Texture;
		XRim = Resources.Load("Tools/XRim") as Texture;
		TBox = Resources.Load("Tools/TBox") as Texture;
		TRim = Resources.Load("Tools/TRim") as Texture;
		SBox = Resources.Load("Tools/SBox") as Texture;
		SRim = Resources.Load("Tools/SRim") as Texture;
		XDrum = Resources.Load("Tools/XDrum") as Texture;
		TDrum = Resources.Load("Tools/TDrum") as Texture;
		SDrum = Resources.Load("Tools/SDrum") as Texture;
		
		limitObj = GameObject.Find("Limit");
		
		// Lowest y a dragged tool may take.
		limit = limitObj.transform.position.y + 2;
	}
	void OnGUI ()
	{ 
	}
	void Update () {
		foreach(Touch touch in Input.touches)
		{
			var ray = Camera.main.ScreenPointToRay(touch.position);
			var hit = new RaycastHit();
			// A touch that hits no collider within 100 units is ignored in every phase, so lifting
			// a finger over empty space does not drop the tool.
			if (Physics.Raycast(ray, out hit, 100))
			{
				if (touch.phase == TouchPhase.Began) {
					var toolKind = hit.collider.gameObject.name.Substring(0,3);
					// A Began touch on a collider with any other prefix leaves obj unchanged, so
					// the previously picked tool is dragged.
					if (toolKind.Equals("Box")){obj = GameObject.Find(hit.collider.gameObject.name);}
					else if (toolKind.Equals("Rim")){obj = GameObject.Find(hit.collider.gameObject.name);}
					else if (toolKind.Equals("Dru")){obj = GameObject.Find(hit.collider.gameObject.name);}
				}
				// Renaming to "Drop" on release makes a placed tool fail this test, so it can no
				// longer be dragged.
				if (obj != null && !obj.name.Equals("Drop")){
					if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved){
						// The world origin expressed in camera space; its z is the depth at which
						// the touch is unprojected, so tools move in the plane of the origin.
						var objCam = Camera.main.transform.InverseTransformPoint(0,0,0);
						var worldMouse = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y,objCam.z));
						var pos = obj.transform.position;
						pos.x = worldMouse.x;
						pos.y = worldMouse.y;
						if (pos.y < limit) pos.y = limit;
						obj.transform.position = pos;
					}
					if (touch.phase == TouchPhase.Ended){
						// A release over either wall leaves the tool where it is, without physics,
						// so it can be picked up again.
						if(!obj.renderer.bounds.Intersects(bound))if(!obj.renderer.bounds.Intersects(bound1)){
							
							PlayerPrefs.SetString("HelpScreen","No");
							
							obj.AddComponent("Rigidbody");
							obj.rigidbody.mass = 4;
							// Motion is limited to the x-y plane, with spin only about z.
							obj.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
							var dropPos = obj.transform.position;
							dropPos.z = 1;
							obj.transform.position = dropPos;
							obj.rigidbody.collider.isTrigger = false;
							
							if (obj.name.Substring(0,3).Equals("Box")) obj.renderer.material.mainTexture = SBox;
							else  if (obj.name.Substring(0,3).Equals("Rim")) obj.renderer.material.mainTexture = SRim;
							else  if (obj.name.Substring(0,3).Equals("Dru")) obj.renderer.material.mainTexture = SDrum;
							
							obj.name = "Drop";
							
							// One is subtracted per successful drop, so an integral starting value
							// reaches exactly 0 and triggers Rain once.
							countTool -= 1;
							if(countTool == 0)Rain();
						}
					}
				}
			}
		}
		// Runs even with no touch, so the last picked tool keeps its tint up to date.
		if(obj != null) ChangeTexture();
	}
	
	public void Rain()
	{
		StartCoroutine (CloudRain.Rain(Delay));
	}
	
	public void ChangeTexture()
	{
		if (obj.renderer.bounds.Intersects (bound) || obj.renderer.bounds.Intersects (bound1)) {
			if (obj.name.Substring(0,3).Equals("Box")) obj.renderer.material.mainTexture = XBox;
			else if (obj.name.Substring(0,3).Equals("Rim")) obj.renderer.material.mainTexture = XRim;
			else if (obj.name.Substring(0,3).Equals("Dru")) obj.renderer.material.mainTexture = XDrum;
		} else {
			// Tools already renamed "Drop" keep the "S" texture set on release.
			if(!obj.renderer.bounds.Intersects(bound))if(!obj.renderer.bounds.Intersects(bound1))if (!obj.name.Equals("Drop")) {
				if (obj.name.Substring(0,3).Equals("Box")) obj.renderer.material.mainTexture = TBox;
				else if (obj.name.Substring(0,3).Equals("Rim")) obj.renderer.material.mainTexture = TRim;
				else if (obj.name.Substring(0,3).Equals("Dru")) obj.renderer.material.mainTexture = TDrum;
			}
		}
	}
}
