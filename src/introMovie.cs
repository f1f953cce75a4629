/*
 * Starts loading MainMenu, then plays the intro movie full screen so input can cancel it. A
 * screen-sized invisible button also loads MainMenu on a click.
 */
using UnityEngine;

[System.Serializable]
public class introMovie : MonoBehaviour {
	public string selectedVideo = "SMW_1.mp4";
	public GUISkin guiSkin;
	public float time;

	public void Start () {
		time = 0;
		loadLevel();
		Handheld.PlayFullScreenMovie(selectedVideo, Color.black,FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
	}
	
	public virtual void loadLevel () {
		Application.LoadLevel("MainMenu");	
	}
	
	public void OnGUI () {
		if(GUI.Button(new Rect(0,0,Screen.width, Screen.height), "", guiSkin.button))
			Application.LoadLevel("MainMenu");		
	}
}
