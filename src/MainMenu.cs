/*
 * Runs one immediate-mode GUI menu that serves either as the main menu, when isMainMenu is set, or
 * as the in-game pause menu. Start hides every texture. For the pause menu, Start goes straight to
 * the pauseIn state. In the main menu, OnGUI walks the splash states until menuIN sets isPaused,
 * and only then is the button column drawn. Each button is a toggle backed by one flag: the first
 * click calls resetAll to clear every flag and hide every panel, then sets its own flag, and later
 * passes draw that panel. Update skips splash stages on mouse clicks, closes the pause menu on the
 * Pause button and turns the main camera toward TargetRotationValue.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Values are compared against currSplashState as ints, so their order matters: nextSplashState
    /// steps through them by incrementing, and pauseIn is set directly in Start for the pause
    /// menu.
    /// </summary>
    private enum splashState
    {
        dpIN,
        dpOut,
        raIN,
        raOut,
        menuIN,
        pauseIn
    }

    /// <summary>
    /// Quit, Restart, ToMain and ToGame are 0 to 3; ConfirmationDialog takes the int.
    /// </summary>
    private enum confirmationChoice
    {
        Quit,
        Restart,
        ToMain,
        ToGame,
    }

    public float RotateValToCalib = 0;
    public GUISkin customSkin;
    public GUITexture[] splashArray;
    public GUITexture[] imgArray;
    public GUITexture[] collectionArray;
    public GUITexture blackOverlay;
    /// <summary>
    /// Stays 0 except on the web player, where Start sets it to 40; it is added to the y of most
    /// buttons, pushing them 40 pixels down.
    /// </summary>
    int webHeight;
    public string Subtitle = string.Empty;

    float splashTimer;
    float splashDelay = 2.0f;
    /// <summary>
    /// Holds a splashState value as an int, or -1 after resetAll, which matches no state, so both
    /// the splash and pause-in fade blocks stop running.
    /// </summary>
    int currSplashState;

    public int widthPlay;
    public int widthResume;
    public int widthRestart;
    public int widthReturn;
    public int widthCalib;
    public int widthAudioLogs;
    public int widthHowTo;
    public int widthOptions;
    public int widthCredits;
    public int widthQuit;
    /// <summary>
    /// Starts at 0 and gets a width only when the calibration panel opens: 230 at first, then 250
    /// once calibration has begun.
    /// </summary>
    int calibButtonWidth;
    public int buttonHeight;
    public int widthOffset;
    public int heightOffset;
    public AudioClip HoverClip;
    public AudioClip ClickClip;

    public SoundEffectPlayer lightsPlayer;
    public float DecreaseLightsVolume = 0.2f;
    /// <summary>
    /// Lights volume captured in Start for the main menu; resetAll puts lightsPlayer back to it
    /// after an open panel lowered it to DecreaseLightsVolume.
    /// </summary>
    float initSEPMaxVolume;

    public bool allowTweenRotation = true;
    public bool isMainMenu = true;

    bool showLogo = true;
    bool showPaused = false;
    bool isPaused = false;
    bool isReturn = false;
    bool isRestart = false;
    bool isResume = false;
    bool isPlay = false;
    bool isCalibrate = false;
    bool isHowToPlay = false;
    bool isAudioLogs = false;

    bool isOptions = false;
    bool isCredits = false;
    bool isQuitGame = false;
    bool isReset = false;
    bool isFullScreen = false;
    int selectResolution = 0;
    public int StartLevel = 2;


    /// <summary>
    /// Built from the screen size when the component is created; Update rewrites its width and y
    /// every frame so the ARE YOU SURE label stays centered after a resolution change.
    /// </summary>
    Rect centeredLabel = new Rect(0, Screen.height / 2, Screen.width, 60);

    string calibButton = "START CALIBRATION";

    public GameObject mMicControlGameObj;
    MicrophoneController mControl;
    private bool hasMicrophone = true;

    private CalibrateMic mCalib;
    CalibMainMenuUI calibUI;

    float CurrentRotationValue;
    float InitialRotationValue;
    float TargetRotationValue;
    float ChangeOfRotation;
    
    /// <summary>
    /// Offset of the calibration button from screen center: 130 with width 230, 110 with width 250,
    /// so both end at center plus 360 and the wider label grows to the left.
    /// </summary>
    int calibOffSet = 130;

    /// <summary>
    /// Counts Update calls since Start; the Pause button is ignored until this passes 2.
    /// </summary>
    int updates = 0;

    /// <summary>
    /// One flag per log, true when its PlayerPrefs unlock key holds a value above 0; only these
    /// logs get a button.
    /// </summary>
    bool[] toggleLogText;
    /// <summary>
    /// Which log button is selected; ResetAudioLogState clears every entry before one is set, so at
    /// most one stays selected.
    /// </summary>
    bool[] audioLogState;
    int numberLogs = 8;

    /// <summary>
    /// Tooltip seen on the last repaint; a change to a non-empty value plays HoverClip, and a
    /// non-empty value lets a mouse press play ClickClip.
    /// </summary>
    string lastTooltip;

    /// <summary>
    /// Zeroes the alpha of every splash, panel and collection texture so FadeIn raises them from
    /// nothing, and builds the log arrays that OnGUI and resetAll index.
    /// </summary>
    void Start()
    {
        print("MainMenu Start");
        updates = 0;
        Screen.showCursor = true;
        if (Application.isWebPlayer)
        {
            webHeight = 40;
        }
        foreach (GUITexture img in splashArray)
        {
            Color tmpcol = img.color;
            tmpcol.a = 0f;
            img.color = tmpcol;
        }
        foreach (GUITexture img in imgArray)
        {
            Color tmpcol = img.color;
            tmpcol.a = 0f;
            img.color = tmpcol;
        }
        foreach (GUITexture col in collectionArray)
        {
            Color tmpcol = col.color;
            tmpcol.a = 0f;
            col.color = tmpcol;
        }
        // The pause menu skips the splash: isPaused is set now so the buttons draw at once, and
        // the calibration and raw microphone components under this object are pointed at the
        // object named _GamePlayer.
        if (!isMainMenu)
        {
            showLogo = false;
            isPaused = true;
            MenuManager.PauseMenuActive = true;
            print("Paused");

            SetZero(blackOverlay);
            currSplashState = (int)splashState.pauseIn;

            CalibrateMic calibMic = this.GetComponentInChildren<CalibrateMic>();
            calibMic.mPlayer = GameObject.Find("_GamePlayer");
            RawMicAnalyse rawMicAnalyse = this.GetComponentInChildren<RawMicAnalyse>();
            rawMicAnalyse.playerPtr = GameObject.Find("_GamePlayer");
            rawMicAnalyse.enabled = true;
        }
        // Finds mControl, mCalib and calibUI; the microphone controller is then disabled until
        // calibration is started.
        SetupCalibrationGUI();
        if(hasMicrophone)
            mControl.enabled = false;
        
        CurrentRotationValue = InitialRotationValue = TargetRotationValue = this.transform.localEulerAngles.y;

        // mCalib is null when SetupCalibrationGUI could not find it; catching here lets Start
        // still build the log arrays below.
        try
        {
            mCalib.SetVisibleState(false);
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("mCalib.SetVisibleState(false)");
        }
        
        toggleLogText = new bool[numberLogs];
        audioLogState = new bool[numberLogs];
        for (int i = 0; i < numberLogs; i++)
        {
            // Keys run logUnlock0 to logUnlock7; a missing key reads as 0, so that log stays
            // locked.
            string logVarName = "logUnlock"+i;
                toggleLogText[i] = PlayerPrefs.GetInt(logVarName) > 0;
            audioLogState[i] = false;
        }
        lastTooltip = GUI.tooltip;
        if (isMainMenu)
            initSEPMaxVolume = lightsPlayer.Volume;
    }




    /// <summary>
    /// Undoes what Start set: hides the cursor and clears MenuManager.PauseMenuActive.
    /// </summary>
    void OnDestroy()
    {
        Debug.Log("MainMenu.OnDestroy");

        Screen.showCursor = false;
        MenuManager.PauseMenuActive = false;
    }

    /// <summary>
    /// A missing or disabled MicrophoneController only clears hasMicrophone, so starting
    /// calibration never touches the microphone. A missing CalibrateMic object disables this
    /// component and returns before calibUI is looked up.
    /// </summary>
    void SetupCalibrationGUI()
    {
        try
        {
            if(mMicControlGameObj == null)
            {
                mMicControlGameObj = this.gameObject;
            }
            mControl = (MicrophoneController)FindObjectOfType(typeof(MicrophoneController));
            if (!mControl || !mControl.enabled)
                hasMicrophone = false;
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("Microphone controller not found");
            hasMicrophone = false;
        }
        try
        {
            mCalib = GameObject.Find("CalibrateMic").GetComponent<CalibrateMic>();
        }
        catch (System.NullReferenceException e)
        {
            Debug.LogError("CaliberateMic and/or CalibrateMic Component not found");
            this.enabled = false;
            return;
        }
        try
        {
            calibUI = (CalibMainMenuUI)FindObjectOfType(typeof(CalibMainMenuUI));
        }
        catch (System.NullReferenceException e)
        {
            Debug.LogError("CalibMainMenuUI not found");
           this.enabled = false;
        }
    }

    /// <summary>
    /// Runs once per GUI event, several times a frame, so everything here is redrawn and retested
    /// each pass. A panel's content lives inside its toggle's if, which is entered whenever that
    /// toggle returns true.
    /// </summary>
    void OnGUI()
        {
        GUI.skin = customSkin;
        // Deferred from resetAll to the next pass. Collection textures are kept when the panel
        // just opened is the audio log one, because that branch sets isAudioLogs right after
        // resetAll.
        if(isReset)
        {
            for (int i = 0; i < imgArray.Length; i++)
            {
                SetZero(imgArray[i]);
            }
            if (!isAudioLogs)
            {
                foreach (GUITexture img in collectionArray)
                {
                    SetZero(img);
                }
            }
            isReset = false;
        }
        if (isPaused)
        {
       	//IMAGES

            if (showLogo)
            {
            }
            else
            {
                if (showPaused)
                    GUI.Label(new Rect(0, Screen.height / 2 - 160, Screen.width, 200), "PAUSED", "logo");
            }
			
        //BUTTONS

            if (!isMainMenu)
            {
                // The toggle's result is never stored back. With the flag set, the branch runs
                // every pass, and clicking the toggle only skips that pass, so only resetAll
                // clears a flag. Here the game resumes on the pass after the click sets isResume.
                if(GUI.Toggle(new Rect(Screen.width-widthResume-widthOffset, Screen.height - heightOffset +webHeight, widthResume,  buttonHeight), isResume, new GUIContent("RESUME GAME", "hover"), "button")){
                    
				    if(isResume){
					    MenuManager.DeactivatePauseMenu();
                        resetAll();
                        
				    }else{
                        resetAll();
                        isResume = true;
				    }
				}
			}
            if (isMainMenu)
            {
                // With calibUI in its Default or Action state, the level loads on the first click;
                // in any other state isPlay is set and later passes show the confirmation.
                if (GUI.Toggle(new Rect(Screen.width - widthPlay - widthOffset, Screen.height - heightOffset + webHeight, widthPlay, buttonHeight), isPlay, new GUIContent("PLAY", "hover"), "button"))
                {

                    if (isPlay)
                    {
                        ConfirmationDialog((int)confirmationChoice.ToGame);                        
                    }
                    else
                    {
                        if (calibUI.GetState() == (int)CalibMainMenuUI.CalibUIStates.CalibUI_Default || calibUI.GetState() == (int)CalibMainMenuUI.CalibUIStates.CalibUI_Action)
                        {
                            resetAll();
                            PlayerLogic.ResetGameToBeginning();
                            Application.LoadLevel(StartLevel);
                        }
                        else
                        {
                            resetAll();
                            isPlay = true;
                        }
                    }
                }

            }
            else
            {
                // The first click only sets isRestart; each later pass draws the YES/NO dialog
                // until a choice is made.
                if (GUI.Toggle(new Rect(Screen.width - widthRestart - widthOffset, Screen.height - heightOffset + 30 + webHeight, widthRestart, buttonHeight), isRestart, new GUIContent("RESTART CHECKPOINT", "hover"), "button"))
                {

                    if (isRestart)
                    {
                        ConfirmationDialog((int)confirmationChoice.Restart);
                    
                    }
                    else
                    {
                        resetAll();
                        isRestart = true;
                    }
                }
            }
            
            if(isMainMenu)
            {
                // The first click shows the overlay in its Default state. Pressing START/RESTART
                // calls resetAll first, which disables the controller, hides the overlay, makes
                // calibUI Inactive and resets the camera target; only then is calibration set up
                // again, so the order of these lines matters.
                if (GUI.Toggle(new Rect(Screen.width - widthCalib - widthOffset, Screen.height - heightOffset + 30 + webHeight, widthCalib, buttonHeight), isCalibrate, new GUIContent("CALIBRATION", "hover"), "button"))
                {

                    if (isMainMenu)
                    {
                        lightsPlayer.Volume = DecreaseLightsVolume;
                    }
                    if (isCalibrate)
                    {
                        if (GUI.Button(new Rect((Screen.width / 2) + calibOffSet, (Screen.height / 2) + 95, calibButtonWidth, 43), new GUIContent(calibButton, "hover"), "button"))
                        {
                            resetAll();
                            calibButtonWidth = 250;
                            calibOffSet = 110;
                            isCalibrate = true;
                            calibButton = "RESTART CALIBRATION";

                            if (hasMicrophone)
                            {
                                calibUI.SetToState(CalibMainMenuUI.CalibUIStates.CalibUI_Begin);
                                mCalib.BeginCalibSetValues();
                                // Example: with the camera at y 0 and RotateValToCalib 90, Update
                                // turns it to 90 at 15 degrees a second, taking 6 seconds.
                                TargetRotationValue = InitialRotationValue + RotateValToCalib;
                                mControl.enabled = true;
                                mCalib.SetVisibleState(true);
                            }


                        }
                    }
                    else
                    {   
                        resetAll();
                        calibButtonWidth = 230;
                        calibOffSet = 130;
                        calibButton = "START CALIBRATION";
                        isCalibrate = true;

                        mCalib.SetVisibleState(true);
                        calibUI.SetToState(CalibMainMenuUI.CalibUIStates.CalibUI_Default);
                    }
                }

            }
            
            
            
			
			// Once open, the log panel texture imgArray[2] and the collection textures fade in on
			// each pass.
			if(GUI.Toggle(new Rect(Screen.width - widthAudioLogs - widthOffset, Screen.height - heightOffset + 60 + webHeight, widthAudioLogs, buttonHeight), isAudioLogs, new GUIContent("AUDIO LOGS", "hover"), "button")){
                if (isMainMenu)
                {
                    lightsPlayer.Volume = DecreaseLightsVolume;
                }
                if (isAudioLogs)
                {
                    FadeIn(imgArray[2]);
                    foreach (GUITexture img in collectionArray)
                    {
                        FadeIn(img);
                    }
                    for (int i = 0; i < numberLogs; i++)
                    {
						if(toggleLogText[i])
						{
                        // Two columns 102 pixels apart and rows 104 pixels apart. Example: log 5
                        // has i % 2 = 1 and i / 2 = 2, so it sits at half width minus 183 and half
                        // height plus 7, labelled 06.
                        if (GUI.Toggle(new Rect(Screen.width / 2f - 285 + 102*(i % 2), Screen.height / 2f - 201 + 104*(i/2), 90, 90),audioLogState[i], new GUIContent("0"+(i+1),"hover"),"aLogButton"))
                    {
                            // Clicking an unselected log stops and deselects all logs, then
                            // selects it; while it stays selected, ActivateLog(i) is sent on every
                            // later pass.
                            if (audioLogState[i])
                            {
                                ActivateLog(i);
                            }
                            else
                            {
                                ResetAudioLogState();
                                audioLogState[i] = true;
                            }
                        }
                        }
                    }
				}else{
                    resetAll();
                    isAudioLogs = true;
                    // numberLogs is one past the last log index; it is passed when the panel opens,
                    // and -1 is passed on reset.
                    ActivateLog(numberLogs);
				}
			}
			if(GUI.Toggle(new Rect(Screen.width - widthHowTo - widthOffset, Screen.height - heightOffset + 90 + webHeight, widthHowTo, buttonHeight), isHowToPlay, new GUIContent("HOW TO PLAY", "hover"), "button")){
                if (isMainMenu)
                {
                    lightsPlayer.Volume = DecreaseLightsVolume;
                }
				if(isHowToPlay){
					// imgArray holds the panels by index: 0 how to play, 1 credits, 2 audio logs.
					FadeIn(imgArray[0]);
				}else{
					resetAll();
					isHowToPlay = true;
				}
			}
			
			if(GUI.Toggle(new Rect(Screen.width - widthOptions - widthOffset, Screen.height - heightOffset + 120 + webHeight, widthOptions, buttonHeight), isOptions, new GUIContent("OPTIONS", "hover"), "button")){
                if (isMainMenu)
                {
                    lightsPlayer.Volume = DecreaseLightsVolume;
                }
				if(isOptions){
                    
                    GUI.Label(new Rect((Screen.width / 2) - 170, (Screen.height / 2) - 100, 150, 64), "FULLSCREEN", "optionsLabel");
                    GUI.Label(new Rect((Screen.width / 2) - 170, (Screen.height / 2) - 50, 150, 64), "RESOLUTION", "optionsLabel");
                    GUI.Label(new Rect((Screen.width / 2) -120, (Screen.height / 2) , 100, 64), "BGM", "optionsLabel");
                    GUI.Label(new Rect((Screen.width / 2) - 120, (Screen.height / 2) + 50, 100, 64), "SFX", "optionsLabel");
                    // The toggle's result goes straight into Screen.fullScreen, so the mode
                    // switches on the click.
                    Screen.fullScreen = GUI.Toggle(new Rect((Screen.width / 2) + 2, (Screen.height / 2) - 105, 64, 64), Screen.fullScreen, string.Empty, "toggle");
                    string resBoxText = string.Format("{0}x{1}", Screen.width, Screen.height);
                    GUI.Label(new Rect((Screen.width / 2) + 5, (Screen.height / 2) - 50, 210, 60), resBoxText, "resbox");
                    if (GUI.Button(new Rect((Screen.width / 2) + 15, (Screen.height / 2) - 39, 40, 40), string.Empty, "clickLeftButton"))
                    {
                        // selectResolution starts at 0 and is not matched to the current
                        // resolution. Adding count before % wraps negatives: with 5 resolutions, 0
                        // - 1 gives (-1 + 5) % 5 = 4, the last entry.
                        selectResolution--;
                        int count = Screen.resolutions.Length;
                        selectResolution = (selectResolution + count) % count;
                        Resolution res = Screen.resolutions[selectResolution];
                        Screen.SetResolution(res.width, res.height, Screen.fullScreen);
                    }
                    if (GUI.Button(new Rect((Screen.width / 2) + 165, (Screen.height / 2) - 39, 40, 40), string.Empty, "clickRightButton"))
                    {
                        selectResolution++;
                        int count = Screen.resolutions.Length;
                        selectResolution = (selectResolution + count) % count;
                        Resolution res = Screen.resolutions[selectResolution];
                        Screen.SetResolution(res.width, res.height, Screen.fullScreen);
                    }
                    
                    // Both levels default to 1 and are written back on every pass while the panel
                    // is open, so a slider change is saved at once; PlaySound reads SFX_Setting
                    // for each UI sound.
                    float musSetting = PlayerPrefs.GetFloat("MUS_Setting", 1.0f);
                    float sfxSetting = PlayerPrefs.GetFloat("SFX_Setting", 1.0f);
                    musSetting = GUI.HorizontalSlider(new Rect((Screen.width / 2) + 15, (Screen.height / 2) + 16, 190, 32), musSetting, 0.0f, 1.0f, "horizontalslider", "horizontalsliderthumb");
                    sfxSetting = GUI.HorizontalSlider(new Rect((Screen.width / 2) + 15, (Screen.height / 2) + 64, 190, 32), sfxSetting, 0.0f, 1.0f, "horizontalslider", "horizontalsliderthumb");
                    PlayerPrefs.SetFloat("MUS_Setting", musSetting);
                    PlayerPrefs.SetFloat("SFX_Setting", sfxSetting);


					
				}else{
					resetAll();
					isOptions = true;
				}
			}
			
			if(GUI.Toggle(new Rect(Screen.width - widthCredits - widthOffset, Screen.height - heightOffset + 150 + webHeight, widthCredits, buttonHeight), isCredits, new GUIContent("CREDITS", "hover"), "button")){
                if (isMainMenu)
                {
                    lightsPlayer.Volume = DecreaseLightsVolume;
                }
				if(isCredits){
					FadeIn(imgArray[1]);
				}else{
					resetAll();
					isCredits = true;
				}
			}
			
			if(!isMainMenu)
			{
			    // Same confirmation flow as restart, leading to level 0.
			    if(GUI.Toggle(new Rect(Screen.width - widthReturn - widthOffset, Screen.height - heightOffset + 180, widthReturn, buttonHeight), isReturn, new GUIContent("RETURN TO MAIN", "hover"), "button")){
                    if (isMainMenu)
                    {
                        lightsPlayer.Volume = initSEPMaxVolume;
                    }
				    if(isReturn)
				    {
                        ConfirmationDialog((int)confirmationChoice.ToMain);
				    }
				    else
				    {
                        resetAll();
                        isReturn = true;
				    }
			    }			
			}
			else
			{
			    if(!Application.isWebPlayer)
			    {
			        // Not drawn on the web player; same confirmation flow, leading to
			        // Application.Quit.
			        if(GUI.Toggle(new Rect(Screen.width - widthQuit - widthOffset, Screen.height - heightOffset + 180, widthQuit, buttonHeight), isQuitGame, new GUIContent("QUIT GAME", "hover"), "button")){
					if(isQuitGame){
                        ConfirmationDialog((int)confirmationChoice.Quit);
					}else{
                        resetAll();
						isQuitGame = true;
					}
				}
			    }
			}

            // Every button carries the tooltip hover, so GUI.tooltip is non-empty while the
            // pointer is over one; comparing only on repaint plays the hover sound once per entry.
            if(Event.current.type == EventType.repaint)
            {
                if(GUI.tooltip != lastTooltip)
                {
                    if(GUI.tooltip != string.Empty)
                    {
                        PlaySound(HoverClip);
                        
                    }
                    lastTooltip = GUI.tooltip;
                }
            }

            // Tested only on repaint, so a press plays ClickClip once a frame rather than once per
            // GUI event.
            if (Event.current.type == EventType.repaint && Input.GetMouseButtonDown(0) && lastTooltip != string.Empty)
            {
                PlaySound(ClickClip);
            }
            
        }
        
        
        // Each GUI pass fades by 0.01 alpha; the splash timer advances once a frame, on repaint,
        // so the splash delay is in real game time.
        if (isMainMenu)
        {
            if (Event.current.type == EventType.repaint)
                splashTimer += Time.deltaTime;
            // Each stage fades one texture and calls nextSplashState; with the 2 second delay,
            // dpIN, dpOut, raIN and raOut each last about 2 seconds before menuIN.
            if (currSplashState == (int)splashState.dpIN)
            {
                FadeIn(splashArray[0]);
                nextSplashState();
            }

            if (currSplashState == (int)splashState.dpOut)
            {
                FadeOut(splashArray[0]);
                nextSplashState();

            }

            if (currSplashState == (int)splashState.raIN)
            {
                FadeIn(splashArray[1]);
                nextSplashState();
            }

            if (currSplashState == (int)splashState.raOut)
            {
                FadeOut(splashArray[1]);
                nextSplashState();

            }

            // menuIN stays set: it keeps fading in the menu background and hiding the first two
            // splash textures, and setting isPaused here makes the buttons appear.
            if (currSplashState == (int)splashState.menuIN)
            {
                FadeIn(splashArray[2]);
                SetZero(splashArray[0]);
                SetZero(splashArray[1]);
                isPaused = true;

            }
            
        }
        else
        {
            // The pause menu's counterpart to menuIN: fades in the overlay and pause background
            // until resetAll moves the state to -1.
            if (currSplashState == (int)splashState.pauseIn)
            {
                FadeIn(blackOverlay);
                FadeIn(splashArray[3]);

                SetZero(splashArray[0]);
                SetZero(splashArray[1]);
                SetZero(splashArray[1]);
                isPaused = true;                                
            }

        }

    }

    /// <summary>
    /// Advances at most one stage per call and resets the timer, so each stage gets a full delay.
    /// </summary>
    void nextSplashState()
    {
        if (splashTimer > splashDelay)
        {
            currSplashState++;
            splashTimer = 0;
        }
    }

    /// <summary>
    /// Leaves no panel open: it clears every button flag and resets the controller, overlay,
    /// calibUI and camera target. It also stops all logs and hides both menu backgrounds. Panel
    /// textures are hidden on the next pass through isReset. mCalib and calibUI must be set.
    /// </summary>
    void resetAll()
    {
        isPlay = false;
        isResume = false;
        isCalibrate = false;
        isAudioLogs = false;
        isHowToPlay = false;
        isOptions = false;
        isCredits = false;
        isQuitGame = false;
        isRestart = false;
        isReturn= false;
        isReset = true;
        showPaused = false;
        showLogo = false;
        TargetRotationValue = InitialRotationValue;
        if (mControl)
            mControl.enabled = false;

        mCalib.SetVisibleState(false);
        calibUI.SetToState(CalibMainMenuUI.CalibUIStates.CalibUI_Inactive);
        ResetAudioLogState();
        ActivateLog(-1);
        // The NO button restores menuIN or showPaused after this.
        currSplashState = -1;
        SetZero(splashArray[2]);        
        SetZero(splashArray[3]);
        if (isMainMenu)
            lightsPlayer.Volume = initSEPMaxVolume;
    }

    /// <summary>
    /// Drawn on every pass while a choice's flag is set. YES logs an analytics event for the level,
    /// with the player position when PlayerLogic.Instance exists, then acts; NO calls resetAll and
    /// brings back the menu background or the PAUSED label.
    /// </summary>
    void ConfirmationDialog(int input)
    {
        if (input == (int)confirmationChoice.ToGame)
        {
            GUI.Label(new Rect(0, Screen.height / 2 - 80, Screen.width, 60), "MICROPHONE CALIBRATION HAS NOT BEEN DONE.", "label");
        }
        GUI.Label(centeredLabel, "ARE YOU SURE?", "label");
        if(GUI.Button(new Rect((Screen.width / 2)-100, (Screen.height / 2), 50, 43), "YES", "button")){
			switch(input){
                case (int)confirmationChoice.Quit:
                    if(PlayerLogic.Instance)
                        Analytic.LogEvent("Menu:Quit:" + Application.loadedLevelName, PlayerLogic.Instance.transform.position);
                    else
                        Analytic.LogEvent("Menu:Quit:" + Application.loadedLevelName);
                    Application.Quit();
                    break;
                case (int)confirmationChoice.Restart:
                    if(PlayerLogic.Instance)
                        Analytic.LogEvent("Menu:Restart:" + Application.loadedLevelName, PlayerLogic.Instance.transform.position);
                    else
                        Analytic.LogEvent("Menu:Restart:" + Application.loadedLevelName);
                    // Time.timeScale returns to 1 before each load so the loaded level runs at
                    // normal speed.
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                    break;
                case (int)confirmationChoice.ToMain:
                    if(PlayerLogic.Instance)
                        Analytic.LogEvent("Menu:ReturnToMain:" + Application.loadedLevelName, PlayerLogic.Instance.transform.position);
                    else
                        Analytic.LogEvent("Menu:ReturnToMain:" + Application.loadedLevelName);
                    Time.timeScale = 1;
                    Application.LoadLevel(0);
                    break;
                // Same start as PLAY's direct path, reached after confirming.
                case (int)confirmationChoice.ToGame:
                    resetAll();
                    PlayerLogic.ResetGameToBeginning();
                    Time.timeScale = 1;
                    Application.LoadLevel(StartLevel);        
                        break;
                default:
				break;
			}
		}
        if (GUI.Button(new Rect((Screen.width / 2) + 50, (Screen.height / 2), 43, 43), "NO", "button"))
        {
            resetAll();
            if (isMainMenu)
            {
                currSplashState = (int)splashState.menuIN;
            }
            else
            {
                showPaused = true;
            }
		}
    }
    
    /// <summary>
    /// Raises alpha by 0.01 only while it is below 0.5, so from 0 a texture reaches about 0.5 after
    /// 50 passes and stays there.
    /// </summary>
    void FadeIn(GUITexture image){
        if (image.color.a < 0.5f)
        {
            Color temp = image.color;
            temp.a += 0.01f;
            image.color = temp;
        }
    }
    /// <summary>
    /// Steps alpha down by 0.01 and stops at zero.
    /// </summary>
    void FadeOut(GUITexture image)
    {
        if (image.color.a != 0)
        {
            Color temp = image.color;
            temp.a = Mathf.Max(0, temp.a - 0.01f);
            image.color = temp;
        }
    }
    /// <summary>
    /// Hides a texture at once, keeping its color channels.
    /// </summary>
    void SetZero(GUITexture image)
    {
        Color temp = image.color;
        temp.a = 0;
        image.color = temp;
    }
    /// <summary>
    /// A left click in dpIN or dpOut jumps to raIN, and in raIN or raOut jumps to menuIN, hiding
    /// the skipped texture; any click resets splashTimer so the new stage gets a full delay.
    /// </summary>
    void Update()
    {
        updates++;
        centeredLabel.width = Screen.width;
        centeredLabel.y = Screen.height / 2 - 50;
        if (Input.GetMouseButtonDown(0))
        {
            switch(currSplashState)
            {
                case (int)splashState.dpIN:
                    currSplashState = (int)splashState.raIN;
                    SetZero(splashArray[0]);
                    break;
                case (int)splashState.dpOut:
                    currSplashState = (int)splashState.raIN;
                    SetZero(splashArray[0]);
                    break;
                case (int)splashState.raIN:
                    currSplashState = (int)splashState.menuIN;
                    SetZero(splashArray[1]);
                    break;
                case (int)splashState.raOut:
                    currSplashState = (int)splashState.menuIN;
                    SetZero(splashArray[1]);
                    break;
                default:
                    break;

            }
            splashTimer = 0;
        }
        if (!isMainMenu)
        {
            // Pause closes the pause menu, but not in the first two frames after Start.
            if (Input.GetButtonDown("Pause") && updates > 2)
            {
                MenuManager.DeactivatePauseMenu();
                resetAll();
            }
        }
        if(isMainMenu)
        {            
            // MoveTowards moves at most 15 degrees a second without overshooting; with tweening
            // off, the camera snaps to the target, and its x and z rotation stay 0.
            if (allowTweenRotation)
            {
                CurrentRotationValue = Mathf.MoveTowards(CurrentRotationValue, TargetRotationValue, 15 * Time.deltaTime);
            }
                else
                CurrentRotationValue = TargetRotationValue;
        
            Camera.main.transform.eulerAngles = new Vector3(0, CurrentRotationValue, 0);
        }
    }


    /// <summary>
    /// Sends the id by SendMessage to the CollectionMenu on the parent of imgArray[2].
    /// </summary>
    void ActivateLog(int id)
    {
        imgArray[2].gameObject.transform.parent.GetComponent<CollectionMenu>().SendMessage("ActivateLog", id);
    }

    /// <summary>
    /// Deselects every log and sends StopLog for each index 0 to 7.
    /// </summary>
    void ResetAudioLogState()
    {
        for (int i = 0; i < numberLogs; i++)
        {
            audioLogState[i] = false;
            imgArray[2].gameObject.transform.parent.GetComponent<CollectionMenu>().SendMessage("StopLog", i);
        }
    }
	public bool GetAudioLogState(){
		return isAudioLogs;
	}

    void HoverBehavior()
    {
    }

    /// <summary>
    /// Each call makes a new object at the Main Camera with its own AudioSource, so sounds can
    /// overlap; volume is scaled by the SFX setting.
    /// </summary>
    public void PlaySound(AudioClip sound)
    {
        GameObject soundObject = new GameObject("UI Sound");
        soundObject.transform.position = GameObject.Find("Main Camera").transform.position;
        soundObject.AddComponent<AudioSource>();
        soundObject.audio.volume *= PlayerPrefs.GetFloat("SFX_Setting", 1.0f);

        soundObject.audio.clip = sound;
        soundObject.audio.Play();
        soundObject.audio.loop = false;

        soundObject.AddComponent<SoundEndDeath>();
    }

}
