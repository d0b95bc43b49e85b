using System;
using IxroNia.Helpers;
using UnityEngine;

namespace Assets.Scripts.IxroNia
{
    /// <summary>
    /// Screen life: loads a screen's scene, shows the loading texture until that screen reports it
    /// is loaded, and hands the device's back key to the current screen.
    /// </summary>
    public class GameLife
    {
        private Texture2D _loadingTexture;
        private bool _loading;
        private Action _onBackPress;

        public Platforms PLatforms { get; private set; }

        /// <summary>
        /// How far the working screen is scaled to fit the real one.
        /// </summary>
        public float ScreenScale
        {
            get
            {
                return Math.Min(Screen.width / DisplayHelper.WorkingScreenSize.x, Screen.height / DisplayHelper.WorkingScreenSize.y);
            }
        }

        public void Init(string loadingTexturePath)
        {
            _loadingTexture = ImageHelper.LoadTexture(loadingTexturePath);
            PLatforms = new Platforms();
            _loading = true;
        }

        public void ScreenInit(Action onBackPress)
        {
            _onBackPress = onBackPress;
        }

        public void GoToScreen(Screens screen)
        {
            _loading = true;
            Application.LoadLevel(screen.ToString());
        }

        public void OnScreenLoaded()
        {
            _loading = false;
        }

        public void Update(float deltaTime)
        {
            if (!_loading && _onBackPress != null && Input.GetKeyDown(KeyCode.Escape))
            {
                _onBackPress();
            }
        }

        public void OnGUI()
        {
            if (!_loading || _loadingTexture == null)
            {
                return;
            }

            GUI.depth = 0;
            GUI.color = Color.white;
            GUI.DrawTextureWithTexCoords(new Rect(0f, 0f, Screen.width, Screen.height), _loadingTexture, new Rect(0f, 0f, 1f, 1f), true);
        }

        /// <summary>
        /// Progress is saved when the game goes to the background, where it may be closed.
        /// </summary>
        public void OnApplicationPause(bool pausing)
        {
            if (pausing)
            {
                QuadLife.PlayerData.SaveFullData();
            }
        }
    }
}
