/*
 * Runs the Menu scene. Awake starts QuadLife and registers BackPressed as the back-key handler,
 * and Start connects the three panels' button callbacks to this class's handlers before it reports
 * the screen as loaded. Two flags track which panels are open, and Update and OnGUI pass every
 * frame on to QuadLife.
 */
using UnityEngine;

/// <summary>
/// Drives the menu screen: the options panel over the menu, the reset question over the options,
/// and the back button, which closes the panel on top or else quits the game.
/// </summary>
public class GameController : MonoBehaviour
{
    public MainMenuPanel MainMenuPanel;
    public OptionsPanel OptionsPanel;
    public ResetSurePanel ResetSurePanel;

    public AudioClip AudioStart;
    public AudioClip AudioClick;

    /// <summary>
    /// The flags mirror which panels are shown and decide what back closes.
    /// </summary>
    private bool _optionsShowed;
    private bool _resetSureShowed;

    private void Awake()
    {
        QuadLife.Init();
        QuadLife.ScreenInit(BackPressed);
    }

    private void Start()
    {
        MainMenuPanel.InitEvents(ShowOptions);
        OptionsPanel.InitEvents(CloseOptions, LanguageChanged, ShowResetSure);
        ResetSurePanel.InitEvents(ResetProgress, CloseResetSure);
        // The screen is reported loaded only after every panel has its callbacks.
        QuadLife.OnScreenLoaded();
    }

    public void OnApplicationPause(bool pausing)
    {
        QuadLife.GameLife.OnApplicationPause(pausing);
    }

    public void SoundPLayStart()
    {
        AudioSource.PlayClipAtPoint(AudioStart, Vector3.zero);
    }

    private void BackPressed()
    {
        // The reset question is checked first because it sits over the options; back on the bare
        // menu quits.
        if (_resetSureShowed) CloseResetSure();
        else if (_optionsShowed) CloseOptions();
        else Application.Quit();
    }

    private void ShowOptions()
    {
        MainMenuPanel.SetEnable(false);
        OptionsPanel.ShowPanel();
        AudioSource.PlayClipAtPoint(AudioClick, Vector3.zero);
        _optionsShowed = true;
    }

    private void CloseOptions()
    {
        MainMenuPanel.SetEnable(true);
        OptionsPanel.HidePanel();
        AudioSource.PlayClipAtPoint(AudioClick, Vector3.zero);
        _optionsShowed = false;
    }

    private void LanguageChanged()
    {
        MainMenuPanel.LanguageChanged();
        ResetSurePanel.LanguageChanged();
    }

    private void ShowResetSure()
    {
        OptionsPanel.SetEnable(false);
        ResetSurePanel.ShowPanel();
        _resetSureShowed = true;
    }

    private void CloseResetSure()
    {
        OptionsPanel.SetEnable(true);
        ResetSurePanel.HidePanel();
        _resetSureShowed = false;
    }

    private void ResetProgress()
    {
        // The data is reset and then saved at once, so the reset survives if the game closes
        // before the next save; the options panel is told before the question closes.
        QuadLife.PlayerData.ResetData();
        QuadLife.PlayerData.SaveFullData();
        OptionsPanel.ProgressReseted();
        CloseResetSure();
    }

    private void Update()
    {
        QuadLife.Update();
    }

    private void OnGUI()
    {
        QuadLife.OnGUI();
    }
}
