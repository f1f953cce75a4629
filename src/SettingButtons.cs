/*
 * Draws a slide-out settings menu with the immediate-mode GUI in a fixed 1280x800 layout that is
 * stretched to the real screen. On each GUI event, OnGUI scales the matrix, and SettingButton
 * grows or shrinks a clipped background group through AnimOpen or AnimClose, drawing the ring of
 * buttons inside it. The slide button sets open_Boolean or close_Boolean and resets animTime,
 * which drives the animation. DrawButtons places twelve positions on an arc, but only the first
 * four are clickable. Those four switch audio or music in PlayerPrefs, toggle help_bool, or leave
 * the scene, and help_bool makes OnGUI overlay the help pictures until a click anywhere clears it.
 */
using UnityEngine;

[System.Serializable]
public class SettingButtons : MonoBehaviour {
	
	/// <summary>
	/// Design resolution that all rects are written in. Start overwrites any inspector values with
	/// 1280x800.
	/// </summary>
	public int Swidth;
	public int Sheight;
	
	public GUISkin guiSkin;
	public float animTime;
	public float animSpeed ;
	
	/// <summary>
	/// After a slide-button click exactly one of these is true. While both are false, as set by
	/// Start, the size stays zero and the menu is hidden.
	/// </summary>
	public bool open_Boolean;
	public bool close_Boolean;
	
	/// <summary>
	/// Added into every button's angle so the buttons swing around the arc into place. Only opening
	/// resets it.
	/// </summary>
	public float animRotation;
	
	public Texture slide_B;
	public Texture music_B;
	public Texture audio_B;
	public Texture back_B;
	public Texture help_B;
	
	public Texture BG_B;
	
	public bool help_bool;
	
	/*
		Button 00 
		1 = Audio ON = Audio B, 5 = Audio OFF = Audio B clicked.
		Button 01 
		1 = Music ON = Music B, 5 = Music OFF = Music B clicked.
		Button 2
		Help, 3
		Back to levelselect.
	*/
	
	public void Start () {
		Swidth = 1280;
		Sheight = 800;
		animSpeed = 2.5f;
		animTime = 0;
		help_bool = false;
		
		animRotation = 0;
		open_Boolean = false;
		close_Boolean = false;
			
		//Resource.Load----------------------------------------------------
		slide_B		= Resources.Load("SettingsButton/slide_close") as Texture;
		music_B		= Resources.Load("SettingsButton/music") as Texture; 
		audio_B		= Resources.Load("SettingsButton/slide_close") as Texture; 
		back_B		= Resources.Load("SettingsButton/slide_close") as Texture; 
		help_B		= Resources.Load("SettingsButton/slide_close") as Texture;

		BG_B     = Resources.Load("SettingsButton/slide_menu") as Texture;
	}
	
	
	public void Update () {	
	}
	
	public void OnGUI () {
		// Must run before any drawing, because GUI.matrix affects only later GUI calls.
		AutoResize(Swidth, Sheight);
		GUI.depth = 2;
		SettingButton();
		
		if(help_bool)
			ShowHelp();
	}
	
	public virtual void ShowHelp () {
		Texture pic1 = Resources.Load("help/1") as Texture;
		Texture pic2 = Resources.Load("help/2") as Texture;
		Texture pic3 = Resources.Load("help/3") as Texture;
		
		GUI.DrawTexture(new Rect(Swidth/2-pic1.width, Sheight/2-pic1.height, pic1.width, pic1.height), pic1);
		GUI.DrawTexture(new Rect(Swidth/2         , Sheight/2-pic2.height, pic2.width, pic2.height), pic2);
		GUI.DrawTexture(new Rect(Swidth/2-pic1.width/2         , Sheight/2                   , pic3.width, pic3.height), pic3);
		
		// Drawn last and covering the whole virtual screen, so any click dismisses the help.
		if(GUI.Button(new Rect(0, 0, Swidth, Sheight), "", guiSkin.button))
			help_bool = false;
	}
	
	public virtual void SettingButton () {
		
		Vector2 scale = new Vector2(0,0);
		
		if(open_Boolean)
			scale = AnimOpen(BG_B.width,BG_B.height);
		else if(close_Boolean)
			scale = AnimClose(BG_B.width,BG_B.height);
		
		// The outer 400x400 group sits in the bottom-left corner (y = 800-400 = 400). The inner
		// group is anchored to its bottom edge, so the menu grows upward and clips any buttons
		// that fall outside the current size.
		GUI.BeginGroup(new Rect(0,Sheight-400, 400,400));
			GUI.BeginGroup(new Rect(0,400-scale.y,scale.x,scale.y));
				//Background
				GUI.DrawTexture(new Rect(0, 0, scale.x, scale.y), BG_B);
					
				DrawButtons();
			GUI.EndGroup();
			
			
			//SlideButton
			if(GUI.Button(new Rect(0,400-slide_B.height, slide_B.width, slide_B.height), "", guiSkin.GetStyle("SettingButton")))
			{	
				Object menu = Resources.Load("Sounds/help_menu");
				audio.clip = (AudioClip)menu;	
				audio.volume = PlayerPrefs.GetFloat("Audio", 1); 
				audio.Play();
				
				// Opening replays the button swing from zero; closing leaves the buttons where
				// they are while the background shrinks.
				if(!open_Boolean)
				{
					animTime = 0;
					animRotation = 0;
					open_Boolean = true;
					close_Boolean = false;
				}else{
					animTime = 0;
					open_Boolean = false;
					close_Boolean = true;
				}
				
			}
		GUI.EndGroup();
	}
	
	public virtual void DrawButtons () {
		int btnCount = 12;
		float btnRotAngle = (Mathf.PI * 2) / btnCount;
		// 2π/12 ≈ 0.5236 minus 0.146 gives about 0.3776 rad between neighbouring slots.
		btnRotAngle = btnRotAngle - 0.146f;
		
		Vector2 center = new Vector2(0,320);
		float radius = 255;	
		
		// Grows by 3 per second on repaint only, and stops once it passes 4, about 1.33 seconds
		// after opening.
		if(animRotation <= 4 && Event.current.type == EventType.Repaint)
			animRotation += Time.deltaTime * 3;
			
		for(int i = 0; i < btnCount; i++)
		{
							
			
			Rect rect = new Rect(0,0,music_B.width, music_B.height);
			// At rest, button 0 uses angle 0.3776*(9+0+4) ≈ 4.91 rad, so cos ≈ 0.195 and sin ≈
			// -0.98, placing its centre near (50, 70).
			rect.x = center.x + Mathf.Cos(btnRotAngle * (9+i+animRotation)) * radius - rect.width /2;
	       	rect.y = center.y + Mathf.Sin(btnRotAngle * (9+i+animRotation)) * radius - rect.height/ 2;
			
			// Short-circuiting means slots 4 to 11 get a rect but no button. The style index is
			// the slot plus its stored state, so button 0 uses style 1 when on and style 5 when
			// off; a slot with no stored value uses i+1.
			if(i >= 0 && i <= 3 && GUI.Button(rect, "", guiSkin.customStyles[i+PlayerPrefs.GetInt("Button"+i,1)]))
			{
				Object click = Resources.Load("Sounds/MenuSelect");
				audio.clip = (AudioClip)click;
				// Volume is read before the switch below changes it, so the click sounds at the
				// old level.
				audio.volume = PlayerPrefs.GetFloat("Audio", 1); 
				audio.Play();
				switch(i)
				{
					case 0:
						if(PlayerPrefs.GetInt("Button0",1)== 1){	
							PlayerPrefs.SetFloat("Audio", 0);		
							PlayerPrefs.SetInt("Button0",5);	
						}else{
							PlayerPrefs.SetFloat("Audio", 1);		
							PlayerPrefs.SetInt("Button0",1);
						}
						break;
					case 1:
						if(PlayerPrefs.GetInt("Button1",1)== 1){	
							PlayerPrefs.SetFloat("Music", 0);		
							PlayerPrefs.SetInt("Button1",5);	
						}else{
							// Music comes back at 0.11 rather than 1.
							PlayerPrefs.SetFloat("Music", 0.11f);		
							PlayerPrefs.SetInt("Button1",1);
						}
						break;
					case 2:
						if(!help_bool)
							help_bool = true;
						else 
							help_bool = false;
						break;
					case 3:
						// The target depends on the scene. For MainMenu only a static flag is set;
						// other scenes rely on a receiver on the object named Main Camera.
						if (Application.loadedLevelName.Equals("MainMenu"))
							MainPlayScreen.quit_Boolean = true;
						else if (Application.loadedLevelName.Equals("GamePlay")) {
							GameObject mainCamera = GameObject.Find("Main Camera");
							mainCamera.SendMessage("LoadMainMenu");
						}
						else {
							GameObject mainCamera = GameObject.Find("Main Camera");
							mainCamera.SendMessage("LoadLevelSelection");
						} 
						break;
				}
			}	
		}
	}
	
	public virtual Vector2 AnimOpen (float width, float height) {
		Vector2 vec2 = new Vector2();
		// animTime is not clamped; Lerp clamps its factor to 1, so at speed 2.5 the menu is fully
		// open after 0.4 seconds and stays there. It grows only on the repaint event, one of the
		// several OnGUI calls of a frame.
		if(Event.current.type == EventType.Repaint)
			animTime += Time.deltaTime*animSpeed;
		vec2.x = Mathf.Lerp(0f, width, animTime);
		vec2.y = Mathf.Lerp(0f, height, animTime);
		
		return vec2;
	}
	
	public virtual Vector2 AnimClose (float width, float height) {
		Vector2 vec2 = new Vector2();
		if(Event.current.type == EventType.Repaint)
			animTime += Time.deltaTime*animSpeed;
		// Reversed Lerp: at animTime 0.2 the menu is half size, and at 0.4 it reaches zero and
		// stays hidden.
		vec2.x = Mathf.Lerp(width, 0f, animTime);
		vec2.y = Mathf.Lerp(height, 0 , animTime);
		
		return vec2;
	}
	
	public static void AutoResize (int screenWidth , int screenHeight) {
		// For example, a 1920x1200 screen gives a scale of (1.5, 1.5).
		var scale = new Vector2 (Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (scale.x, scale.y, 1));
	}
}
