/*
 * Shows the end-of-level panel with a casino: a 4 by 4 grid of face-down slots, some holding star
 * prizes, from which the player turns over one. Start builds the title, the hidden exit and
 * next-level buttons and the casino title. InitCasinoSlots is called separately after Start: it
 * scatters prizes with AddRandomSlot and creates a CasinoSlot per cell, and each slot adds its own
 * controls to this panel. A click runs from CasinoSlot.OnClick to ClickOnSlot, which disables
 * every slot, credits and saves any stars, plays a sound through LevelController, plays the
 * unblock animation over the slot and only then reveals the two buttons that leave the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxroNia;

using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;
using IxroNia.Animations;

public class LevelWinPanel : UIPanel
{   
        /// <summary>
        /// Receives the casino sounds and the menu and next-level requests, so it has to be
        /// assigned before any slot or button is clicked.
        /// </summary>
        public LevelController LevelController;
        /// <summary>
        /// Both buttons cut 100-square cells from this sheet, with the normal face in the row at y
        /// 0 and the hover face in the row at y 100.
        /// </summary>
        public Texture2D ButtonsTexture;
        public Texture2D PanelsTexture;
        /// <summary>
        /// Holds the casino title and, through CasinoSlot, every slot face and highlight frame.
        /// </summary>
        public Texture2D CasinoTexture;
        public Texture2D CasinoAnimTexture;

        private UIRenderable _title;
        private UIClickable _exitBtn;
        private UIClickable _nextLevelBtn;

        private UIRenderable _casinoTitle;
        /// <summary>
        /// Filled by InitCasinoSlots with x as the outer loop, so a slot's index is x * 4 + y, the
        /// same number used as its key in the prize dictionary.
        /// </summary>
        private List<CasinoSlot> _slots;
        /// <summary>
        /// Created stopped and hidden; ClickOnSlot moves it onto the picked slot and plays it.
        /// </summary>
        private UIAnimated _casinoUnblockAnim;


        public LevelWinPanel() : base(9000) 
        {
        }

        void Start()
        {
                this.Init(1000);
                this.SetVisible(false);

                // Centres the panel on the working screen by halving the spare space on each axis,
                // e.g. a 600-wide panel on a 768-wide screen lands at x 84.
                this.Self.Position = new Vector2(
                                (DisplayHelper.WorkingScreenSize.x - this.Self.Size.x) / 2,
                                (DisplayHelper.WorkingScreenSize.y - this.Self.Size.y) / 2
                                 
                        );

                // 0.4 is the same value the scale animations in InitControls start from when
                // showing and end at when hiding.
                this.Self.Scale = 0.4f;


                this.InitControls();
        }

        void InitControls()
        {
                // Scale and alpha each get a mirrored pair of ease animations (0.4 and 1.0 for
                // scale, 0.2 and 1.0 for alpha, 0.5 for both) and differ in the trailing flag,
                // true for scale and false for alpha.
                this.EnableShowScaleAnimation(new EaseAnimations(EaseAnimationTypes.EaseOutBack,
                                                          0.4f, 1.0f, 0.5f),new EaseAnimations(EaseAnimationTypes.EaseOutBack,
                                                          1.0f , 0.4f, 0.5f), true);

                this.EnableShowAlphaAnimation(new EaseAnimations(EaseAnimationTypes.EaseOut,
                                                          0.2f, 1.0f, 0.5f),new EaseAnimations(EaseAnimationTypes.EaseOut,
                                                          1.0f , 0.2f, 0.5f), false);

                // Inits Labels

                this._title = new UIRenderable();
                // Russian takes the left 564-wide cell of the row at y 90, and every other
                // language takes the cell beside it at x 564.
                this._title.SetTexture(this.PanelsTexture, new Rect(QuadLife.Language == GameLanguages.Russian ? 0 : 564,
                                                                        90,
                                                                        564,
                                                                        90
                                             ));
                // Centred horizontally inside the panel from the title's own size, 80 below the
                // panel's top.
                this._title.Position = new Vector2(
                        (this.Self.Size.x - this._title.Size.x) / 2,
                        80f
                );
                this.AddControl(this._title);


                // The exit button uses the column at x 200, and its hover face is the cell
                // directly below it at y 100.
                this._exitBtn = new UIClickable(this.ButtonsTexture, new Rect(
                                                                        200,
                                                                        0,
                                                                        100,
                                                                        100
                                                                ), ToMenu);

                this._exitBtn.SetHoverRect(new Rect(200,
                                                                        100,
                                                                        100,
                                                                        100
                                                                ));

                this._exitBtn.Position = new Vector2(104, 788);


                AddControl(this._exitBtn);


                this._nextLevelBtn = new UIClickable(this.ButtonsTexture, new Rect(
                                                                        400,
                                                                        0,
                                                                        100,
                                                                        100
                                                                ), ToNextLevel);

                this._nextLevelBtn.SetHoverRect(new Rect(400,
                                                                        100,
                                                                        100,
                                                                        100
                                                                ));

                // Both buttons share y 788 and stand 370 apart, the exit at x 104 and next level
                // at x 474.
                this._nextLevelBtn.Position = new Vector2(474, 788);


                AddControl(this._nextLevelBtn);


                // Both buttons stay hidden and disabled until ClickOnSlot calls ShowControls, so
                // neither can be pressed before a slot is picked.
                this.HideControls();


                this._casinoTitle = new UIRenderable();
                // The language picks the row, y 0 for Russian and y 38 for any other, from the
                // same 176 by 44 column.
                this._casinoTitle.SetTexture(this.CasinoTexture, new Rect(0,
                                                                        QuadLife.Language == GameLanguages.Russian ? 0 : 38,
                                                                        176,
                                                                        44
                                             ));
                // Centred like the main title but placed at y 160, below it.
                this._casinoTitle.Position = new Vector2(
                        (this.Self.Size.x - this._casinoTitle.Size.x) / 2,
                        160f
                );
                this.AddControl(this._casinoTitle);
        }

        /// <summary>
        /// Clears Enabled and Visible on both buttons; ShowControls sets the same flags back to
        /// true.
        /// </summary>
        void HideControls()
        {
                this._exitBtn.Enabled = false;
                this._exitBtn.Visible = false;

                this._nextLevelBtn.Enabled = false;
                this._nextLevelBtn.Visible = false;
        }

        void ShowControls()
        {
                this._exitBtn.Enabled = true;
                this._exitBtn.Visible = true;

                this._nextLevelBtn.Enabled = true;
                this._nextLevelBtn.Visible = true;
        }

        /// <summary>
        /// Every layout gets eight 5-star slots and one 15-star slot. Area 1 level 1 then adds
        /// seven more 15-star slots, filling all 16 cells. Any other area or level adds four more
        /// 5-star slots instead, which gives 13 prize cells and 3 empty ones.
        /// </summary>
        public void InitCasinoSlots(int area, int level)
        {
                int totalPositions = 16;
                // Maps a cell index from 0 to 15 to its star count, and any cell left out pays 0.
                Dictionary<int, int> slotPrizes = new Dictionary<int, int>();

                for (var i = 0; i < 8; i++)
                {
                        this.AddRandomSlot(5, slotPrizes, totalPositions);
                }

                this.AddRandomSlot(15, slotPrizes, totalPositions);

                if (area == 1)
                {
                        if (level == 1)
                        {
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                                this.AddRandomSlot(15, slotPrizes, totalPositions);
                        } else
                        {
                                for (var i = 0; i < 4; i++)
                                {
                                        this.AddRandomSlot(5, slotPrizes, totalPositions);
                                }
                        }
                }else
                {
                        for (var i = 0; i < 4; i++)
                        {
                                this.AddRandomSlot(5, slotPrizes, totalPositions);
                        }
                }


                // Key k becomes column k / 4 and row k % 4. For example, key 6 gives x 1 and y 2,
                // which CasinoSlot places at (105 + 120, 239 + 240) = (225, 479).
                this._slots = new List<CasinoSlot>();
                for(var x = 0; x < 4; x++)
                {
                        for(var y = 0; y < 4; y++)
                        {
                                // A cell with no entry in slotPrizes gets prize 0 and therefore
                                // the empty face.
                                var prize = 0;
                                if(slotPrizes.ContainsKey(this._slots.Count)){
                                        prize = slotPrizes[this._slots.Count];
                                }
                                CasinoSlot slot = new CasinoSlot(prize, this.CasinoTexture, x, y, this, this.ClickOnSlot);

                                this._slots.Add(slot);
                        }
                }

                this._casinoUnblockAnim = new UIAnimated(this.CasinoAnimTexture, new Vector2(200, 
                                                                        200), 
                                                         1 / 28.0f, false, true, 7);
                // Stopped and hidden at once, so it stays invisible until a slot is picked.
                this._casinoUnblockAnim.Stop();
                this._casinoUnblockAnim.Visible = false;
                this.AddControl(this._casinoUnblockAnim);
        }

        /// <summary>
        /// Draws up to 20 random cells. Random.Range with int bounds excludes the upper one, so
        /// cells 0 to 15 can come up. A drawn cell that is already taken just uses up one attempt.
        /// </summary>
        void AddRandomSlot(int prize, Dictionary<int, int> slots, int totalPositions)
        {
                bool added = false;
                int numAttempts = 20;

                while(!added && numAttempts > 0){

                        numAttempts -= 1;

                        int slot = UnityEngine.Random.Range(0, totalPositions);
                        if (!slots.ContainsKey(slot))
                        {
                                slots.Add(slot, prize);
                                added = true;
                        }
                }

                if (!added)
                {
                        // If all 20 draws hit taken cells, the prize goes to the lowest free
                        // index, e.g. cell 3 when 0 to 2 are filled. If all 16 are full, the prize
                        // is dropped without notice, which the layouts above never reach since
                        // they use at most 16.
                        for (var i = 0; i < totalPositions; i++)
                        {
                                if (!slots.ContainsKey(i))
                                {
                                        slots.Add(i, prize);
                                        added = true;
                                        break;
                                }
                        }
                }
        }

        /// <summary>
        /// Runs as the callback of the picked CasinoSlot, after that slot has already switched to
        /// its prize face.
        /// </summary>
        void ClickOnSlot(CasinoSlot slot)
        {
                // Every slot is disabled before the result is handled, so no second pick can be
                // made whether this one won or not.
                foreach (var eachSlot in this._slots)
                {
                        eachSlot.ShowAndDisable();
                }

                if (slot.StarsPrize > 0)
                {
                        // The stars are added before SaveFullData runs, so the saved data already
                        // includes the prize.
                        QuadLife.PlayerData.CollectedStars(slot.StarsPrize);
                        QuadLife.PlayerData.SaveFullData();

                        this.LevelController.SoundWinCasino();
                }else
                {
                        this.LevelController.SoundLoseCasino();
                }

                // The 200-square animation is moved 50 up and left of the 100-square slot so their
                // centres meet. A slot at (225, 479) centres at (275, 529), and the animation
                // placed at (175, 429) centres there as well.
                this._casinoUnblockAnim.Position = slot.Position - new Vector2(50, 50);
                this._casinoUnblockAnim.Visible = true;
                this._casinoUnblockAnim.Play();

                // The exit and next-level buttons become usable only at this point.
                this.ShowControls();
        }

        void ToMenu()
        {
                this.LevelController.ToMenu();
        }

        void ToNextLevel()
        {
                this.LevelController.StartNextLevel();
        }

        public override void Update()
        {
                base.Update();
        }
}


/// <summary>
/// One cell of the casino grid, made of a clickable button that starts face down and a hidden
/// 120-square highlight frame. The constructor adds both controls directly to the owning panel.
/// </summary>
public class CasinoSlot
{
        public int StarsPrize { get; private set; }
        public Vector2 Position { get; private set; }

        UIClickable _button;
        UIRenderable _currWrapper;

        Action<CasinoSlot> _onWinFn;

        /// <summary>
        /// The face the button shows before it is clicked.
        /// </summary>
        private Rect _backSide = new Rect(
                                333,
                                90,
                                100,
                                100
                        );

        /// <summary>
        /// The prize faces share the row at y 90, 110 apart, for 0, 5 and 15 stars.
        /// </summary>
        private Rect _prizeSide0 = new Rect(
                                0,
                                90,
                                100,
                                100
                        );

        private Rect _prizeSide5 = new Rect(
                                110,
                                90,
                                100,
                                100
                        );

        private Rect _prizeSide15 = new Rect(
                                220,
                                90,
                                100,
                                100
                        );

        /// <summary>
        /// Both highlight frames are 120 square in the row at y 200. The constructor uses _selWin
        /// for any prize above 0 and _selCurr otherwise.
        /// </summary>
        private Rect _selCurr = new Rect(
                                0,
                                200,
                                120,
                                120
                        );

        private Rect _selWin = new Rect(
                                130,
                                200,
                                120,
                                120
                        );

        private Rect _selfSide;
        private Rect _currSel;

        /// <summary>
        /// Cells are 100 square with a 20 gap, so each step is 120, e.g. x 2 and y 3 land at (105 +
        /// 240, 239 + 360) = (345, 599).
        /// </summary>
        public CasinoSlot(int prize, Texture2D texture, int x, int y, 
                          LevelWinPanel panel, Action<CasinoSlot> onWinFn)
        {
                this.StarsPrize = prize;

                this._onWinFn = onWinFn;

                float size = 100;
                float gap = 20;

                Vector2 slotPos = new Vector2(105, 239);

                slotPos.x += x * size + x * gap;
                slotPos.y += y * size + y * gap;

                this.Position = slotPos;

                this._button = new UIClickable(texture, this._backSide, OnClick);
                this._button.Position = this.Position;

                panel.AddControl(this._button);

                // config slot data

                this._selfSide = this._prizeSide0;

                // Any prize other than 0, 5 or 15 keeps the 0-star face assigned just above.
                switch (this.StarsPrize)
                {
                        case 0:
                                this._selfSide = this._prizeSide0;
                                break;

                        case 5:
                                this._selfSide = this._prizeSide5;
                                break;

                        case 15:
                                this._selfSide = this._prizeSide15;
                                break;
                }

                this._currSel = this._selCurr;

                if(this.StarsPrize > 0)
                {
                        this._currSel = this._selWin;
                }
                

                // The frame sits 10 up and left of the slot, so the 120-square frame overlaps the
                // 100-square slot by 10 on every side. It is added hidden.
                this._currWrapper = new UIRenderable();
                this._currWrapper.SetTexture(texture, this._currSel);
                this._currWrapper.Position = slotPos - new Vector2(10, 10);

                panel.AddControl(this._currWrapper);
                this._currWrapper.Visible = false;
        }

        /// <summary>
        /// The face is switched before the callback runs, so the panel's handling sees the slot
        /// already showing its prize.
        /// </summary>
        void OnClick()
        {
                this._button.SetTextureRect(this._selfSide);

                this._onWinFn(this);
        }

        /// <summary>
        /// Only clears Enabled on the button; the panel calls this on every slot after any pick.
        /// </summary>
        public void ShowAndDisable()
        {
                
                this._button.Enabled = false;
        }
        
}
