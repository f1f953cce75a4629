/*
 * Runs the in-level HUD, the pause, win and lose dialogs and a two-part shutter transition, all
 * drawn with immediate-mode GUI in a fixed 1280x800 space. Start opens the shutters. Update
 * advances them and, once boolShut is cleared, runs ShutterCollision every frame until the
 * shutters close, bounce and load the "GamePlay" scene. OnGUI reads the static YouLose and YouWin
 * flags to pick which dialog to draw, drains the score, and draws the shutters last so they cover
 * everything. Scores, star counts, unlock flags and volumes persist in PlayerPrefs under keys
 * built from the two-digit number in the current scene name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
public GUISkin guiSkin;

/// <summary>
/// Static, so every instance shares these flags; Start clears both when the scene begins.
/// </summary>
[System.NonSerialized]
public static bool YouLose;
[System.NonSerialized]
public static bool YouWin;

public Texture help_Texture;
public float animSpeed,closingSpeed,animTime,colTime;
/// <summary>
/// Step of the closing-and-bounce sequence in ShutterCollision; Start does not reset it, so it
/// begins at whatever value the component holds.
/// </summary>
public int colCount;
public Texture shut1,shut2,BPause;
/// <summary>
/// Vertical positions of the upper and lower shutter textures, written by Update and
/// ShutterCollision and read by OnGUI.
/// </summary>
public float shutY1,shutY2;
public bool boolShut,boolPause,unlock_Boolean,youLose_Sound;

public float Score;
/// <summary>
/// Reference resolution that all GUI rectangles are laid out in; AutoResize scales it to the real
/// screen.
/// </summary>
public int Swidth,Sheight;
public void Start () {
	Swidth=1280;Sheight=800;
	Score=1000;unlock_Boolean=true;boolPause=false;YouLose=false;YouWin=false;youLose_Sound=true;
	// At animSpeed 0.8 the opening Lerp reaches t=1 after 1.25 seconds; at closingSpeed 6 each
	// closing or bounce step takes about a sixth of a second.
	animSpeed=.8f;closingSpeed=6;
	animTime=0;colTime=0;
	shut1=Resources.Load("Levels/Shut1") as Texture;
	shut2=Resources.Load("Levels/Shut2") as Texture;
	BPause=Resources.Load("GamePaused/PauseButton") as Texture;
	help_Texture=Resources.Load("HelpScreeenn") as Texture;
	boolShut=true;
	
	gameObject.AddComponent("AudioSource");
	var Audio=Resources.Load("Sounds/shutter_Open") as AudioClip;
	audio.clip=Audio;
	audio.volume=PlayerPrefs.GetFloat("Audio",1);
	if(!audio.isPlaying) audio.Play();
}

/// <summary>
/// Escape starts the same shutter closing as the menu buttons and restores timeScale so the
/// closing, which is driven by Time.deltaTime, can advance.
/// </summary>
public void Update () {
	
	if(Input.GetKeyDown(KeyCode.Escape)){
		animTime=0;
		boolShut=false;
		boolPause=false;
		Time.timeScale=1;
	}
	
	// Lerp clamps t to [0,1], so after 1.25 s the shutters rest at -11 → -410 and 400 → 800. When
	// boolShut is false a new coroutine is started each frame; each one runs one step of
	// ShutterCollision against the shared colCount.
	if(boolShut){
		animTime+=Time.deltaTime*animSpeed;
		shutY1=Mathf.Lerp(-11,-410,animTime);
		shutY2=Mathf.Lerp(Sheight/2,Sheight,animTime);
	}else StartCoroutine(ShutterCollision());
	
	// Looked up every frame, so the music volume follows the "Music" setting (default 0.33) while
	// playing.
	var BgMusic=GameObject.Find("BgMusicGamePlay");
	BgMusic.audio.volume=PlayerPrefs.GetFloat("Music",0.33f);
}

public void LoadLevelSelection () {
	animTime=0;boolShut=false;
}
public void OnGUI () {
	// Must run before any GUI call in OnGUI so every rectangle below is scaled.
	AutoResize(Swidth, Sheight);
	
	// youLose_Sound and unlock_Boolean make the sound, unlock and save happen once, although OnGUI
	// runs many times per frame.
	if(YouLose){
		if(youLose_Sound){
			var youlose=Resources.Load("Sounds/level_failure") as AudioClip;
			audio.clip=youlose;
			audio.volume=PlayerPrefs.GetFloat("Audio",1);
			audio.Play();
			youLose_Sound=false;
		}
		YouLosePopUp();
		
	}else if(YouWin){
		if(unlock_Boolean){
			LevelUnlocked();
			// SaveScore runs before YouWinPopUp in the same call, so ScoringStars reads the star
			// count just stored.
			SaveScore();
			
			var youwin=Resources.Load("Sounds/level_success") as AudioClip;
			audio.clip=youwin;
			audio.volume=PlayerPrefs.GetFloat("Audio",1);
			audio.Play();
			unlock_Boolean=false;
		}
		
		// "Level20" gets the coming-soon button instead of the win dialog, whose Next button would
		// try to load "Level21".
		if(Application.loadedLevelName.Equals("Level20")) ComingSoon();
		else YouWinPopUp();
	
	}
	
	

	// While paused the pause button is replaced by the pause dialog; neither shows once the level
	// is won or lost.
	if(!boolPause && !YouLose && !YouWin){
		if(GUI.Button(new Rect(Swidth-BPause.width-10,Sheight-BPause.height-10,BPause.width,BPause.height),string.Empty,guiSkin.GetStyle("Pause"))){
			boolPause=true;
			Time.timeScale=0;
		}
	}else if(!YouLose && !YouWin) GamePaused();
	
	
	// "0000" pads to four digits, for example 57.3 shows as "0057".
	var score="0000";
	if(!YouLose && !YouWin){
	if(Score>0){
	// The score drains by 4 points per second of scaled time, so a pause with timeScale 0 freezes
	// it. Starting from 1000, it reaches zero after 250 seconds. OnGUI is called more than once per
	// frame, so the drain runs only for the repaint event.
	if(Event.current.type==EventType.Repaint) Score-=Time.deltaTime*4;
	score=Score.ToString("0000");
	}
	else score="0000";
	}

	// Both labels share one rectangle; the "Score" and "Total" styles decide where each text sits
	// inside it.
	GUI.Label(new Rect(Swidth-250,20,200,200),"得分了: "+score,guiSkin.GetStyle("Score"));
	GUI.Label(new Rect(Swidth-250,20,200,200),"总 : "+PlayerPrefs.GetInt("TotalScore",0),guiSkin.GetStyle("Total"));
		
	// Drawn after everything else so the shutters cover the dialogs while closed.
	GUI.DrawTexture(new Rect(0,shutY1,shut1.width,shut1.height),shut1);
	GUI.DrawTexture(new Rect(0,shutY2,shut2.width,shut2.height),shut2);
}
/// <summary>
/// The total is kept as the sum of each level's latest stored score. Example: total 1500, stored
/// 700, new score 850 gives 800 after removal, then 1650. The new run's score replaces the stored
/// one even when it is lower.
/// </summary>
public void SaveScore () {
	var LevelName=Application.loadedLevelName;
	string level_Data=null;
	string star_level=null;
	// Takes the two characters at index 5, so "Level07" gives 7; a scene name without two digits
	// there makes int.Parse throw.
	var level_No=int.Parse(LevelName.Substring(5,2));
	int totalScore=0;
	int prevScore=0;
	
	if(level_No <10){
		level_Data="SLevel0"+level_No;
		star_level="StarLevel0"+level_No;
	}else{
		level_Data="SLevel"+level_No;
		star_level="StarLevel"+level_No;
	}
	
		prevScore=PlayerPrefs.GetInt(level_Data,0);
		totalScore=PlayerPrefs.GetInt("TotalScore",0);
		PlayerPrefs.SetInt("TotalScore",totalScore-prevScore);

	
	
	// The float score is truncated, so 850.9 is stored as 850.
	PlayerPrefs.SetInt(level_Data,(int)Score);
	
	totalScore=PlayerPrefs.GetInt("TotalScore",0);
	prevScore=PlayerPrefs.GetInt(level_Data,0);
	PlayerPrefs.SetInt("TotalScore",totalScore+prevScore);
	
	// Thresholds are strict: 801 or more gives 3 stars, 601–800 gives 2, 101–600 gives 1, anything
	// lower 0.
	if(prevScore>800) PlayerPrefs.SetInt(star_level,3);
	else if(prevScore>600)PlayerPrefs.SetInt(star_level,2);
	else if(prevScore>100)PlayerPrefs.SetInt(star_level,1);
	else PlayerPrefs.SetInt(star_level,0);
	
}
/// <summary>
/// Loads its textures on every GUI call and centres a dialog group; the Next and Retry buttons sit
/// 125 pixels in from the right and left edges and 60 above the bottom.
/// </summary>
public void YouWinPopUp () {
	Texture winBox=Resources.Load("QuitNow/bgDialog") as Texture;
	Texture text_Level_Cleared=Resources.Load("LevelCleared/tWin") as Texture;
	Texture buttonNextAndRetry=Resources.Load("LevelFailed/RetryNormal") as Texture;
	Texture star_Level=ScoringStars();
	var AudioSelect=Resources.Load("Sounds/MenuSelect") as AudioClip;

	GUI.BeginGroup(new Rect(Swidth/2-winBox.width/2,Sheight/2-winBox.height/2,winBox.width,winBox.height));

	GUI.DrawTexture(new Rect(0,0,winBox.width,winBox.height),winBox);
	GUI.DrawTexture(new Rect(winBox.width/2-text_Level_Cleared.width/2,text_Level_Cleared.height-30,text_Level_Cleared.width,text_Level_Cleared.height),text_Level_Cleared);
	GUI.DrawTexture(new Rect(winBox.width/2-star_Level.width/2,star_Level.height+70,star_Level.width,star_Level.height),star_Level);
	
	if(GUI.Button(new Rect(winBox.width-(buttonNextAndRetry.width+125),winBox.height-buttonNextAndRetry.height-60,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Next"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		LoadNextLevel();
	}
	if(GUI.Button(new Rect(125,winBox.height-buttonNextAndRetry.height-60,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Retry"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	GUI.Label(new Rect(winBox.width/2-text_Level_Cleared.width/2,winBox.height/2,text_Level_Cleared.width,text_Level_Cleared.height),"你的分数: "+(int)Score,guiSkin.GetStyle("LableText"));
	GUI.Label(new Rect(winBox.width/2-text_Level_Cleared.width/2,winBox.height/2+50,text_Level_Cleared.width,text_Level_Cleared.height),"总 : "+PlayerPrefs.GetInt("TotalScore",0),guiSkin.GetStyle("LableText"));
	

	GUI.EndGroup();
}
/// <summary>
/// Clicking the centred button closes the shutters, which then load "GamePlay", in the same way as
/// LoadLevelSelection.
/// </summary>
public void ComingSoon () {
	var AudioSelect=Resources.Load("Sounds/MenuSelect") as AudioClip;
	Texture comingSoon=Resources.Load("Levels/ComingSoon") as Texture;
	if(GUI.Button(new Rect(Swidth/2-comingSoon.width/2,Sheight/2-comingSoon.height/2,comingSoon.width,comingSoon.height),string.Empty,guiSkin.GetStyle("ComingSoon"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		boolPause=false;
		Time.timeScale=1;
		animTime=0;
		boolShut=false;
		
	}
}
/// <summary>
/// Each button sets timeScale back to 1: the scale is global and would otherwise stay at 0 into the
/// reloaded scene, or stall the shutter closing.
/// </summary>
public void GamePaused () {
	Texture winBox=Resources.Load("QuitNow/bgDialog") as Texture;
	Texture text_Game_Paused=Resources.Load("GamePaused/tPause") as Texture;
	Texture buttonNextAndRetry=Resources.Load("LevelFailed/RetryNormal") as Texture;
	var AudioSelect=Resources.Load("Sounds/MenuSelect") as AudioClip;

	GUI.BeginGroup(new Rect(Swidth/2-winBox.width/2,Sheight/2-winBox.height/2,winBox.width,winBox.height));

	GUI.DrawTexture(new Rect(0,0,winBox.width,winBox.height),winBox);
	GUI.DrawTexture(new Rect(winBox.width/2-text_Game_Paused.width/2,winBox.height/2-text_Game_Paused.height/2-80,text_Game_Paused.width,text_Game_Paused.height),text_Game_Paused);

	
	if(GUI.Button(new Rect(winBox.width-(buttonNextAndRetry.width+125),winBox.height-buttonNextAndRetry.height-60,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Restart"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		boolPause=false;
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevelName);
	}
	// Closes the shutters rather than loading a scene directly; ShutterCollision loads "GamePlay"
	// when the bounce ends.
	if(GUI.Button(new Rect(winBox.width/2-buttonNextAndRetry.width/2,winBox.height-buttonNextAndRetry.height*3,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Menu"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		boolPause=false;
		Time.timeScale=1;
		animTime=0;boolShut=false;
	}
	if(GUI.Button(new Rect(125,winBox.height-buttonNextAndRetry.height-60,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Resume"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		boolPause=false;
		Time.timeScale=1;
	}
GUI.EndGroup();
}
/// <summary>
/// Picks "LevelCleared/Star0" to "Star3" from the stored star count for the current level, 0 if
/// none was saved.
/// </summary>
public Texture ScoringStars () {
	var LevelName=Application.loadedLevelName;
	var level_No=int.Parse(LevelName.Substring(5,2));
	int score=0;
	
	if(level_No <10) score=PlayerPrefs.GetInt("StarLevel0"+level_No,0);
	else score=PlayerPrefs.GetInt("StarLevel"+level_No,0);
	return Resources.Load("LevelCleared/Star"+score) as Texture;
}
/// <summary>
/// Example: "Level09" gives 10 and loads "Level10", keeping the two-digit names.
/// </summary>
public void LoadNextLevel () {
	var LevelName=Application.loadedLevelName;
	var level_No=int.Parse(LevelName.Substring(5,2));
	level_No++;
	if(level_No<10) Application.LoadLevel("Level0"+level_No);
	else Application.LoadLevel("Level"+level_No);
}
/// <summary>
/// Marks the following level as playable by storing "Open" under its scene name, for example
/// "Level08".
/// </summary>
public void LevelUnlocked () {
	var LevelName=Application.loadedLevelName;
	var level_No=int.Parse(LevelName.Substring(5,2));
	level_No++;
	if(level_No<10) PlayerPrefs.SetString("Level0"+level_No,"Open");
	else PlayerPrefs.SetString("Level"+level_No,"Open");
}
public void YouLosePopUp () {
	Texture winBox=Resources.Load("QuitNow/bgDialog") as Texture;
	Texture text_Level_Failed=Resources.Load("LevelFailed/tFailed") as Texture;
	Texture buttonNextAndRetry=Resources.Load("LevelFailed/RetryNormal") as Texture;
	var AudioSelect=Resources.Load("Sounds/MenuSelect") as AudioClip;
	

	GUI.BeginGroup(new Rect(Swidth/2-winBox.width/2,Sheight/2-winBox.height/2,winBox.width,winBox.height));

	GUI.DrawTexture(new Rect(0,0,winBox.width,winBox.height),winBox);
	GUI.DrawTexture(new Rect(winBox.width/2-text_Level_Failed.width/2,winBox.height/2-text_Level_Failed.height/2-50,text_Level_Failed.width,text_Level_Failed.height),text_Level_Failed);

	
	if(GUI.Button(new Rect(winBox.width-(buttonNextAndRetry.width+125),winBox.height-buttonNextAndRetry.height-60,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Levels"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		animTime=0;boolShut=false;
		
	}
	if(GUI.Button(new Rect(125,winBox.height-buttonNextAndRetry.height-60,buttonNextAndRetry.width,buttonNextAndRetry.height),string.Empty,guiSkin.GetStyle("Retry"))){
		audio.clip=AudioSelect;
		audio.volume=PlayerPrefs.GetFloat("Audio",1);
		audio.Play();
		Application.LoadLevel(Application.loadedLevelName);
	}

	// The loss dialog always shows a score of 0 and saves nothing.
	GUI.Label(new Rect(winBox.width/2-text_Level_Failed.width/2,winBox.height/2,text_Level_Failed.width,text_Level_Failed.height),"你的分数: 0",guiSkin.GetStyle("LableText"));
	GUI.Label(new Rect(winBox.width/2-text_Level_Failed.width/2,winBox.height/2+50,text_Level_Failed.width,text_Level_Failed.height),"总: "+PlayerPrefs.GetInt("TotalScore",0),guiSkin.GetStyle("LableText"));
	GUI.EndGroup();
}
/// <summary>
/// Example: on a 1920x1200 screen the factors are 1.5 and 1.5, so a rectangle at x=1280 lands at
/// the right edge.
/// </summary>
public static void AutoResize (int screenWidth, int screenHeight) {
		Vector2 rx = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx.x, rx.y, 1)); 
}
public IEnumerator ShutterCollision () {
	// Runs one step per call without looping; it yields only in the last step. Order: close fully,
	// open to -53, close, open to -15, close, then load.
	switch(colCount){  /* Shutter Collision */
		case 0:
			var shutter_closed=Resources.Load("Sounds/shutter_closed-1") as AudioClip;
			audio.clip=shutter_closed;
			audio.volume=PlayerPrefs.GetFloat("Audio",1);
			if(!audio.isPlaying)
				audio.Play();
			animTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-410,-11,animTime);
			shutY2=Mathf.Lerp(Sheight,Sheight/2,animTime);
			// Lerp with t at 1 returns exactly -11, so this test is met once animTime reaches 1.
			if(shutY1>=-11){
				colTime=0;	colCount++;
			}
			break;
		case 1:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-11,-53,colTime);
			shutY2=Mathf.Lerp(Sheight/2,447,colTime);
			if(shutY1<=-53){colTime=0;	colCount++;}
			break;
		case 2:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-53,-11,colTime);
			shutY2=Mathf.Lerp(447,Sheight/2,colTime);
			if(shutY1>=-11){colTime=0;	colCount++;}
			break;
		// The steps only ever increase colCount, so cases -1 and -2 run only when colCount starts
		// below zero, giving an extra bounce to -33 first.
		case -1:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-11,-33,colTime);
			shutY2=Mathf.Lerp(Sheight/2,427,colTime);
			if(shutY1<=-33){colTime=0;colCount++;}
			break;
		case -2:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-33,-11,colTime);
			shutY2=Mathf.Lerp(427,Sheight/2,colTime);
			if(shutY1>=-11){colTime=0;colCount++;}
			break;
		case 3:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-11,-15,colTime);
			shutY2=Mathf.Lerp(Sheight/2,404,colTime);
			if(shutY1<=-15){colTime=0;colCount++;}
			break;
		case 4:
			colTime+=Time.deltaTime*closingSpeed;
			shutY1=Mathf.Lerp(-15,-11,colTime);
			shutY2=Mathf.Lerp(404,Sheight/2,colTime);
			// colCount is raised before the yield, so later frames match no case and only this
			// coroutine loads the scene, half a second later.
			if(shutY1>=-11){
				colTime=0;colCount++;
				yield return new WaitForSeconds(.5f);
				Application.LoadLevel("GamePlay");
			}
			break;
	}
	
}
}
