/*
 * Checks timed random enemy appearances and the sounds made when thrown stones hit something.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void EnemiesAppearByChanceEverySixSeconds()
    {
        // Seed 3 fixes the draws. Over 80 six-second cycles the two enemies are never shown
        // together, and the first shows more often than the second.
        UnityEngine.Random.seed = 3;
        Renderer enemy1 = GameObject.Find("Enemy1Mesh").GetComponent<Renderer>();
        Renderer enemy2 = GameObject.Find("Enemy2Mesh").GetComponent<Renderer>();
        int first = 0, second = 0, neither = 0;
        Run("wait 3");
        for (int cycle = 0; cycle < 80; cycle++, Run("wait 6"))
        {
            Assert.False(enemy1.enabled && enemy2.enabled);
            first += enemy1.enabled ? 1 : 0;
            second += enemy2.enabled ? 1 : 0;
            neither += enemy1.enabled || enemy2.enabled ? 0 : 1;
        }
        Assert.InRange(first, 12, 28);
        Assert.InRange(second, 4, 17);
        Assert.InRange(neither, 38, 62);
    }

    [Fact]
    public void ThrownStoneSoundsByItsSpeedAfterFirstContact()
    {
        Run("wait 9", "click PLAY");
        // The first throw makes no sound. Later throws get louder with speed: 5 gives 0.25 and 30
        // gives 0.5. The Contact Sound object is removed about a second later.
        Assert.DoesNotContain("Sound", Run("throw 5"));
        Assert.Contains("Sound Metal volume 0.25 at (0.0, 1.0, 5.0)", Run("throw 5"));
        Assert.Contains("Sound Metal volume 0.5 at (0.0, 1.0, 5.0)", Run("throw 30"));
        Assert.Equal(20, GameObject.Find("Contact Sound").GetComponent<AudioSource>().maxDistance);
        Run("wait 1.1");
        Assert.Null(GameObject.Find("Contact Sound"));
    }

    [Fact]
    public void ContactSoundsSilentWhenNotAllowedOrWithoutManager()
    {
        Application.LoadLevel(2);
        Frame.Flush();
        // Throws stay silent when the contact manager cannot be found, and again when the wall
        // disallows contact sounds.
        GameObject.Find("_ContactManager").name = "Elsewhere";
        Assert.DoesNotContain("Sound", Run("wait 1", "throw 5", "throw 5"));
        Application.LoadLevel(2);
        Frame.Flush();
        GameObject.Find("Wall").GetComponent<MaterialTypeObject>().AllowContactSounds = false;
        Assert.DoesNotContain("Sound", Run("wait 1", "throw 5", "throw 5"));
    }
}
