/*
 * Covers the in-game pause menu, which every test reaches through Pause: it waits out the
 * splashes, starts the game, presses Pause and waits a second. The tests check the time scale,
 * which menu choices keep the same PlayerLogic, and the Analytics.log lines written with the
 * player's position.
 */
using UnityEngine;
using Xunit;

public class PauseMenuTests : GameTest
{
    PlayerLogic Pause()
    {
        Run("wait 9", "click PLAY", "press Pause", "wait 1");
        return PlayerLogic.Instance;
    }

    [Fact]
    public void PauseStopsTimeAndResumeOrPauseAgainCloses()
    {
        PlayerLogic player = Pause();
        Assert.Equal(0, Time.timeScale);
        // While the game is paused, CalibrateMic and the enabled RawMicAnalyse both refer to the
        // current player's object.
        Assert.Same(player.gameObject, GameObject.Find("CalibrateMic").GetComponent<CalibrateMic>().mPlayer);
        RawMicAnalyse analyse = GameObject.Find("RawMicAnalyse").GetComponent<RawMicAnalyse>();
        Assert.True(analyse.enabled);
        Assert.Same(player.gameObject, analyse.playerPtr);
        Assert.Contains("HowToPlay 0.5", Run("click HOW TO PLAY", "wait 1", "show"));
        Run("click RESUME GAME");
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Run("press Pause", "wait 1");
        Assert.NotNull(GameObject.Find("PauseMenu"));
        // Pressing Pause while the menu is open closes it at once, with no wait, and sets the time
        // scale back to 1.
        Run("press Pause");
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NoInPauseDialogBringsBackPausedLabel()
    {
        Pause();
        string output = Run("click RESTART CHECKPOINT", "click NO", "show");
        Assert.Contains("PAUSED (", output);
        Assert.DoesNotContain("ARE YOU SURE?", output);
        Assert.DoesNotContain("Loaded level", output);
    }

    [Fact]
    public void RestartReloadsLevelWithSamePlayer()
    {
        PlayerLogic player = Pause();
        Assert.Contains("Loaded level 2 Game", Run("click RESTART CHECKPOINT", "click YES"));
        // Restarting logs the scene name and the player's position, here (3.0, 1.0, 4.0).
        Assert.Equal("Menu:Restart:Game (3.0, 1.0, 4.0)\n", Read("Analytics.log"));
        Assert.Equal(1, Time.timeScale);
        // The reload keeps the same player, and only one _GamePlayer exists afterwards.
        Assert.Same(player, PlayerLogic.Instance);
        Assert.Single(Frame.Objects, go => go.name == "_GamePlayer");
    }

    [Fact]
    public void ReturnToMainKeepsPlayerForQuit()
    {
        Pause();
        Assert.Contains("Loaded level 0 MainMenu", Run("click RETURN TO MAIN", "click YES"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 9", "click QUIT GAME", "click YES");
        // The player kept through the return to the main menu is logged with the same position
        // when quitting from there.
        Assert.Equal("Menu:ReturnToMain:Game (3.0, 1.0, 4.0)\nMenu:Quit:MainMenu (3.0, 1.0, 4.0)\n", Read("Analytics.log"));
    }

    [Fact]
    public void PlayAfterReturnStartsWithNewPlayer()
    {
        PlayerLogic player = Pause();
        Run("click RETURN TO MAIN", "click YES", "wait 9", "click PLAY");
        // The old player converts to false, and the new one to true, once a new game starts after
        // returning to the main menu.
        Assert.False(player);
        Assert.True(PlayerLogic.Instance);
        Assert.Same(GameObject.Find("_GamePlayer").GetComponent<PlayerLogic>(), PlayerLogic.Instance);
    }
}
