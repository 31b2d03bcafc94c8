/*
 * Handles the pause screen's buttons. Resume and the device back key fire
 * EventManager.ResumeTrigger. MainMenu and Map each request a full-screen ad, destroy the active
 * rope, hide and reset the strength bars, reset input, fire HomeTrigger and load another screen.
 * Awake switches the background full-screen ad flag to Activate. Start requests a full-screen ad
 * and keeps input disabled for the first half second.
 */
using UnityEngine;

public class PauseScreenGuiItemManager : GUIItemsManager
{
    private void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
    }
    // Use this for initialization
    void Start()
    {
        Init();
        _screenManager.DisableInput();
        // Invoke finds EnableInput by its name string, so renaming that method stops input from
        // ever being re-enabled here.
        Invoke("EnableInput", 0.5f);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
    }

    void EnableInput()
    {
        _screenManager.EnableInput();
    }

    /// <summary>
    /// On Selected Event On when  user clicked on Button.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void OnSelectedEvent(GUIItem item)
    {

        if (item.name == "Resume")
        {
            SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
            EventManager.ResumeTrigger();
        }
        if (item.name == "MainMenu")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
            SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
            // RopeScript._instances is null when no rope is active, so the check skips the
            // destroy.
            if (RopeScript._instances != null)
            {
                RopeScript._instances.Destroy();
            }
            EventManager.HomeTrigger();
            GameManager.instance._strengthbar.DeActiveFishBar();
            GameManager.instance._strengthbar.DeActiveLineBar();
            GameManager.instance._strengthbar.Reset();
            Inputcontroll.instances.Reset();
            _screenManager.LoadScreen("MainMenuScreen");
        }
        if (item.name == "Map")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
            SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
            if (RopeScript._instances != null)
            {
                RopeScript._instances.Destroy();
            }
            EventManager.HomeTrigger();
            GameManager.instance._strengthbar.DeActiveFishBar();
            GameManager.instance._strengthbar.DeActiveLineBar();
            GameManager.instance._strengthbar.Reset();
            // The map path also records GamePlayScreen as GameManager._LoadBackScreen and restarts
            // background sound 0 after loading the environment screen.
            GameManager.instance._LoadBackScreen = "GamePlayScreen";
            Inputcontroll.instances.Reset();
            _screenManager.LoadScreen("EnviromentSelectionScreen");
            SoundControll._instances.PlayBgSound(0);
        }
    }
    /// <summary>
    /// On Back Button Handling Function
    /// </summary>
    public override void OnBackButton()
    {
        SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
        EventManager.ResumeTrigger();
    }
}
