/*
 * Runs a title menu through Unity's immediate-mode GUI: each OnGUI pass draws exactly one screen,
 * chosen by the flags load, showHelp, showBird, showAnimal and Play. Awake reads saved level
 * progress and the sound setting from PlayerPrefs. Start captures the screen size and then calls
 * InitializeData, which loads textures from Resources and sizes every rect as a fraction of that
 * size. The bird and animal screens set shared statics on Complete, GameManager and Level_Text
 * before they load a level scene.
 */
using UnityEngine;

public class Gui1 : MonoBehaviour {
	
	public Texture2D Draw;
	
	public Texture2D DrawTexture;
	public Texture2D Main;
	public GUIStyle levels_layout;
	public Texture2D lockk;
	public GUIStyle Main_layout;
	public Rect Main_rect;
	public GUIStyle play_Button;
	public Rect play_rect;
	public bool Play;
	public Rect Help_image_rect;
	public GUIStyle More_Button;
	public Rect More_rect;
	public GUIStyle Help_Button;
	public Rect Help_rect;
	public GUIStyle Back_Button;
	public Rect Back_rect;
	public Rect Sound_rect;
	public static bool Sound_on;
	public Texture2D sound;
	public Texture2D Sound_OFF;
	
	public GUIStyle musicOff;
	public GUIStyle soundOff;
	public GUIStyle Level_layout;
	public GUIStyle ist_Button;
	public Rect ist_rect;
	public GUIStyle scnd_Button;
	public Rect scnd_rect;
	public GUIStyle third_Button;
	public Rect third_rect;
	public GUIStyle fourth_Button;
	public Rect fourth_rect;
	public GUIStyle bird_Button;
	public Rect bird_rect;
	public GUIStyle animal_Button;
	public Rect animal_rect;
	/// <summary>
	/// w and h hold the screen size captured in Start. Every rect is scaled from them, so a
	/// resolution change after Start leaves the rects at the old size.
	/// </summary>
	public float w;
	public float h;
	public bool load;
	public Texture2D Ld;
	public int i;
	public Texture User_help;
	public bool showHelp;
	/// <summary>
	/// currentLevel decides which level buttons are clickable: the second needs a value above 1 and
	/// the third a value above 2. A saved value of 2 unlocks the second level, while the third
	/// shows lockk.
	/// </summary>
	public int currentLevel;
	/// <summary>
	/// This class only ever sets these two flags to true. The screens they open are left by loading
	/// the "Title" scene.
	/// </summary>
	bool showBird;
	bool showAnimal;
	public static string Level_Text;
	public GameObject AdmobInterst;
	public bool showAd = true;

	void Awake()
	{
		// The default of 1 means that on first launch only the first level of each category is
		// unlocked.
		currentLevel = PlayerPrefs.GetInt("Levels", 1);
		PlayerPrefs.Save();
		
		// Sound_on takes the saved "SOUND" string. It is true when that string is "true" or when
		// nothing has been saved yet.
		if( PlayerPrefs.GetString("SOUND", "true") == "true"  )
		{
			Sound_on = true;
		}
		else{
			Sound_on = false;
		}
		
	}

	void Start () {
		PlayerPrefs.Save();
		// These must be set before InitializeData runs, because every rect multiplies by w and h.
		w = Screen.width;
		h = Screen.height;
		Play = false;
		InitializeData ();
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void InitializeData()
	{
		
		Main_layout.normal.background = Resources.Load("main 1") as Texture2D;
		levels_layout.normal.background = Resources.Load("select") as Texture2D;
		Level_layout.normal.background = Resources.Load("levels") as Texture2D;
		Ld = Resources.Load("loading") as Texture2D;
		User_help = Resources.Load("Help copy") as Texture2D;
		Help_image_rect = new Rect(0, 0, w, h);
		
		play_Button.normal.background = Resources.Load("play") as Texture2D;
		// A Rect is x, y, width, height. On a 1920x1080 screen this gives (96, 594, 364.8, 356.4).
		// The play, sound, more and help buttons share the same y and size and step across at x
		// fractions 0.05, 0.28, 0.51 and 0.77.
		play_rect = new Rect(0.05f * w, 0.55f* h, 0.19f*w, 0.33f* h);
		
		
		//more btn
		More_Button.normal.background = Resources.Load("more") as Texture2D;
		More_rect =  new Rect(0.51f * w, 0.55f* h, 0.19f*w, 0.33f* h);	
		
		Help_Button.normal.background = Resources.Load("help") as Texture2D;
		Help_rect =  new Rect(0.77f * w, 0.55f* h, 0.19f*w, 0.33f* h);
		
		sound = Resources.Load("sound") as Texture2D;
		Sound_OFF = Resources.Load ("soundof") as Texture2D;
		// soundOff starts with the "sound" texture, and OnGUI swaps it between sound and Sound_OFF
		// to match the toggle.
		soundOff.normal.background = Resources.Load ("sound") as Texture2D;
		Sound_rect =  new Rect(0.28f * w, 0.55f* h, 0.19f*w, 0.33f* h);
		
		Back_Button.normal.background = Resources.Load("back") as Texture2D;
		Back_rect =  new Rect(0.004f * w, 0.25f* h, 0.1f*w, 0.15f* h);
		
		bird_Button.normal.background = Resources.Load("birds") as Texture2D;
		bird_rect = new Rect(0.35f * w, 0.39f* h, 0.16f*w, 0.25f* h);
		
		animal_Button.normal.background = Resources.Load("ani") as Texture2D;
		animal_rect = new Rect(0.55f * w, 0.39f* h, 0.16f*w, 0.25f* h);
		
		
		ist_Button.normal.background = Resources.Load("1") as Texture2D;
		ist_rect = new Rect(0.25f * w, 0.39f* h, 0.16f*w, 0.25f* h);
		
		lockk = Resources.Load ("lock") as Texture2D;
		
		scnd_Button.normal.background = Resources.Load("2") as Texture2D;
		scnd_rect = new Rect(0.45f * w, 0.39f* h, 0.16f*w, 0.25f* h);
		
		third_Button.normal.background = Resources.Load("3") as Texture2D;
		third_rect = new Rect(0.65f * w, 0.39f* h, 0.16f*w, 0.25f* h);
	}
	
	void OnGUI()
	{
		// The checks run in the order loading, help, bird, animal, then the main menu. Each branch
		// returns, so the earlier flags take priority.
		if (load == true)
		{
			// load is set just before a level scene is requested, so this full-screen texture
			// covers the menu until the scene changes.
			GUI.DrawTexture(new Rect(0, 0, w, h), Ld);
			return;
		}
		
		if(showHelp == true)
		{
			ShowHelpDialog();
			return;
		}
		
		if(showBird == true)
		{
			ShowBirdDialog();
			return;
		}
		
		if(showAnimal == true)
		{
			ShowAnimalDialog();
			return;
		}
		
		// This background lies under both the main menu and the category screen that Play opens.
		GUI.DrawTexture(new Rect(0, 0, w, h), DrawTexture);
		
		if (Play == false)
		{
			// The flag is cleared so the title shows its ad once, not on every pass.
			if (showAd == true)
			{
				showAd = false;
				Destroy(Instantiate(AdmobInterst), 2f);
			}
			
			// GUI.Toggle returns the new state. Both branches write the global volume (1 or 0) and
			// save the preference on every pass, not just when the toggle changes.
			Sound_on = GUI.Toggle(Sound_rect, Sound_on, string.Empty, soundOff);
			if(Sound_on == true)
			{
				AudioListener.volume = 1;
				soundOff.normal.background = sound;
				PlayerPrefs.SetString("SOUND","true");
				PlayerPrefs.Save();
			}
			else
			{
				AudioListener.volume = 0;
				soundOff.normal.background = Sound_OFF;
				PlayerPrefs.SetString("SOUND","false");
				PlayerPrefs.Save();
			}
			
			if (GUI.Button (Help_rect, string.Empty, Help_Button))
			{
				
				print("tauessssssssssssss");
				GUI.DrawTexture(new Rect((0.1f*w), (0.1f*h), (0.9f*w), (0.9f*h)), User_help);
				showHelp = true;
				
				if (GUI.Button (Back_rect, string.Empty, Back_Button))
				{
					Application.LoadLevel("Title");
				}
				
			}
			
			
			
			
			if (GUI.Button (More_rect, string.Empty, More_Button))
			{
				// Setting timeScale to 0 freezes scaled time. Each level button sets it back to 1
				// before its scene loads.
				Time.timeScale = 0;
				
				Application.OpenURL("https://play.google.com/store/apps/developer?id=CYLELOR%20Games&hl=en");
			}
			
			if (GUI.Button (play_rect, string.Empty, play_Button))
			{
				
				Time.timeScale = 0;
				
				Play = true;
				
			}
		}
		
		// This is a separate check rather than an else, so on the same pass that Play becomes true
		// the category screen is drawn over the title.
		if (Play == true) 
		{
			
			GUI.DrawTexture(new Rect(0, 0, w, h), Main);
			if (GUI.Button (Back_rect, string.Empty, Back_Button))
			{
				// Leaving the category screen spawns the AdmobInterst prefab, destroys it after 2
				// seconds, and reloads the "Title" scene, which resets this menu.
				Destroy(Instantiate(AdmobInterst), 2f);
				Application.LoadLevel("Title");
			}
			
			if (GUI.Button (bird_rect, string.Empty, bird_Button))
			{	
				showBird = true;
			}	 
			if (GUI.Button (animal_rect, string.Empty, animal_Button))
			{	
				showAnimal = true;
			}
		}
		
	}
	
	/// <summary>
	/// Bird levels map to the scenes 4th_Level, 5th_Level and 6th_Level, with kill targets of 3, 6
	/// and 6.
	/// </summary>
	void ShowBirdDialog()
	{
		GUI.DrawTexture(new Rect(0, 0, w, h), Draw);
		
		if (GUI.Button (Back_rect, string.Empty, Back_Button))
		{
			Application.LoadLevel("Title");
		}
		
		if (GUI.Button (ist_rect, string.Empty, ist_Button))
		{
			print("working ist");
			
			// Setting load makes the next passes show only the loading texture. This hides the
			// menu buttons while the scene is requested.
			load = true;
			Destroy(Instantiate(AdmobInterst), 2f);
			Time.timeScale = 1;
			Complete.setEnemies();
			GameManager.LEVEL_CLEARED = false;
			GameManager.Levelfaild = false;
			GameManager.ENEMIES_TO_BE_KILLED = 3;
			Level_Text = "Shoot Birds to Complete Level";
			Application.LoadLevel("4th_Level");
		}
		
		if (currentLevel > 1)
		{
			if (GUI.Button (scnd_rect, string.Empty, scnd_Button))
			{
				load = true;
				Destroy(Instantiate(AdmobInterst), 2f);
				Time.timeScale = 1;
				Application.LoadLevel("5th_Level");
				Complete.setEnemies();
				GameManager.ENEMIES_TO_BE_KILLED = 6;
				GameManager.LEVEL_CLEARED = false;
				GameManager.Levelfaild = false;
				Level_Text = "Shoot Birds to Complete Level";
			}
		}
		else
		{
			// A locked level draws lockk in the button's place, so there is nothing there to
			// click.
			GUI.DrawTexture(scnd_rect, lockk);
		}
		
		
		if(currentLevel > 2)
		{
			if (GUI.Button (third_rect, string.Empty, third_Button))
			{
				load = true;
				Destroy(Instantiate(AdmobInterst), 2f);
				Time.timeScale = 1;
				Application.LoadLevel("6th_Level");
				Complete.setEnemies();
				GameManager.ENEMIES_TO_BE_KILLED = 6;
				GameManager.LEVEL_CLEARED = false;
				GameManager.Levelfaild = false;
				Level_Text = "Shoot Birds to Complete Level";
			}
		}
		else
		{
			GUI.DrawTexture(third_rect, lockk);
		}
		
	}
	
	
	/// <summary>
	/// Animal levels map to the scenes Ist_Level, 2nd_Level and 3rd_Level, with kill targets of 6,
	/// 10 and 10. The steps are the same as on the bird screen.
	/// </summary>
	void ShowAnimalDialog()
	{
		GUI.DrawTexture(new Rect(0, 0, w, h), Draw);
		if (GUI.Button (Back_rect, string.Empty, Back_Button))
		{
			Application.LoadLevel("Title");
		}
		
		
		if (GUI.Button (ist_rect, string.Empty, ist_Button))
		{
			print("working ist");
			Destroy(Instantiate(AdmobInterst), 2f);
			load = true;
			Time.timeScale = 1;
			Complete.setEnemies();
			GameManager.LEVEL_CLEARED = false;
			GameManager.Levelfaild = false;
			GameManager.ENEMIES_TO_BE_KILLED = 6;
			Level_Text = "Shoot Animals to Complete Level";
			Application.LoadLevel("Ist_Level");
		}
		
		if (currentLevel > 1)
		{
			if (GUI.Button (scnd_rect, string.Empty, scnd_Button))
			{
				print("working Animals");
				Destroy(Instantiate(AdmobInterst), 2f);
				load = true; 
				Time.timeScale = 1;
				Complete.setEnemies();
				GameManager.LEVEL_CLEARED = false;
				GameManager.Levelfaild = false;
				GameManager.ENEMIES_TO_BE_KILLED = 10;
				Level_Text = "Shoot Animals to Complete Level";
				Application.LoadLevel("2nd_Level");
			}
		}
		else
		{
			GUI.DrawTexture(scnd_rect, lockk);
		}
		
		if (currentLevel > 2)
		{
			if (GUI.Button (third_rect, string.Empty, third_Button))
			{
				print("working Animals");
				Destroy(Instantiate(AdmobInterst), 2f);
				load = true;
				Time.timeScale = 1;
				Complete.setEnemies();
				GameManager.LEVEL_CLEARED = false;
				GameManager.Levelfaild = false;
				GameManager.ENEMIES_TO_BE_KILLED = 10;
				Level_Text = "Shoot Animals to Complete Level";
				Application.LoadLevel("3rd_Level");
			}
		}
		else
		{
			GUI.DrawTexture(third_rect, lockk);
		}
	}
	
	void ShowHelpDialog()
	{
		// Help_image_rect covers the whole screen and hides the menu while showHelp is true.
		GUI.DrawTexture (Help_image_rect, User_help);
		
		if (GUI.Button (Back_rect, string.Empty, Back_Button))
		{
			Destroy(Instantiate(AdmobInterst), 2f);
			// Unlike the other Back buttons, this one only clears the flag instead of reloading
			// "Title". The next pass draws the main menu again with its current state.
			showHelp = false;
		}
	}
}
