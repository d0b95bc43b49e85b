/*
 * Static entry point that creates the shared game services once and restores the language and
 * sound settings from PlayerPrefs. It then loads the player data and hands it to GameLogic. Init
 * must run before any member that uses GameLife or PlayerData. Screen changes, per-frame updates,
 * GUI drawing and purchases are all passed on to GameLife.
 */
using System;
using Assets.Scripts.IxroNia;
using IxroNia;
using UnityEngine;

public static class QuadLife
{
    private static bool _inited = false;

    public static GameLife GameLife { get; private set; }
    public static GameLogic GameLogic { get; private set; }
    public static GameLanguages Language { get; private set; }
    public static PlayerData PlayerData { get; private set; }
    public static bool SoundEnabled { get; private set; }

    static QuadLife()
    {

    }
    
    public static void Init()
    {
        // Repeated calls return at once, and services that are already set are kept.
        if (_inited) { return; }

        if (GameLife == null)
        {
            GameLife = new GameLife();
            GameLife.Init(@"Textures/LoadingScreen");
        }

        if (GameLogic == null) { GameLogic = new GameLogic(); }
        // Language setup reads GameLife.PLatforms, so it has to come after GameLife is created.
        InitLanguage();
        InitSound();
        if (PlayerData == null) { PlayerData = new PlayerData(); }
        // Loads the save before GameLogic receives the instance.
        PlayerData.LoadData();
        GameLogic.SetPlayerData(PlayerData);
        _inited = true;
    }

    public static void ScreenInit(Action onBackPress)
    {
        GameLife.ScreenInit(onBackPress);
    }

    public static void GoToMenu()
    {
        GameLife.GoToScreen(Screens.Menu);
    }

    public static void GoToMap()
    {
        GameLife.GoToScreen(Screens.Map);
    }

    public static void GoToLevel()
    {
        GameLife.GoToScreen(Screens.Level);
    }

    #region Language

    private static void InitLanguage()
    {
        Language = GameLanguages.Russian;

        int indexLanguage = PlayerPrefs.GetInt(@"Lng", -1);
        // Only positive stored values are used; a missing key (-1) or a stored 0 falls back to the
        // device language.
        if (indexLanguage > 0)
        {
            Language = (GameLanguages) indexLanguage;
        }
        else
        {
            Language = GameLife.PLatforms.GetDeviceLanguage();
        }
    }

    public static void SetLanguage(GameLanguages language)
    {
        Language = language;
        PlayerPrefs.SetInt(@"Lng", (int)Language);
    }

    #endregion

    #region Sound

    private static void InitSound()
    {
        SoundEnabled = true;
        int indexSound = PlayerPrefs.GetInt(@"Snd", 1);
        // A missing key defaults to 1, so sound starts on; any stored value other than 1 means
        // off.
        SoundEnabled = (indexSound == 1);
        SetAudioSound();
    }

    public static void SetSound(bool enabled)
    {
        SoundEnabled = enabled;
        PlayerPrefs.SetInt(@"Snd", !SoundEnabled ? 0 : 1);
        SetAudioSound();
    }

    private static void SetAudioSound()
    {
        // Mutes or unmutes all audio globally through Unity's AudioListener.
        AudioListener.volume = !SoundEnabled ? 0.0f : 1.0f;
    }

    #endregion

    #region IAP

    public static void PurchaseBagOfStars(Action doFulfillment, Action<string> onError)
    {
        GameLife.PLatforms.Purchase(@"StarsBag", doFulfillment, onError);
    }
    #endregion

    public static bool IsTutorialActive()
    {
        // The tutorial is active only while the current level is area 1, level 1, compared by
        // value.
        return PlayerData.CurrentLevel.Equals(new QuadLevel(1, 1));
    }

    public static void StartLastLevel()
    {
        // Moves the current level to the furthest unlocked one before the level screen loads.
        PlayerData.SetMaxLevel();
        GoToLevel();
    }

    public static void OnScreenLoaded()
    {
        GameLife.OnScreenLoaded();
    }

    public static void Update()
    {
        GameLife.Update(Time.deltaTime);
    }

    public static void OnGUI()
    {
        GameLife.OnGUI();
    }
}
