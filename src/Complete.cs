/*
 * Runs the in-level HUD and end-of-level menus. It counts down a 75-second timer and checks each
 * frame whether the level is won from the shared GameManager kill counters. It then draws a win or
 * lose dialog that pauses time. Start reads the screen size once, lays out every button as
 * fractions of it and sets the kill target for the loaded scene. Each dialog button resets the
 * GameManager statics and the time scale before loading, because both outlive a scene load.
 */
using UnityEngine;

public class Complete : MonoBehaviour {

    /// <summary>
    /// Guards the ad shown by Update and both dialogs, so those paths create at most one ad per
    /// instance of this component; LoadLevel does not check it.
    /// </summary>
    public bool showAd = true;

    /// <summary>
    /// Static, so it keeps its value across scenes; ResetData sets it back to true when each
    /// Complete starts, and OnGUI draws the timer only while it is true.
    /// </summary>
    public static bool Is_Visible = true;

	public Texture2D Draw2;

    public Texture2D Draw1;

    public GUIStyle level_layout;  // level clear 

	public GUIStyle gameOver_layout; // game over 

	

	public Rect level_rect1;

    public GUIStyle restart_Button;

    public Rect restart_rect;

	

	public GUIStyle Main_Button;

	public Rect Main_rect;

	

	public GUIStyle restart_Button2;

    public Rect restart_rect2;

	

	public GUIStyle Main_Button2;

	public Rect Main_rect2;


    public GUIStyle Next_Button;

    public Rect Next_rect;

    int w;

    int h;

    public GameObject AdmobInterst;



    public Rect time_rect;

    public GUIStyle time_style;

    public static Rect kill;

    /// <summary>
    /// Subtracted from the time since level load; it stays 0 here, so the timer counts from the
    /// moment the scene loaded.
    /// </summary>
    private static int StartTime = 0;

	// Time Code//
	
	string text;


    public static void ResetData()
    {
        Is_Visible = true;
    }
    // Use this for initialization

    void Start()
    {
        w = Screen.width;

        h = Screen.height;

        InitializeData();

        // The Next button's setEnemies runs before its load, so the target is set again here for
        // the level that has now loaded.
        setEnemies();
    }

    // Kill des Ennemies an allen levels

    public static void setEnemies()
    {
        // Picks the kill target by build-settings scene index: 1 and 4 need 6, 2 needs 10, 3 needs
        // 3; any other index leaves the previous target in place.
        if (Application.loadedLevel == 1)
        {
            GameManager.ENEMIES_TO_BE_KILLED = 6;

            print("6 animals kill");

        }
        else if (Application.loadedLevel == 2)
        {
            GameManager.ENEMIES_TO_BE_KILLED = 10;

            print("10 animals kill");
        }
        else if (Application.loadedLevel == 3)
        {
            GameManager.ENEMIES_TO_BE_KILLED = 3;

            print("3 birds  kill");
        }
        else if (Application.loadedLevel == 4)
        {
            GameManager.ENEMIES_TO_BE_KILLED = 6;

            print("6 birds  kill");
        }
    }

	
    // Update is called once per frame



	// Prüfe Level ist gewonnen

    void Update()
    {

        // Cleared every frame and set again only while the kill count equals the target exactly,
        // so OnGUI sees this frame's win state.
        GameManager.LEVEL_CLEARED = false;

        if (GameManager.Animals_KILLED == GameManager.ENEMIES_TO_BE_KILLED)
        {
            // erstelle Adcard

            if (showAd == true)
            {
                showAd = false;

                // The ad object is destroyed two seconds after it is created; showAd is cleared
                // first so later frames at the target spawn no more.
                Destroy(Instantiate(AdmobInterst), 2);
            }

            GameManager.LEVEL_CLEARED = true;

            print("LEVEL_CLEARED = TRUE");
        }
    }


    void InitializeData()
    {

        ResetData();
		
		//Winning Menu Tasten Style setup

       
        level_layout.normal.background = Resources.Load("level_complete") as Texture2D;

        gameOver_layout.normal.background = Resources.Load("level_failed") as Texture2D;
		
		
        //time ausrichten
        time_rect = new Rect(0.03f*w, 0.1f*h, 0.2f*w, 0.2f*h);

        //kill ausrichten
        kill = new Rect(0.03f * w, 0.05f * h, 0.2f *w,0.2f*h) ;
		
		//FIRST Menu
		
		//Main_Style setup
		
		// Loard Image
        Main_Button.normal.background = Resources.Load("menu") as Texture2D;

        // Image Position
        Main_rect = new Rect(0.33f * w, 0.45f * h, 0.1f * w, 0.15f * h);
		
		
		restart_Button.normal.background = Resources.Load("restart") as Texture2D;

        // Buttons are 0.1 of the width and 0.12 apart; on a 1920x1080 screen this one sits at x
        // 864, y 486, sized 192 by 162.
        restart_rect = new Rect(0.45f * w, 0.45f * h, 0.1f * w, 0.15f * h);
		
		Next_Button.normal.background = Resources.Load("next") as Texture2D;

        Next_rect = new Rect(0.57f * w, 0.45f * h, 0.1f * w, 0.15f * h);
		
		//SECOND Menu
		
		
		//Main_Style2 setup
		
		  Main_Button2.normal.background = Resources.Load("menu") as Texture2D;

        Main_rect2 = new Rect(0.38f * w, 0.45f * h, 0.1f * w, 0.15f * h);
		
		
		restart_Button2.normal.background = Resources.Load("restart") as Texture2D;

        restart_rect2 = new Rect(0.51f * w, 0.45f * h, 0.1f * w, 0.15f * h);



    }

    // view and update your Time map

	//Zeit Dialog

    void OnGUI()
    {
	
        float t = Time.timeSinceLevelLoad - StartTime;

        // Zeitanzeige
        int time =  System.Convert.ToInt32( 75 - t);

        // Convert.ToInt32 rounds to a whole second; for example t = 10.4 gives 64.6, rounded to
        // 65, so minutes = 1 and seconds = 5, shown as 01:05.
        int minutes = Mathf.FloorToInt(time / 60f);

        int seconds = Mathf.FloorToInt(time - minutes * 60);

        // wenn Zeit abgelaufen level ist verloren
        if (time == 0)
        {

            // Fires while the rounded time is exactly 0; nothing here clears the flag, so it stays
            // set until a dialog button resets it.
            GameManager.Levelfaild = true;
        }

        if (Is_Visible)
        {
            text = string.Format("{0:00}:{1:00}", minutes, seconds);

            GUI.Label(time_rect, "Time: " + text, time_style);
     
        }
		
		
		 if (GameManager.Levelfaild)
        {
            showGameOverDialog();
        }

        if (GameManager.LEVEL_CLEARED)
        {
			
            showLevelClearedDialog();
           
        }
		
		
		
		
    }


    void showGameOverDialog()
    {


        GUI.DrawTexture(new Rect(0.2f * w, 0.2f * h, 0.6f * w, 0.6f * h), Draw1);

        // erstelle Adcard

        if (showAd == true)
        {
            showAd = false;

            Destroy(Instantiate(AdmobInterst), 2);
        }

        // Pauses gameplay while the dialog is up; OnGUI still runs, so the buttons respond, and
        // each resets the time scale before loading.
        Time.timeScale = 0;

        // restart level
        if (GUI.Button(restart_rect2, string.Empty, restart_Button2))
        {
            Time.timeScale = 1;

            GameManager.Animals_KILLED = 0;

            GameManager.Levelfaild = false;

            GameManager.LEVEL_CLEARED = false;

            setEnemies();

            LoadLevel();
        }

        //quit button
        if (GUI.Button(Main_rect2, string.Empty, Main_Button2))
        {
            Time.timeScale = 1;

            GameManager.Animals_KILLED = 0;

            GameManager.Levelfaild = false;

            GameManager.LEVEL_CLEARED = false;

            Application.LoadLevel("Title");
        }

    }


    void showLevelClearedDialog()
    {


        GUI.DrawTexture(new Rect(0.2f * w, 0.2f * h, 0.6f * w, 0.6f * h), Draw2);

        // erstelle Adcard

        if (showAd == true)
        {
            showAd = false;

            Destroy(Instantiate(AdmobInterst), 2);
        }

        Time.timeScale = 0;

        // restart level
        if (GUI.Button(restart_rect, string.Empty, restart_Button))
        {
            Time.timeScale = 1;

            GameManager.Animals_KILLED = 0;

            GameManager.Levelfaild = false;

            GameManager.LEVEL_CLEARED = false;

            setEnemies();

            LoadLevel();
        }


        // next level
        if (GUI.Button(Next_rect, string.Empty, Next_Button))
        {
            // Progression bar abspeichern

            PlayerPrefs.SetInt("Levels", Application.loadedLevel + 1);


            Time.timeScale = 1;

            GameManager.Animals_KILLED = 0;

            GameManager.Levelfaild = false;

            GameManager.LEVEL_CLEARED = false;

            // Level starten per Index in der bilid settnings/scene lists

            Application.LoadLevel(Application.loadedLevel + 1);

            // Temporäre enimies anzahl abhänig vom level
            setEnemies();
        }

        //quit button
        if (GUI.Button(Main_rect, string.Empty, Main_Button))
        {
            Time.timeScale = 1;

            GameManager.Animals_KILLED = 0;

            GameManager.Levelfaild = false;

            GameManager.LEVEL_CLEARED = false;

            Application.LoadLevel("Title");
        }
    }


    void LoadLevel()
    {

        // erstelle Adcard

        Destroy(Instantiate(AdmobInterst), 2);

        // Reloads the current scene by index, which runs Start again and rebuilds the layout and
        // kill target.
        Application.LoadLevel(Application.loadedLevel);
    }
}
