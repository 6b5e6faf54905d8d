using UnityEngine;

/// <summary>
/// Calibrates the microphone: for CalibrationTime seconds it keeps the loudest level that the
/// MicrophoneController hears, then saves it as "MicCalibration". Switching the controller off
/// first stops the calibration unsaved.
/// </summary>
public class CalibrateMic : MonoBehaviour
{
    public GameObject mPlayer;
    public float CalibrationTime = 5;
    MicrophoneController mControl;
    CalibMainMenuUI mCalibUI;
    bool mCalibrating;
    float mLoudest;
    float mTimer;

    void Start()
    {
        mControl = (MicrophoneController)FindObjectOfType(typeof(MicrophoneController));
        mCalibUI = (CalibMainMenuUI)FindObjectOfType(typeof(CalibMainMenuUI));
    }

    public void SetVisibleState(bool visible)
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
            r.enabled = visible;
    }

    public void BeginCalibSetValues()
    {
        mLoudest = 0;
        mTimer = 0;
        mCalibrating = true;
    }

    void Update()
    {
        if (!mCalibrating)
            return;
        if (!mControl || !mControl.enabled)
        {
            mCalibrating = false;
            return;
        }
        mLoudest = Mathf.Max(mLoudest, mControl.Loudness);
        mTimer += Time.deltaTime;
        if (mTimer >= CalibrationTime)
        {
            PlayerPrefs.SetFloat("MicCalibration", mLoudest);
            mCalibUI.SetToState(CalibMainMenuUI.CalibUIStates.CalibUI_Action);
            mCalibrating = false;
        }
    }
}
