/*
 * Runs the title screen: an optional intro movie, a pair of shutter textures that slide open, then
 * close and bounce before the "GamePlay" level loads, and a quit dialog on Escape. Start sets the
 * 1280x800 layout size and begins the opening. Update either advances the opening or, once
 * OnMouseDown has cleared boolShut, starts a ShutterCollision step every frame. OnGUI draws the
 * shutters at shutY1 and shutY2 through a scaled GUI matrix, or draws the quit dialog while the
 * static quit_Boolean is set.
 */
using UnityEngine;
using System.Collections;

public class MainPlayScreen : MonoBehaviour {
	public GUISkin guiSkin;
	/// <summary>
	/// Static flags such as quit_Boolean are shared by every instance and outlive a level load,
	/// which is why Start resets quit_Boolean.
	/// </summary>
	public static bool YouLose;
	public static bool YouWin;
	public float animSpeed;
	public float closingSpeed;
	public float animTime;
	public float colTime;
	/// <summary>
	/// Step index of the closing sequence: 0 closes, 1 to 4 bounce with a smaller rebound each
	/// time, and 4 loads the next level; a start of -2 runs -2 and -1 before 0.
	/// </summary>
	public int colCount;
	public Texture shut1,shut2;
	public float shutY1,shutY2;
	public bool boolShut;
	public int Swidth;
	public int Sheight;
	public string selectedVideo = "SMW_3.mp4";
	public static bool quit_Boolean;
	
	public void Start () 
	{
		// Reference resolution that AutoResize scales to the real screen, so all GUI coordinates
		// below are in 1280x800 units.
		Swidth = 1280;
		Sheight = 800;

		// The movie plays unless the pref is "no"; in that case the pref is set back to "yes", so
		// a skip lasts one start only.
		if ( PlayerPrefs.GetString("ShowVideo","yes").Equals("no") == false )
			Handheld.PlayFullScreenMovie(selectedVideo, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		else
			PlayerPrefs.SetString("ShowVideo","yes");

		quit_Boolean = false;
		animSpeed = 0.8f;
		closingSpeed = 6;
		animTime = 0;
		colTime = 0;
		shut1 = Resources.Load("Levels/Shut1") as Texture;
		shut2 = Resources.Load("Levels/Shut2") as Texture;
		boolShut = true;
		
		var obj = Resources.Load("Sounds/shutter_Open");
		audio.clip = obj as AudioClip;
		audio.volume = PlayerPrefs.GetFloat("Audio",1);
		if(!audio.isPlaying)
		audio.Play();
	}
	
	public void Update ()
	{
		if(Input.GetKeyDown (KeyCode.Escape)) quit_Boolean = true;
		
		if (boolShut){
			// At 0.8 per second, the Lerp factor reaches 1 after 1.25 s, and Mathf.Lerp clamps it
			// there: shutY1 stops at -410 and shutY2 at 800.
			animTime+=Time.deltaTime*animSpeed;
			shutY1 = Mathf.Lerp(-11,-410,animTime);
			shutY2 = Mathf.Lerp(Sheight/2,Sheight,animTime);
		}else StartCoroutine(ShutterCollision());
		
		var obj = GameObject.Find("BgMusic");
		// The music volume is reapplied every frame, so a change to the "Music" pref takes effect
		// at once; the default is 0.33.
		obj.audio.volume = PlayerPrefs.GetFloat("Music",0.33f);
	}
	
	public void OnGUI ()
	{
		// Example: on a 1920x1200 screen the ratio is (1.5, 1.5), so a rect at x 640 draws at
		// pixel 960.
		AutoResize (Swidth,Sheight);  
		// GUI depth
		GUI.depth = 2;
		// show shutter
		if ( quit_Boolean == false){
			GUI.DrawTexture (new Rect(0,shutY1,shut1.width,shut1.height), shut1);
			GUI.DrawTexture (new Rect(0,shutY2,shut2.width,shut2.height), shut2);
		}else QuitNow();
	}
	
	public void OnMouseDown()
	{
		// play button pressed sound
		var obj = Resources.Load("Sounds/MenuSelect");
		audio.clip = obj as AudioClip;
		audio.volume = PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		
		if ( quit_Boolean == false){
			animTime = 0;
			// Resetting animTime makes case 0 of ShutterCollision close the shutters from the
			// fully open position.
			boolShut = false;
		}
	}
	
	public static void AutoResize(int screenWidth, int screenHeight){
		// The cast to float avoids integer division, which would give 1 for a 1920/1280 ratio.
		Vector2 ratio = new Vector2(Screen.width/(float)screenWidth ,Screen.height/(float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x,ratio.y, 1.0f));
	}
	public IEnumerator ShutterCollision (){
		switch (colCount){
		case 0:
			var shutter_closed = Resources.Load("Sounds/shutter_closed-1");
			audio.clip = shutter_closed as AudioClip;
			audio.volume = PlayerPrefs.GetFloat("Audio",1);
			if(!audio.isPlaying)
			audio.Play();
			
			// At a closingSpeed of 6 the close takes about 1/6 s; Lerp at factor 1 yields exactly
			// -11, so the >= test is met.
			animTime+=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp(-410,-11,animTime);
			shutY2 = Mathf.Lerp(Sheight,Sheight/2,animTime);
			if (shutY1 >= -11){
				colTime = 0;
				colCount += 1;
			}
			break;
		case 1:
			colTime+=Time.deltaTime*closingSpeed;
			// First rebound: the top shutter lifts 42 units, and the bottom one moves from 400 to
			// 447.
			shutY1 = Mathf.Lerp(-11,-53,colTime);
			shutY2 = Mathf.Lerp(Sheight/2,447,colTime);
			if (shutY1 <= -53){
				colTime = 0;
				colCount += 1;
			}
			break;
		case 2:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp(-53,-11,colTime);
			shutY2 = Mathf.Lerp(447,Sheight/2,colTime);
			if (shutY1 >= -11){
				colTime = 0;
				colCount += 1;
			}
			break;
		case -1:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp(-11,-33,colTime);
			shutY2 = Mathf.Lerp(Sheight/2,427,colTime);
			if (shutY1 <= -33){
				colTime = 0;
				colCount += 1;
			}
			break;
		case -2:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp(-33,-11,colTime);
			shutY2 = Mathf.Lerp(427,Sheight/2,colTime);
			if (shutY1 >= -11){
				colTime = 0;
				colCount += 1;
			}
			break;
		case 3:
			colTime+=Time.deltaTime*closingSpeed;
			// The last, smallest rebound is 4 units at the top.
			shutY1 = Mathf.Lerp(-11,-15,colTime);
			shutY2 = Mathf.Lerp(Sheight/2,404,colTime);
			if (shutY1 <= -15){
				colTime = 0;
				colCount += 1;
			}
			break;
		case 4:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp(-15,-11,colTime);
			shutY2 = Mathf.Lerp(404,Sheight/2,colTime);
			if (shutY1 >= -11){
				colTime = 0;
				colCount += 1;
				// The coroutine that completes step 4 sets colCount to 5 before it yields. The
				// coroutines started in later frames match no case and do nothing, so only this
				// one waits 0.5 s and loads the level.
				yield return new WaitForSeconds (0.5f);
				Application.LoadLevel("GamePlay");
			}
			break;
		}
		
	}
	
	public void QuitNow ()
	{
		Texture bgDialog =  Resources.Load("QuitNow/bgDialog") as Texture;
		Texture tQuit =  Resources.Load("QuitNow/tQuit") as Texture;
		Texture QuitNow =  Resources.Load("QuitNow/QuitNow") as Texture;
		var obj = Resources.Load("Sounds/MenuSelect");
		// The dialog is centred in the 1280x800 space, and the button rects below are relative to
		// this group.
		GUI.BeginGroup (new Rect(Swidth/2 - bgDialog.width/2,Sheight/2 - bgDialog.height/2,bgDialog.width,bgDialog.height));
		GUI.DrawTexture(new Rect(0,0,bgDialog.width,bgDialog.height),bgDialog);
		GUI.DrawTexture(new Rect(bgDialog.width/2 - tQuit.width/2,bgDialog.height/2 - tQuit.height/2-50,tQuit.width,tQuit.height),tQuit);
		// Quit sits at the right edge, 125 units in from it; "PlayOn" (below) mirrors it at x 125.
		// Both are sized from the QuitNow texture.
		if(GUI.Button(new Rect(bgDialog.width - (QuitNow.width + 125),bgDialog.height - QuitNow.height - 60, QuitNow.width,QuitNow.height),"",
			guiSkin.GetStyle("QuitNow"))){ 
			audio.clip = obj as AudioClip;
			audio.volume = PlayerPrefs.GetFloat("Audio",1);
			audio.Play();
			Application.Quit ();
		}
		if(GUI.Button(new Rect(125,bgDialog.height - QuitNow.height - 60, QuitNow.width,QuitNow.height),"",
			guiSkin.GetStyle("PlayOn"))){ 
			audio.clip = obj as AudioClip;
			audio.volume = PlayerPrefs.GetFloat("Audio",1);
			audio.Play();
			// Clearing the flag makes the next OnGUI pass draw the shutters again instead of this
			// dialog.
			quit_Boolean = false;
		}
		GUI.EndGroup ();
	}
}
