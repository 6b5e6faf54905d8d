using UnityEngine;

/// <summary>
/// Opens the pause menu in a game level: a "Pause" press stops the game time and loads the
/// "PauseMenu" level on top of the level. The pause menu's MainMenu closes it again.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static bool PauseMenuActive;

    void Update()
    {
        if (Input.GetButtonDown("Pause") && !PauseMenuActive)
        {
            Time.timeScale = 0;
            Application.LoadLevelAdditive("PauseMenu");
        }
    }

    public static void DeactivatePauseMenu()
    {
        Destroy(GameObject.Find("PauseMenu"));
        Time.timeScale = 1;
    }
}
