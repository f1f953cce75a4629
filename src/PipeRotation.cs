/*
 * Pins the object at its start position, turns it at 50 degrees per second about the world z axis,
 * and loops Sound until it collides with "WoodStik".
 */
using UnityEngine;

public class PipeRotation : MonoBehaviour {
	
	public Vector3 eulerAngleVelocity = new Vector3(0, 10, 0);
	public bool rotation;
    public Bounds wood;
	public Vector3 Pos;
    public AudioClip Sound;

    void Start () 
	{
	    var woodStick = GameObject.Find("WoodStik");
		Pos = gameObject.transform.position;
		wood = woodStick.renderer.bounds;
        rotation = true;
	}
	
	void Update () 
	{
		// Resetting the position every frame stops collisions from moving the pipe.
		gameObject.transform.position = Pos;
		gameObject.transform.Rotate(0, 0, -50 * Time.deltaTime, Space.World);

        // The rotation flag gates only the sound; the Rotate call above runs regardless.
        if (rotation && !audio.isPlaying)
        {
            audio.clip = Sound;
            audio.volume = PlayerPrefs.GetFloat("Audio", 1);
            audio.Play();
        }
	}
	void OnCollisionEnter (Collision col) 
	{
		Debug.Log(col.gameObject.name);
		if(col.gameObject.name.Equals("WoodStik")) rotation = false;
	}
}
