/*
 * Builds the main menu: a start button whose picture depends on the language and whose scale
 * follows a bouncing ease animation every frame, plus an options button near the bottom and a sign
 * image at the bottom edge. Start runs Init and then InitControls. Update, LanguageChanged and
 * CheckPlayButton all use the start button, and Update also uses the animation, both created by
 * InitControls. Start sends the game to the map and plays a sound through Controller, and options
 * runs whatever callback InitEvents stored, if any.
 */
using System;

using UnityEngine;
using IxroNia;

using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;


public class MainMenuPanel:UIPanel{

        public GameController Controller;
        public Texture2D ButtonsTexture;
        public Texture2D ButtonsTexture2;
        public Texture2D SignTexture;
        public GUISkin Skin;

        EaseAnimations _animation;

        UIClickable _startBtn;
        UIClickable _optionsBtn;

        Action _onShowOptionsFn;
        UIRenderable _signText;

        public MainMenuPanel():base(9000){
        }

        void Start(){
                this.Init(8000);

                this.InitControls();

                this.Self.Position = new Vector2(0, 
                                0
                                 
                        );

        }

        void InitControls(){

                // Russian uses the 300-wide column at x 0 of ButtonsTexture, and other languages
                // use the column at x 300. Normal faces sit at y 0 and hover faces at y 90.
                float langPoint = QuadLife.Language == GameLanguages.Russian ? 0 : 300;

                this._startBtn = new UIClickable(this.ButtonsTexture, new Rect(
                                                                        langPoint,
                                                                        0,
                                                                        300,
                                                                        90
                                                                ), this.GoToMap);

                // Centred from the button's own size, e.g. a 300 by 90 button on a 768 by 1024
                // screen goes to (234, 467).
                this._startBtn.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - this._startBtn.Size.x) / 2, 
                                                      (DisplayHelper.WorkingScreenSize.y - this._startBtn.Size.y) / 2);

                this._startBtn.SetHoverRect(new Rect(langPoint,
                                                                        90,
                                                                        300,
                                                                        90
                                                                ));

                this.AddControl(this._startBtn);
                // Sets the start button's Enabled and Visible to true, so it is shown and
                // clickable from the start.
                this.CheckPlayButton();

                // anim

                this._animation = new EaseAnimations(EaseAnimationTypes.EaseOutBounce, 
                                                     1f, 2.5f, 1.0f);
                // The animation is started once here, and Update then copies its value into the
                // start button's scale every frame.
                this._animation.Start();

                this._optionsBtn = new UIClickable(this.ButtonsTexture2, new Rect(
                                                                        300,
                                                                        0,
                                                                        100,
                                                                        100
                                                                ), ShowOptions);

                // Centred horizontally and raised 50 above the bottom edge of the working screen.
                this._optionsBtn.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - this._optionsBtn.Size.x) / 2, 
                                                      DisplayHelper.WorkingScreenSize.y - this._optionsBtn.Size.y - 50);

                this._optionsBtn.SetHoverRect(new Rect(300,
                                                                        100,
                                                                        100,
                                                                        100
                                                                ));

                this.AddControl(this._optionsBtn);


                this._signText = new UIRenderable();
                // An all-zero rect takes the whole texture, and the sign's position lands at the
                // bottom centre of the screen.
                this._signText.SetTexture(this.SignTexture, new Rect(0, 
                                                0,
                                                0,
                                                0
                                                                 
                        ));

                this._signText.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - this._signText.Size.x) / 2, 
                                                      DisplayHelper.WorkingScreenSize.y - this._signText.Size.y);
                this.AddControl(this._signText);


        }

        public void CheckPlayButton(){           

                this._startBtn.Enabled = true;
                this._startBtn.Visible = true;
        }

        /// <summary>
        /// Picks the same columns as InitControls for the current language. Only the start button
        /// depends on language here, and it has to exist already.
        /// </summary>
        public void LanguageChanged(){
                float langPoint = QuadLife.Language == GameLanguages.Russian ? 0 : 300;

                this._startBtn.SetTextureRect(new Rect(langPoint,
                                                                        0,
                                                                        300,
                                                                        90
                                                                ));

                this._startBtn.SetHoverRect(new Rect(langPoint,
                                                                        90,
                                                                        300,
                                                                        90
                                                                ));
        }

        /// <summary>
        /// ShowOptions does nothing until this has stored a callback.
        /// </summary>
        public void InitEvents(Action onShowOptions){
                this._onShowOptionsFn = onShowOptions;
        }

        void GoToMap(){

                QuadLife.GoToMap();
                this.Controller.SoundPLayStart();

        }

        void ShowOptions(){

                if(this._onShowOptionsFn != null){
                        this._onShowOptionsFn();
                }
        }

        /// <summary>
        /// The animation value is written into the start button's scale every frame, overriding any
        /// scale set on it elsewhere.
        /// </summary>
        public override void Update(){

                base.Update();

                this._animation.Update(Time.deltaTime);

                this._startBtn.Scale = this._animation.Value;

                
        }

}
