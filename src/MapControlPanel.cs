/*
 * Draws the fixed layer of the map screen: a background chosen by the current area, a skills
 * button at the top right that depends on the language, and an exit button at the top left. Exit
 * goes straight to the menu. Skills runs the callback handed to InitEvents and does nothing while
 * none is set.
 */
using System;
using UnityEngine;
using IxroNia;

using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;


public class MapControlPanel:UIPanel{


        public Texture2D ButtonsTexture;
        public Texture2D ButtonsTexture2;
        public GUISkin Skin;

        UIRenderable _areaBack;

        UIClickable _skillsBtn;
        UIClickable _exitBtn;


        Action _showSkillPanelFn;


        public MapControlPanel():base(9000){
        }

        void Start(){
                this.Init(8000);

                this.InitControls();

                this.Self.Position = new Vector2(0, 0);
        }

        void InitControls(){

                this._areaBack = new UIRenderable();
                // The texture is loaded by a path built from the area number, e.g. area 3 gives
                // "Textures/mapArea_3", and drawn as a 768 by 1368 rect.
                this._areaBack.SetTexture(string.Format("Textures/mapArea_{0}",
                                                        QuadLife.PlayerData.CurrentLevel.Area), new Rect(0,
                                                0,
                                                768,
                                                1368
                                                                 
                        ));

                this.AddControl(this._areaBack);


                // Russian uses the 215 by 80 cell at x 785, and other languages use the one at x
                // 1008.
                var langRect = QuadLife.Language != GameLanguages.Russian ? new Rect(
                        1008,
                        0,
                        215,
                        80
                ) : new Rect(
                        785,
                        0,
                        215,
                        80
                );

                var langHoverRect = langRect;
                // The hover face is the same cell moved 90 lower.
                langHoverRect.y += 90f;

                this._skillsBtn = new UIClickable(this.ButtonsTexture, langRect, this.ShowSkillPanel);

                this._skillsBtn.Position = new Vector2(520, 35);

                this._skillsBtn.SetHoverRect(langHoverRect);

                this.AddControl(this._skillsBtn);


                this._exitBtn = new UIClickable(this.ButtonsTexture2, new Rect(
                                                                        200,
                                                                        0,
                                                                        100,
                                                                        100
                                                                ), ToMenu);

                // The exit button's hover face is the cell 100 below its normal face.
                this._exitBtn.SetHoverRect(new Rect(200,
                                                                        100,
                                                                        100,
                                                                        100
                                                                ));

                this._exitBtn.Position = new Vector2(20,
                                                     20);

                this.AddControl(this._exitBtn);
        }

        public void InitEvents(Action showSkillPanelFn){
                this._showSkillPanelFn = showSkillPanelFn;
        }


        void ToMenu(){

                QuadLife.GoToMenu();
        }


        void ShowSkillPanel(){
                if (this._showSkillPanelFn != null)
                {
                        this._showSkillPanelFn();
                }
        }
}
