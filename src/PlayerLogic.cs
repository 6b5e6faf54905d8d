using UnityEngine;

/// <summary>
/// The player lives on across level loads: the first one becomes Instance, and the one that a
/// reloaded level brings destroys itself.
/// </summary>
public class PlayerLogic : MonoBehaviour
{
    public static PlayerLogic Instance;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Destroys the player that lives on, so the start level begins with a new one.
    /// </summary>
    public static void ResetGameToBeginning()
    {
        if (Instance)
            Destroy(Instance.gameObject);
        Instance = null;
    }
}
