/*
 * A level-select screen built on Unity's immediate-mode GUI. Awake reads the unlock state and star
 * count of 20 levels from PlayerPrefs, loads textures and sounds, and starts the shutters opening.
 * Update eases two pages of level buttons sideways through LG1 and LG2 and animates the shutters
 * open. OnGUI draws the background, both pages, the page and back buttons, and then the shutters
 * on top. Every control that picks a scene sets LevelName, resets animTime and clears boolShut.
 * From then on Update starts ShutterCollision each frame, which closes the shutters with a bounce
 * and then loads LevelName.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class LevelSelection : MonoBehaviour
{
	public GUISkin LevelSkin;
	public int Swidth;
	public int Sheight;
	public Texture Button,Bg;
	/// <summary>
	/// True when the saved entry is anything other than "Locked". Buttons start their level only
	/// when this is true.
	/// </summary>
	public bool[] levelLock= new bool[20];
	/// <summary>
	/// Button caption: the level number for unlocked levels, empty for locked ones.
	/// </summary>
	public string[] levelNum=new string[20];
	/// <summary>
	/// Index into LevelSkin.customStyles for each button. Unlocked levels use their saved star
	/// count and locked levels use 4.
	/// </summary>
	public int[] bOpen= new int[20];

	public string LevelName;
	public int margin=50;
	public Texture BLeft,Back,Pole;
	/// <summary>
	/// Which page the buttons slide toward. Only one of the two is set at a time by the arrow
	/// buttons.
	/// </summary>
	public bool boolLG1, boolLG2;

	public AudioClip sLocked, sSelect,SMenu;



	/// <summary>
	/// Horizontal offsets of the two button pages. The init values are their resting places while
	/// page one is shown.
	/// </summary>
	public float LG1,LG2,initLG1,initLG2;
	public Texture shut1,shut2;
	public float shutY1,shutY2;
	public bool boolShut;
	/// <summary>
	/// Step of the closing sequence in ShutterCollision, counted up to 5. A start value of -2 or -1
	/// adds two extra bounce steps before step 0.
	/// </summary>
	public int colCount;
	/// <summary>
	/// Per-second growth of the Lerp factors. At 0.8 the opening takes 1/0.8 = 1.25 s, and at 6
	/// each closing step takes about 0.17 s.
	/// </summary>
	public float animSpeed=0.8f, closingSpeed=6f;
	/// <summary>
	/// animTime drives the opening and closing step 0, and colTime drives every later step. Each is
	/// reset to 0 before its animation starts.
	/// </summary>
	public float animTime=0,colTime=0;

	// Use this for initialization
	public virtual void Awake ()
	{
		// Reassigned here, so values set in the inspector are overridden.
		animSpeed = 0.8f;
		closingSpeed = 6f;
		animTime = 0;
		colTime = 0;
		// Reference layout size, which AutoResize scales to the real screen.
		Swidth = 1280;
		Sheight = 800;
		Button = Resources.Load("Levels/NoStarNormal") as Texture;
		BLeft = Resources.Load("Levels/LeftNormal") as Texture;
		Back = Resources.Load("Levels/BackNormal") as Texture;
		Bg = Resources.Load("Levels/bg") as Texture;
		Pole = Resources.Load("Levels/Pole") as Texture;

		boolShut = true;
		shut1 = Resources.Load("Levels/Shut1") as Texture;
		shut2 = Resources.Load("Levels/Shut2") as Texture;
		// The shutters start nearly shut, with the lower one at Sheight/2 = 400.
		shutY1 =-6;
		shutY2 = Sheight/2;

		LG1 = 0;
		// Page two starts just past the right edge of the 1280-wide layout.
		LG2 = 1290;
		initLG1 = 0;
		initLG2 = 1290;

		boolLG1 = true;
		boolLG2 = false;

		sLocked = Resources.Load("Sounds/ClickingLockedLevel") as AudioClip;
		sSelect = Resources.Load("Sounds/MenuSelect") as AudioClip;
		SMenu = Resources.Load("Sounds/MenuSelect") as AudioClip;
		margin = 50;

		string Value=null;
		int Stars = 0;

		// The first level is always marked open, so it is playable on a fresh save.
		PlayerPrefs.SetString ("Level01","Open");
		for(int i=0;i<20;i++)
		{
			// Keys for levels 1 to 9 are zero-padded: i=0 gives "Level01" and "StarLevel01", and
			// i=9 gives "Level10".
			if(i<9)
			{
				Value = PlayerPrefs.GetString ("Level0"+(i+1),"Locked");
				Stars = PlayerPrefs.GetInt ("StarLevel0"+(i+1), 0);
			}
			else
			{
				Value = PlayerPrefs.GetString ("Level"+(i+1),"Locked");
				Stars = PlayerPrefs.GetInt ("StarLevel"+(i+1), 0);
			}

			
			

			// Any stored value other than "Locked" counts as unlocked.
			if(!Value.Equals ("Locked") )
			{
				bOpen[i]=Stars;
				Debug.Log ("Stars:"+Stars);
				levelNum[i]= ""+(i+1);
				levelLock[i] = true;
			}
			else
			{
				bOpen[i]=4;
				levelNum[i]="";
				levelLock[i] = false;
			}

		}
		// Plays the opening sound on this object's AudioSource unless it is already playing.
		Object shut = Resources.Load("Sounds/shutter_Open");
		audio.clip = (AudioClip)shut;
		audio.volume = PlayerPrefs.GetFloat ("Audio", 1.0f);
		if(!audio.isPlaying) audio.Play ();
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		// Lerp with factor deltaTime*5 eases exponentially. At 60 fps each frame covers about 8%
		// of the remaining distance. Page two's targets are LG2 at 0 and LG1 at -1290.
		if(boolLG1)
		{
			LG1 = Mathf.Lerp(LG1,initLG1,Time.deltaTime*5);
			LG2 = Mathf.Lerp(LG2,initLG2,Time.deltaTime*5);
		}
		else if(boolLG2)
		{
			LG2 = Mathf.Lerp(LG2,0,Time.deltaTime*5);
			LG1 = Mathf.Lerp(LG1,-1290,Time.deltaTime*5);
		}

		// Lerp clamps its factor at 1, so after 1.25 s the shutters rest at -383 and 772. Once
		// boolShut is false, the coroutine is started every frame. It has no yield before its last
		// step, so each call runs one frame of the current step and ends.
		if(boolShut  )
		{
			animTime+=Time.deltaTime*animSpeed;
			shutY1 = Mathf.Lerp(-11,-383, animTime); 
			shutY2 = Mathf.Lerp(Sheight/2,772, animTime); 
		}
		else StartCoroutine(ShutterCollision(LevelName));

		// Escape has the same effect as the Back button, and also stores "no" under ShowVideo.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		
			animTime =0;
			boolShut = false;
			LevelName ="MainMenu";
			PlayerPrefs.SetString ("ShowVideo", "no");
		}

		// The music volume is reapplied every frame, so a changed "Music" preference takes effect
		// at once (default 0.33).
		GameObject gObject = GameObject.Find("BgMusic"); // The name of the object you're searching for
		gObject.audio.volume = PlayerPrefs.GetFloat ("Music", 0.33f);
	}

	/// <summary>
	/// Sets the same state as the Back button, so the shutters close and ShutterCollision then
	/// loads "MainMenu".
	/// </summary>
	public virtual void LoadMainMenu()
	{
		animTime =0;
		boolShut = false;
		PlayerPrefs.SetString ("ShowVideo", "no");
		LevelName ="MainMenu";

	
	}



	/// <summary>
	/// Each call advances by one frame the step chosen by colCount. Step 0 closes the shutters from
	/// -383/772 to -11/400. Steps 1 to 4 bounce: open to -53/447, close, open to -15/404, close.
	/// Only step 4 waits 0.5 s and loads Level. colCount then stays at 5, so later calls match no
	/// branch and do nothing.
	/// </summary>
	public virtual IEnumerator ShutterCollision(string Level)
	{
		// The closing sound is started only if the source is not already playing.
		if (colCount == 0) // Final Close 1
		{
			
			Object shutter_closed = Resources.Load("Sounds/shutter_closed-1");
			audio.clip = (AudioClip)shutter_closed;
			audio.volume = PlayerPrefs.GetFloat ("Audio", 1.0f);
			if(!audio.isPlaying) audio.Play ();
			animTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -383, -11, animTime); 
			shutY2 = Mathf.Lerp( 772, Sheight/2, animTime); 
			// At factor 1 the Lerp gives exactly -383 + 372 = -11, so this test passes. colTime is
			// cleared so the next step starts from factor 0.
			if(shutY1 >= -11)
			{
				colTime =0; 
				colCount++;
			}
		}
		else if (colCount ==1) // Final Close 2
		{
			// The bounces shrink: 42 px up and 47 px down here, then 4 px each way at step 3.
			colTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -11, -53, colTime); 
			shutY2 = Mathf.Lerp( Sheight/2,447, colTime); 
			if(shutY1 <= -53)
			{
				colTime =0; 
				colCount++;
			}
		}
		else if (colCount ==2) // Final Close 3
		{
			colTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -53, -11, colTime); 
			shutY2 = Mathf.Lerp( 447, Sheight/2, colTime); 
			if(shutY1 >= -11)
			{
				colTime =0; 
				colCount++;
			}
		}
		else if (colCount ==-1)
		{
			colTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -11, -33, colTime); 
			shutY2 = Mathf.Lerp( Sheight/2,427, colTime); 
			if(shutY1 <= -33)
			{
				colTime =0; 
				colCount++;
			}
		}
		else if (colCount ==-2)
		{
			colTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -33, -11, colTime); 
			shutY2 = Mathf.Lerp( 427,Sheight/2, colTime); 
			if(shutY1 >= -11)
			{
				colTime =0; 
				colCount++;
			}
		}
		else if (colCount ==3)
		{
			
			colTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -11, -15, colTime); 
			shutY2 = Mathf.Lerp( Sheight/2,404, colTime); 
			if(shutY1 <= -15)
			{
				colTime =0; 
				colCount++;
			}
		}
		else if (colCount ==4)
		{

			colTime +=Time.deltaTime*closingSpeed;
			shutY1 = Mathf.Lerp( -15, -11, colTime); 
			shutY2 = Mathf.Lerp( 404, Sheight/2, colTime); 
			if(shutY1 >= -11)
			{
				colTime =0; 
				colCount++;
				// colCount is already 5 when this waits, so no later frame reaches this load a
				// second time.
				yield return new WaitForSeconds(0.5f);
				Application.LoadLevel(Level);
			}
		}
	}




		
	
	public virtual void OnGUI ()
	{
		// Everything below is laid out in 1280x800 units. On a 1920x1080 screen this scales x by
		// 1.5 and y by 1.35.
		AutoResize(Swidth, Sheight);
		GUI.DrawTexture(new Rect(0,0,Bg.width,Bg.height), Bg);

		GUI.DrawTexture(new Rect(0,133,Pole.width,Pole.height), Pole);
		GUI.DrawTexture(new Rect(0,387,Pole.width,Pole.height), Pole);

		// Each page sits in a group offset by LG1 or LG2, so all its buttons slide together.
		GUI.BeginGroup(new Rect(LG1,0,Swidth, Sheight));
		GameLevels();
		GUI.EndGroup();


		GUI.BeginGroup(new Rect(LG2,0,Swidth, Sheight));
		GameLevels1();
		GUI.EndGroup();

		Object MenuSelect = Resources.Load("Sounds/MenuSelect");

		// The left arrow is shown only while page two is targeted, and the right arrow only while
		// page one is targeted.
		if(!boolLG1)
		{
			// With the 640 centre, x is 640 - BLeft.width - 150, which mirrors the right arrow at
			// 640 + 150.
			if(GUI.Button(new Rect(Swidth/2 -BLeft.width-150,Sheight-BLeft.height-160,BLeft.width, BLeft.height), "", LevelSkin.customStyles[5]) && !boolLG1)
			{
				audio.clip = (AudioClip)MenuSelect;
				audio.volume = PlayerPrefs.GetFloat ("Audio", 1.0f);
				audio.Play ();
				boolLG1 = true;
				boolLG2 = false;
			}
		}

		if(!boolLG2)
		{
			if(GUI.Button(new Rect(Swidth/2 +150,Sheight-BLeft.height-160,BLeft.width, BLeft.height), "", LevelSkin.customStyles[6]))
			{
				audio.clip = (AudioClip)MenuSelect;
				audio.volume = PlayerPrefs.GetFloat ("Audio", 1.0f);
				audio.Play ();
				boolLG1 = false;
				boolLG2 = true;
			}
		}





		// Like Escape, this starts the closing sequence toward "MainMenu".
		if(GUI.Button(new Rect(Swidth/2 -Back.width/2,Sheight-Back.height-160,Back.width, Back.height), "", LevelSkin.customStyles[7]))
		{
			audio.clip = (AudioClip)MenuSelect;
			audio.volume = PlayerPrefs.GetFloat ("Audio", 1.0f);
			audio.Play ();
			animTime =0;
			boolShut = false;
			LevelName ="MainMenu";
		}


		// GUI.depth ranks this script's GUI against other scripts' OnGUI, and lower values draw on
		// top.
		if( boolShut) GUI.depth = 4;
		else GUI.depth = 1;
		// Drawn last in this method so the shutters cover the pages and buttons.
		GUI.DrawTexture(new Rect(0,shutY1,shut1.width, shut1.height), shut1);
		GUI.DrawTexture(new Rect(0,shutY2,shut2.width, shut2.height), shut2);
		
	}


	/// <summary>
	/// Draws levels 1 to 10 as a 5x2 grid in a 1200x658 group at (40, 50) of the layout. Column c
	/// and row r sit at ((Button.width+margin)*c, (Button.height+margin)*r). An unlocked button
	/// plays sSelect, sets LevelName and starts the closing sequence. A locked one only plays
	/// sLocked.
	/// </summary>
	public virtual void GameLevels()
	{
		GUI.BeginGroup(new Rect(Swidth/2-600,Sheight/2-350, 1200,658));
		// Refreshes the effect volume before any button sound. GameLevels1 runs after this in
		// OnGUI and relies on the same setting.
		audio.volume = PlayerPrefs.GetFloat ("Audio", 1.0f);
		// No lock check here, since Awake always marks Level01 open.
		if(GUI.Button(new Rect(0,0,Button.width,Button.height),""+levelNum[0],LevelSkin.customStyles[bOpen[0]]))
		{
			audio.clip = (AudioClip)sSelect;
			audio.Play ();
			LevelName = "Level01";
			animTime =0;
			boolShut =false;

		}
		if(GUI.Button(new Rect(Button.width+margin,0,Button.width,Button.height),""+levelNum[1],LevelSkin.customStyles[ bOpen[1]]))
		{
			if(levelLock[1])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				LevelName = "Level02";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*2,0,Button.width,Button.height),""+levelNum[2],LevelSkin.customStyles[ bOpen[2]]))
		{
			if(levelLock[2])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				LevelName = "Level03";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*3,0,Button.width,Button.height),""+levelNum[3],LevelSkin.customStyles[bOpen[3]]))
		{
			if(levelLock[3])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				LevelName = "Level04";
				animTime =0;
				boolShut =false;

			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*4,0,Button.width,Button.height),""+levelNum[4],LevelSkin.customStyles[bOpen[4]]))
		{
			if(levelLock[4])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level05";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}

		}
		if(GUI.Button(new Rect(0,Button.height+margin,Button.width,Button.height),""+levelNum[5],LevelSkin.customStyles[bOpen[5]]))
		{
			if(levelLock[5])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();

				LevelName = "Level06";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
			
		}
		if(GUI.Button(new Rect(Button.width+margin,Button.height+margin,Button.width,Button.height),""+levelNum[6],LevelSkin.customStyles[bOpen[6]]))
		{
			if(levelLock[6])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level07";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}

		}
		if(GUI.Button(new Rect((Button.width+margin)*2,Button.height+margin,Button.width,Button.height),""+levelNum[7],LevelSkin.customStyles[bOpen[7]]))
		{
			if(levelLock[7])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();

				LevelName = "Level08";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*3,Button.height+margin,Button.width,Button.height),""+levelNum[8],LevelSkin.customStyles[bOpen[8]]))
		{
			if(levelLock[8])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level09";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*4,Button.height+margin,Button.width,Button.height),""+levelNum[9],LevelSkin.customStyles[bOpen[9]]))
		{
			if(levelLock[9])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();

				LevelName = "Level10";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Applies a non-uniform scale, so the aspect ratio is not kept. On 1024x768 the factors are
	/// 0.8 and 0.96.
	/// </summary>
	public static void AutoResize(int screenWidth,int screenHeight)
	{
		Vector2 ResizeRatio = new Vector2(Screen.width/(float)screenWidth,Screen.height/(float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(ResizeRatio.x, ResizeRatio.y, 1));
	}

	/// <summary>
	/// Same layout and handling as GameLevels for array entries 10 to 19, which load Level11 to
	/// Level20. Every button here checks levelLock.
	/// </summary>
	public virtual void GameLevels1()
	{
		GUI.BeginGroup(new Rect(Swidth/2-600,Sheight/2-350, 1200,658));
		
		if(GUI.Button(new Rect(0,0,Button.width,Button.height),""+levelNum[10],LevelSkin.customStyles[ bOpen[10]]))
		{
			if(levelLock[10])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level11";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect(Button.width+margin,0,Button.width,Button.height),""+levelNum[11],LevelSkin.customStyles[ bOpen[11]]))
		{
			if(levelLock[11])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				LevelName = "Level12";
				animTime =0;
				boolShut =false;

			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*2,0,Button.width,Button.height),""+levelNum[12],LevelSkin.customStyles[ bOpen[12]]))
		{
			if(levelLock[12])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				LevelName = "Level13";
				animTime =0;
				boolShut =false;

			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*3,0,Button.width,Button.height),""+levelNum[13],LevelSkin.customStyles[bOpen[13]]))
		{
			if(levelLock[13])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				LevelName = "Level14";
				animTime =0;
				boolShut =false;

			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*4,0,Button.width,Button.height),""+levelNum[14],LevelSkin.customStyles[bOpen[14]]))
		{
			if(levelLock[14])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level15";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}

		}
		if(GUI.Button(new Rect(0,(Button.height+margin),Button.width,Button.height),""+levelNum[15],LevelSkin.customStyles[bOpen[15]]))
		{
			if(levelLock[15])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();

				LevelName = "Level16";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
			
				

			
		}
		if(GUI.Button(new Rect(Button.width+margin,Button.height+margin,Button.width,Button.height),""+levelNum[16],LevelSkin.customStyles[bOpen[16]]))
		{
			if(levelLock[16])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level17";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}

		}
		if(GUI.Button(new Rect((Button.width+margin)*2,Button.height+margin,Button.width,Button.height),""+levelNum[17],LevelSkin.customStyles[bOpen[17]]))
		{
			if(levelLock[17])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level18";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}

		}
		if(GUI.Button(new Rect((Button.width+margin)*3,Button.height+margin,Button.width,Button.height),""+levelNum[18],LevelSkin.customStyles[bOpen[18]]))
		{
			if(levelLock[18])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level19";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		if(GUI.Button(new Rect((Button.width+margin)*4,Button.height+margin,Button.width,Button.height),""+levelNum[19],LevelSkin.customStyles[bOpen[19]]))
		{
			if(levelLock[19])
			{
				audio.clip = (AudioClip)sSelect;
				audio.Play ();
				
				LevelName = "Level20";
				animTime =0;
				boolShut =false;
			}
			else
			{
				audio.clip = (AudioClip)sLocked;
				audio.Play ();
			}
		}
		GUI.EndGroup();
	}





	/// <summary>
	/// Empty, and nothing in this class calls it.
	/// </summary>
	public virtual void Main () {
	
	}
	

}
