using UnityEngine;

/// <summary>
/// The state of the microphone calibration, which MainMenu's Play button checks.
/// </summary>
public class CalibMainMenuUI : MonoBehaviour
{
    public enum CalibUIStates
    {
        CalibUI_Default,
        CalibUI_Begin,
        CalibUI_Action,
        CalibUI_Inactive
    }

    CalibUIStates mState = CalibUIStates.CalibUI_Default;

    public int GetState()
    {
        return (int)mState;
    }

    public void SetToState(CalibUIStates state)
    {
        mState = state;
    }
}
