/*
 * Runs the in-level HUD and flow for a Unity scene. Start resets the static score, health and
 * flags, applies the stored music and sound settings, logs the level screen to analytics and sizes
 * the bar values from the screen. Each OnGUI call then chooses between the play HUD, the pause
 * dialog and the game-over screen from isPause, playerHealth and gameOver. The static fields are
 * shared state that other scripts can read and write. PlayerPrefs keys "Pause", "GameOver" and
 * "LevelClear" are cleared in Start, and PauseBool and GameOverBool make the later writes happen
 * once per event. Pausing sets Time.timeScale to 0 and turns off the player controllers, and the
 * resume, restart and main menu buttons undo this.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start sets it back to 1000; any value
	/// at or below 0 shows the game-over screen.
	/// </summary>
	public static float playerHealth = 1000f;
	
	public static int score;
	private int bestScore;
	
	public static bool isPause;
	public static bool isHideCrossOver=false;
	
	private bool isZombieHit;

	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;

	public GUISkin guiSkin;
	
	public Texture texPause;
	public Texture clockBG;
	public Texture texScore;
	public Texture texBest;
	public Texture clockFG;
	public bool paused = false;
	public Texture texBG;
	public Texture levelFail;

	public AudioSource music;
	
	public Texture gamePause;
	public Texture texLevel1;
	
	public static bool isSnipper;
	private int timeReload;
	
	public bool isDeathAds = false;
	public bool isPauseAds = true;

	public static bool isReadarShow;
	
	public static bool isTextureFireZoom;
	
	private float clockFGMaxWidth;
	private float currentHealth;
	
	private float btnHealthX;
	private float btnHealthY;
	private float btnHealthWidth;
	private float btnHealthHeight;
	private float newBarWidth;
	
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	private GunHanddle gunHanddle;
	
	public static bool isRedarShowing;
	/// <summary>
	/// Starts true; Start clears it, and OnGUI sets it again once health runs out or gameOver is
	/// set.
	/// </summary>
	internal static bool isGameOver=true;
	
	private bool PlayerSound = true;
	private float clockBGWidth;
	
	public bool gameOver;
	/// <summary>
	/// One-shot guards so the "Pause" and "GameOver" PlayerPrefs keys are written once per event
	/// rather than on every frame.
	/// </summary>
	private bool PauseBool;
	private bool GameOverBool;
	public enimieslength elength;
	public bool tex;
	public TimerClass timer;
	
	void Update()
	{
		// Status.blood1 is consumed here: the clip plays once at volume scale 2, tex makes OnGUI
		// schedule its reset, and the flag is cleared so one hit gives one sound.
		if (Status.blood1)
			{
			tex=true;
			audio.PlayOneShot (zombieAttack2,2);
			Status.blood1=false;
			}


        // PauseBool is set again by the resume button, so each new pause writes "Pause" once more.
        if (isPause && PauseBool)
        {
            PlayerPrefs.SetInt("Pause",1);
            PauseBool = false;
        }

    }
void Start()
{
    PauseBool = true;
    GameOverBool = true;

    // Build indexes 2 to 6 log as Level1 to Level5; any other index logs no screen.
    if (Application.loadedLevel == 2)
    {
        if (GoogleAnalyticsV3.instance != null)
        {
            GoogleAnalyticsV3.instance.LogScreen("Level1");
        }
    }
    if (Application.loadedLevel == 3)
    {
        if (GoogleAnalyticsV3.instance != null)
        {
            GoogleAnalyticsV3.instance.LogScreen("Level2");
        }
    }
    if (Application.loadedLevel == 4)
    {
        if (GoogleAnalyticsV3.instance != null)
        {
            GoogleAnalyticsV3.instance.LogScreen("Level3");
        }
    }
    if (Application.loadedLevel == 5)
    {
        if (GoogleAnalyticsV3.instance != null)
        {
            GoogleAnalyticsV3.instance.LogScreen("Level4");
        }
    }
    if (Application.loadedLevel == 6)
    {
        if (GoogleAnalyticsV3.instance != null)
        {
            GoogleAnalyticsV3.instance.LogScreen("Level5");
        }
    }
    // OnGUI uses this timer once enimieslength.complete is true, so the scene needs a TimerClass
    // by then.
    timer = FindObjectOfType(typeof(TimerClass)) as TimerClass;
    isGameOver = false;
    gameOver = false;
    tex = false;
    // Restores normal time in case the previous scene was left with timeScale 0 by the pause
    // dialog.
    Time.timeScale = 1f;
    isZombieHit = false;
    PlayerPrefs.SetInt("Pause", 0);
    PlayerPrefs.SetInt("GameOver", 0);
    PlayerPrefs.SetInt("LevelClear", 0);

    // Music On Off Code 
    if (PlayerPrefs.GetString("MusicOn") == "False")
    {
        PlayerPrefs.SetString("MusicOn", "False");
        music.enabled = false;
        PlayerPrefs.Save();
    }
    else
    {
        // Any stored value other than "False", an absent key included, is saved back as "True" so
        // later reads see an explicit setting.
        PlayerPrefs.SetString("MusicOn", "True");
        music.enabled = true;
        PlayerPrefs.Save();
    }

    // Sound On Off Code 
    if (PlayerPrefs.GetString("SoundOn") == "False")
    {
        PlayerPrefs.SetString("SoundOn", "False");
        AudioListener.volume = 0;
        PlayerPrefs.Save();
    }
    else
    {
        PlayerPrefs.SetString("SoundOn", "True");
        AudioListener.volume = 1;
        PlayerPrefs.Save();
    }

    score = 0;
    playerHealth = 1000f;
    clockFGMaxWidth = clockFG.width;
    currentHealth = 100f;

    // With a 1920-pixel-wide screen, the width is 1920 * 0.332 = 637.44.
    btnHealthWidth = SW * 0.332f;
    btnHealthHeight = SH * 0.043f;
    btnHealthX = SH * 0.120f;
    btnHealthY = SH * 0.048f;

    if (PlayerPrefs.GetString("SoundOn") == "False")
    {
        AudioListener.volume = 0;
    }
    else
    {
        PlayerPrefs.SetString("SoundOn", "True");
        AudioListener.volume = 1;
    }
    isPause = false;
}

    /// <summary>
    /// Field initializers run when the component is created, so these keep that screen size even if
    /// the resolution changes later.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;
	

	
	void loadResources(){
		
	}
	
	/// <summary>
	/// Started just before a LoadLevel call so that a large spinner shows while the scene switches.
	/// </summary>
	IEnumerator Load()
	{      
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0F);
	}

	void OnGUI()
	{


	    // Once every enemy is cleared, the level timer stops counting.
	    if (enimieslength.complete)
	    {
	        timer.enabled = false;
	    }

	    if (tex)
	    {
	        // Invoke is queued on every OnGUI call while tex is true, so several delay calls can
	        // pile up; each one only clears tex.
	        Invoke("delay", 0.5f);
	    }
		isRedarShowing = false;

		isReadarShow = false;

		GUI.skin = guiSkin;
		// Font sizes follow the screen width: at 1280 pixels, style 2 gets size 32 and style 3
		// gets size 128.
		guiSkin.customStyles[2].fontSize = Screen.width/40;

		guiSkin.customStyles[3].fontSize = Screen.width/10;
		
		if(!isPause && playerHealth > 0f)
		{
			GUI.depth=0;
			DrawGamePlayGUI();
		}

	if (isPause && playerHealth > 0f)
		{
			DrawPauseDialog();
		}

		if(playerHealth <=  0f || gameOver)
        {
        

        if (GameOverBool)
        {
            PlayerPrefs.SetInt("GameOver", 1);
            GameOverBool = false;
        }

        isGameOver = true;
            fpsInputController.enabled = false;
            if (!isDeathAds)
				{
				isDeathAds=true;
				}

			// Because of the >= test, a tie rewrites the same best score, and this runs on every
			// OnGUI call while the game-over screen is up.
			if(score >= PlayerPrefs.GetInt("bestScore"))
			{
				bestScore = score;
				PlayerPrefs.SetInt("bestScore", bestScore);
				PlayerPrefs.Save();
			}
			
			GUI.DrawTexture(new Rect(0 , Screen.height*0 , Screen.width*1, Screen.height*1), levelFail);
			
			// The buttons have no text; their look comes from custom styles 5 and 6. Build index 1
			// is the main menu scene.
			if (GUI.Button(new Rect(Screen.width*0.07f , Screen.height*0.25f , Screen.width*0.3f, Screen.height*0.1f),string.Empty, guiSkin.customStyles[6]))
			{
				Time.timeScale=1;
				StartCoroutine(Load());
				isPause=false;
				Application.LoadLevel(1);
			}
			// Reloads the current build index, and Start in the new scene then resets the static
			// score, health and pause state.
			if (GUI.Button(new Rect(SW*0.07f, SH*0.50f, SW*0.3f, SH*0.1f),string.Empty, guiSkin.customStyles[5]))//restart
			{
				Time.timeScale=1;
				StartCoroutine(Load());
				
				Application.LoadLevel(Application.loadedLevel);
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isHideCrossOver=false;
			}
		}

		DrawHealthBar();
	}

	
	/// <summary>
	/// Only works out clockBGWidth, a tenth of 29.2% of the screen width (56.064 on a 1920-pixel
	/// screen); nothing is drawn here.
	/// </summary>
	void DrawHealthBar()
	{
		if(isPause || playerHealth <= 0f )
			return;

		if(!enimieslength.complete || playerHealth > 0f)
		{
			if(playerHealth <= 1000& playerHealth >= 0f)
			{
				clockBGWidth = Screen.width*0.292f/10;
			}
		}
	}

	/// <summary>
	/// Called on every OnGUI call while paused, so timeScale is forced to 0 on each frame until a
	/// button clears isPause.
	/// </summary>
	void DrawPauseDialog(){
		isPause = true;
		isHideCrossOver=false;
		isReadarShow = false;

		guiSkin.horizontalSlider.fixedWidth   = Screen.width*0.3f/50; 
		guiSkin.horizontalSlider.fixedWidth   = btnHealthWidth; 
		guiSkin.horizontalSlider.fixedHeight  = btnHealthHeight;
		
		guiSkin.horizontalSliderThumb.fixedWidth  = btnHealthWidth*0.1f; 
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;


		//pause game
		Time.timeScale = 0;


		GUI.DrawTexture(new Rect(Screen.width*0 , Screen.height*0 , Screen.width*1, Screen.height*1), gamePause);

		if(!isPause)
		{
			Time.timeScale = 1;
		}
		
		isRedarShowing = true;

		if(isPauseAds)
		{
			isPauseAds = false;
			
		}
		if(GUI.Button(new Rect(Screen.width*0.07f , Screen.height*0.25f , Screen.width*0.3f, Screen.height*0.1f),string.Empty, guiSkin.customStyles[4])) //resume
		{
			isPauseAds = true;
			PauseBool = true;
			// Resume sets the listener volume back from the saved sound setting.
			AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0 : 1;
			isPause=false;
			Time.timeScale = 1;
			fpsController.enabled=true;
			fpsInputController.enabled=true;
			gunHandle.enabled=true;
			isHideCrossOver=false;
		}

		
		if(GUI.Button(new Rect(SW*0.07f, SH*0.50f, SW*0.3f, SH*0.1f),string.Empty, guiSkin.customStyles[5]))//restart
		{
			// Restart sets the volume to 1; Start in the reloaded scene then applies the stored
			// sound setting again.
			AudioListener.volume = 1;
			Time.timeScale = 1;
			StartCoroutine(Load());
			isPause=false;
			print("Restart");
			
			Application.LoadLevel(Application.loadedLevel);
			fpsController.enabled=true;
			fpsInputController.enabled=true;
			gunHandle.enabled=true;
			isHideCrossOver=false;
		}
		
		if(GUI.Button(new Rect(Screen.width*0.07f , Screen.height*0.75f , Screen.width*0.3f, Screen.height*0.1f),string.Empty, guiSkin.customStyles[6])) //mainmenu
		{
			StartCoroutine(Load());
			isHideCrossOver=false;
			Time.timeScale=1;
			
			Application.LoadLevel(1);

			
		}

	}

	void DrawGamePlayGUI(){
	
		
		// Pausing by the button or the Escape key only works while the level is neither complete
		// nor over.
		if(!enimieslength.complete&&!gameOver )
		{

			if (GUI.Button(new Rect(SW * 0.025f, SH * 0.0389f, SW * 0.27f, SH * 0.18f), texPause, guiSkin.customStyles[0])
			 || Input.GetKeyDown(KeyCode.Escape))//pause
			{
				isPause = true;
				fpsController.enabled = false;
				fpsInputController.enabled = false;
				gunHandle.enabled = false;
				isHideCrossOver = true;
                PlayerPrefs.SetInt("Pause", 1);
				// Returns at once, so the zoom slider is not drawn on the frame the pause starts.
				return;
            }
		
		
			if(FPSInputController.slider)
			{
				// The slider's top is 3 and its bottom is 0, and its value goes straight into
				// Gun.SliderValue while FPSInputController.slider is set.
				Gun.SliderValue =  GUI.VerticalSlider(new Rect(Screen.width * 0.025f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.45f),Gun.SliderValue,  3 ,  0 );			
			}
		
		}
	}

    /// <summary>
    /// Runs 0.5 seconds after OnGUI sees tex set, ending the hit flag that Update raised.
    /// </summary>
    void delay()
	{
	tex=false;
	}
}
