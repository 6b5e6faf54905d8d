/*
 * Drives the main menu through the base class's console commands (wait, click, hover, mic, show)
 * and checks the printed frames, objects in the scene, and the PlayerPrefs.txt and Analytics.log
 * files the game writes. Most tests begin with about nine seconds of waiting so that both splash
 * screens are over before any menu button is clicked. Preferences are set up by writing
 * PlayerPrefs.txt directly, before the commands that depend on them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void SplashesFadeInAndOutThenMenuShows()
    {
        // One second in, the first splash reads 0.5. At 3.9 seconds in total, no splash is listed
        // and the first splash's colour alpha is 0.
        Assert.Contains("Splash1 0.5", Run("wait 1", "show"));
        Assert.DoesNotContain("Splash", Run("wait 2.9", "show"));
        Assert.Equal(0, GameObject.Find("Splash1").GetComponent<GUITexture>().color.a);
        // At 5.4 seconds in total, the second splash reads 0.5, as the first did one second in.
        Assert.Contains("Splash2 0.5", Run("wait 1.5", "show"));
        string menu = Run("wait 4", "show");
        // The seven menu buttons must print in this exact order, one per line.
        Assert.Matches("PLAY .*\nCALIBRATION .*\nAUDIO LOGS .*\nHOW TO PLAY .*\nOPTIONS .*\nCREDITS .*\nQUIT GAME .*\n", menu);
        Assert.Contains("MenuLogo 0.5", menu);
        Assert.DoesNotContain("Splash", menu);
    }

    [Fact]
    public void ClickSkipsToNextSplash()
    {
        // A click during the first splash ends it early, and a second click ends the second
        // splash, so the menu shows well before nine seconds.
        string second = Run("wait 1", "click 5 5", "wait 1", "show");
        Assert.Contains("Splash2", second);
        Assert.DoesNotContain("Splash1", second);
        string menu = Run("click 5 5", "wait 1", "show");
        Assert.Contains("MenuLogo", menu);
        Assert.Contains("PLAY", menu);
    }

    [Fact]
    public void PlayStartsGameAtOnce()
    {
        // With no other panel opened first, PLAY loads level 2 straight away, and the new
        // _GamePlayer's PlayerLogic becomes PlayerLogic.Instance.
        Assert.Contains("Loaded level 2 Game", Run("wait 9", "click PLAY"));
        Assert.Same(GameObject.Find("_GamePlayer").GetComponent<PlayerLogic>(), PlayerLogic.Instance);
    }

    [Fact]
    public void PlayAfterAnotherPanelAsksFirstAndNoReturnsToMenu()
    {
        // Once another panel has been opened, PLAY asks for confirmation because calibration was
        // not done. NO closes the dialog and brings the menu logo back, and YES loads the game.
        string asked = Run("wait 9", "click CREDITS", "click PLAY", "show");
        Assert.Contains("MICROPHONE CALIBRATION HAS NOT BEEN DONE.", asked);
        Assert.Contains("ARE YOU SURE?", asked);
        Assert.DoesNotContain("Loaded level", asked);
        string menu = Run("click NO", "wait 1", "show");
        Assert.DoesNotContain("ARE YOU SURE?", menu);
        Assert.Contains("MenuLogo 0.5", menu);
        Assert.Contains("Loaded level 2 Game", Run("click PLAY", "click YES"));
    }

    [Fact]
    public void CalibrationSavesHeardLevelThenPlayStartsAtOnce()
    {
        Run("wait 9");
        Renderer display = GameObject.Find("MicDisplay").GetComponent<Renderer>();
        Assert.False(display.enabled);
        Assert.Contains("START CALIBRATION", Run("click CALIBRATION", "show"));
        Assert.True(display.enabled);
        // After mic 0.3 sets the heard level, starting calibration relabels the button as RESTART,
        // puts the calibration UI in its Begin state and enables the microphone controller.
        Assert.Contains("RESTART CALIBRATION", Run("mic 0.3", "click START CALIBRATION", "show"));
        CalibMainMenuUI calibUI = (CalibMainMenuUI)Object.FindObjectOfType(typeof(CalibMainMenuUI));
        Assert.Equal((int)CalibMainMenuUI.CalibUIStates.CalibUI_Begin, calibUI.GetState());
        Assert.True(((MicrophoneController)Object.FindObjectOfType(typeof(MicrophoneController))).enabled);
        // Five seconds later the heard level is saved as MicCalibration, and after that PLAY loads
        // without asking.
        Run("wait 5");
        Assert.Contains("MicCalibration=0.3", Read("PlayerPrefs.txt"));
        Assert.Contains("Loaded level 2 Game", Run("click PLAY"));
    }

    [Fact]
    public void AnotherPanelStopsCalibrationUnsaved()
    {
        // Opening another panel during calibration stops it, so nothing is saved even after six
        // more seconds.
        Run("wait 9", "click CALIBRATION", "mic 0.3", "click START CALIBRATION", "click HOW TO PLAY", "wait 6");
        Assert.DoesNotContain("MicCalibration", Read("PlayerPrefs.txt"));
    }

    [Fact]
    public void OnlyUnlockedLogsHaveButtonsAndChosenOnePlaysOnce()
    {
        // Only unlock keys 0 and 2 are set, and their buttons show as 01 and 03. Button 03 plays
        // the clip named Log3.
        WritePrefs("logUnlock0=1\nlogUnlock2=1\n");
        string panel = Run("wait 9", "click AUDIO LOGS", "show");
        Assert.Contains("01 (", panel);
        Assert.DoesNotContain("02 (", panel);
        Assert.Contains("03 (", panel);
        Assert.Contains("Sound Log3", Run("click 03", "wait 1"));
        string second = Run("click 01", "wait 1");
        // Choosing a second log prints exactly one log sound, Log1.
        Assert.Single(Regex.Matches(second, "Sound Log"));
        Assert.Contains("Sound Log1", second);
    }

    [Theory]
    [InlineData("HOW TO PLAY", "HowToPlay")]
    [InlineData("CREDITS", "Credits")]
    public void PanelImageFadesIn(string button, string image)
    {
        // One second after opening, each panel's image reads 0.5.
        Assert.Contains(image + " 0.5", Run("wait 9", "click " + button, "wait 1", "show"));
    }

    [Fact]
    public void OptionsSetFullScreenResolutionAndVolumes()
    {
        Run("wait 9", "click OPTIONS", "click toggle");
        Assert.True(Screen.fullScreen);
        // Frame.Drawn holds the drawn controls with their rects. Clicking 19 units in from the
        // first slider's left edge saves the music setting as 0.1, and the SFX setting is saved as
        // 0.5 even though this test wrote no prefs.
        Rect music = Frame.Drawn.First(c => c.Text == "horizontalslider").Rect;
        Run("click " + (music.x + 19) + " " + (music.y + 1), "click horizontalslider");
        Assert.Contains("MUS_Setting=0.1", Read("PlayerPrefs.txt"));
        Assert.Contains("SFX_Setting=0.5", Read("PlayerPrefs.txt"));
        // Resolutions wrap in both directions: right from the start gives 800x600, left returns to
        // 640x480, left again wraps to 1920x1080, and right wraps back to 640x480.
        Assert.Contains("800x600", Run("click clickRightButton", "show"));
        Assert.Contains("640x480", Run("click clickLeftButton", "show"));
        Assert.Contains("1920x1080", Run("click clickLeftButton", "show"));
        Assert.Contains("640x480", Run("click clickRightButton", "show"));
    }

    [Fact]
    public void QuitLogsAndQuits()
    {
        Assert.EndsWith("Quit\n", Run("wait 9", "click QUIT GAME", "click YES"));
        // Quitting writes exactly one analytics line, naming the scene, before Quit is printed
        // last.
        Assert.Equal("Menu:Quit:MainMenu\n", Read("Analytics.log"));
    }

    [Fact]
    public void SoundsFollowSfxSettingAndLightsDimWhilePanelIsOpen()
    {
        WritePrefs("SFX_Setting=0.5\n");
        Run("wait 9");
        // With SFX_Setting at 0.5, hover and click sounds both play at volume 0.5.
        Assert.Contains("Sound Hover volume 0.5", Run("hover CREDITS"));
        Assert.Contains("Sound Click volume 0.5", Run("click CREDITS"));
        SoundEffectPlayer lights = GameObject.Find("Lights").GetComponent<SoundEffectPlayer>();
        // The lights play at 0.2 while a panel is open and return to 0.8 once PLAY is clicked.
        Assert.Equal(0.2f, lights.Volume);
        Run("click PLAY");
        Assert.Equal(0.8f, lights.Volume);
    }

    [Fact]
    public void CameraTurnsTowardCalibrationTarget()
    {
        Run("wait 9", "click CALIBRATION", "click START CALIBRATION", "wait 2");
        // Two seconds into calibration the camera is near 30 degrees of y rotation, and twelve
        // seconds in it rests at exactly 90.
        Assert.InRange(Camera.main.transform.eulerAngles.y, 29.5f, 30.5f);
        Run("wait 10");
        Assert.Equal(90, Camera.main.transform.eulerAngles.y);
    }

    [Fact]
    public void MenuDisablesItselfWithoutCalibrateMic()
    {
        // Renaming the object stops GameObject.Find from locating CalibrateMic, so the menu logs
        // that the component was not found and prints no buttons.
        GameObject.Find("CalibrateMic").name = "Elsewhere";
        string output = Run("wait 9", "show");
        Assert.Contains("CalibrateMic Component not found", output);
        Assert.DoesNotContain("PLAY", output);
    }
}
