/*
 * Places one LevelBlock per level of the player's current area, using a fixed table of positions,
 * and animates the block that reports itself as the current level. Start runs Init, then
 * InitLevels, then sets the panel position. Clicking a block starts play only when that block's
 * level equals PlayerData.MaxLevel. Update stops early while the panel is disabled and otherwise
 * advances only the current block's animation.
 */
using UnityEngine;

using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;

using Assets.Scripts.Objects.Map;



public class MapPanel : UIPanel
{
        public Texture2D ButtonsTexture;
        /// <summary>
        /// Passed to each LevelBlock together with LevelAnimTexture.
        /// </summary>
        public Texture2D MapTexture;
        public Texture2D LevelAnimTexture;
        public GUISkin Skin;

        UIClickable _startBtn;


        // map

        Map _map;
        /// <summary>
        /// The only block kept after InitLevels. If several blocks report themselves current, the
        /// last one wins, because each later match overwrites the earlier one.
        /// </summary>
        LevelBlock _currentLevelBlock;
        float _mapTopY;      // the least Y of map
        float _mapBottomY = 3000f;   // the greatest Y;

        float _moveForce;

        int _moveDir = 1;

        public MapPanel() : base(9000) { }

        void Start()
        {
                // InitLevels reads QuadLife.PlayerData.CurrentLevel, so player data has to be
                // loaded before Start runs.
                this.Init(7000);


                this.InitLevels();
                this.InitControls();

                this.Self.Position = new Vector2(0,
                                                 0);


                this.CenteredMapOnMaxLevel();
        }

        void InitMap()
        {
                this._map = new Map();
                this._map.InitMap(QuadLife.PlayerData.MaxLevel);
        }

        void InitLevels()
        {

                // The area comes from CurrentLevel, not MaxLevel, so the blocks shown follow
                // CurrentLevel even when MaxLevel is in another area.
                var selectedArea = QuadLife.PlayerData.CurrentLevel.Area;

                // create level blocks for area

                for (int i = 1; i <= QuadLevel.TotalLevelsInArea; i++)
                {
                        var level = new QuadLevel(selectedArea, i);
                        // GetLevelPosition has entries only for levels 1 to 9, so any higher
                        // number gets zero and is skipped just below.
                        var levelPos = this.GetLevelPosition(level);

                        // Zero marks a level with no table entry, so no block is created for it.
                        if(levelPos == Vector2.zero){
                                continue;
                        }

			// The block is given this panel and ClickLevel as its click callback.
			var levelBlock = new LevelBlock(this.MapTexture, this.LevelAnimTexture, this, 
                                                               level, levelPos, ClickLevel);

                        // If no block reports itself current, _currentLevelBlock stays null and
                        // Update has no ring to turn.
                        if (levelBlock.IsCurrentLevel)
                        {
                                this._currentLevelBlock = levelBlock;
                        }

                }
        }

        /// <summary>
        /// A lookup table for areas 1 to 7 and levels 1 to 9, returning panel coordinates, e.g.
        /// area 2 level 3 gives (588, 810).
        /// </summary>
        Vector2 GetLevelPosition(QuadLevel level)
        {
                if (level.Area == 1 && level.Number == 1)
                {
                        // In area 1, y falls steadily from 1217 at level 1 to 210 at level 9.
                        return new Vector2(200f, 1217f);
                }
                else if (level.Area == 1 && level.Number == 2)
                {
                        return new Vector2(326f, 1128f);
                }
                else if (level.Area == 1 && level.Number == 3)
                {
                        return new Vector2(485f, 1052f);
                }
                else if (level.Area == 1 && level.Number == 4)
                {
                        return new Vector2(578f, 932f);
                }
                else if (level.Area == 1 && level.Number == 5)
                {
                        return new Vector2(520f, 788f);
                }
                else if (level.Area == 1 && level.Number == 6)
                {
                        return new Vector2(390f, 683f);
                }
                else if (level.Area == 1 && level.Number == 7)
                {
                        return new Vector2(288f, 550f);
                }
                else if (level.Area == 1 && level.Number == 8)
                {
                        return new Vector2(334f, 389f);
                }
                else if (level.Area == 1 && level.Number == 9)
                {
                        return new Vector2(383f, 210f);
                }
                else if (level.Area == 2 && level.Number == 1)
                {
                        // In area 2, y also falls at each step, from 1178 down to 197.
                        return new Vector2(548f, 1178f);
                }
                else if (level.Area == 2 && level.Number == 2)
                {
                        return new Vector2(656f, 1008f);
                }
                else if (level.Area == 2 && level.Number == 3)
                {
                        return new Vector2(588f, 810f);
                }
                else if (level.Area == 2 && level.Number == 4)
                {
                        return new Vector2(400f, 717f);
                }
                else if (level.Area == 2 && level.Number == 5)
                {
                        return new Vector2(206f, 624f);
                }
                else if (level.Area == 2 && level.Number == 6)
                {
                        return new Vector2(126f, 452f);
                }
                else if (level.Area == 2 && level.Number == 7)
                {
                        return new Vector2(177f, 263f);
                }
                else if (level.Area == 2 && level.Number == 8)
                {
                        return new Vector2(380f, 242f);
                }
                else if (level.Area == 2 && level.Number == 9)
                {
                        return new Vector2(593f, 197f);
                }
                else if (level.Area == 3 && level.Number == 1)
                {
                        // In area 3 the order is reversed: y rises from 168 at level 1 to 1172 at
                        // level 9.
                        return new Vector2(144f, 168f);
                }
                else if (level.Area == 3 && level.Number == 2)
                {
                        return new Vector2(380f, 180f);
                }
                else if (level.Area == 3 && level.Number == 3)
                {
                        return new Vector2(580f, 240f);
                }
                else if (level.Area == 3 && level.Number == 4)
                {
                        return new Vector2(644f, 420f);
                }
                else if (level.Area == 3 && level.Number == 5)
                {
                        return new Vector2(500f, 540f);
                }
                else if (level.Area == 3 && level.Number == 6)
                {
                        return new Vector2(290f, 600f);
                }
                else if (level.Area == 3 && level.Number == 7)
                {
                        return new Vector2(270f, 794f);
                }
                else if (level.Area == 3 && level.Number == 8)
                {
                        return new Vector2(360f, 980f);
                }
                else if (level.Area == 3 && level.Number == 9)
                {
                        return new Vector2(460f, 1172f);
                }
                else if (level.Area == 4 && level.Number == 1)
                {
                        // In area 4, y likewise rises, from 197 up to 1103.
                        return new Vector2(620f, 197f);
                }
                else if (level.Area == 4 && level.Number == 2)
                {
                        return new Vector2(671f, 351f);
                }
                else if (level.Area == 4 && level.Number == 3)
                {
                        return new Vector2(683f, 516f);
                }
                else if (level.Area == 4 && level.Number == 4)
                {
                        return new Vector2(681f, 666f);
                }
                else if (level.Area == 4 && level.Number == 5)
                {
                        return new Vector2(668f, 824f);
                }
                else if (level.Area == 4 && level.Number == 6)
                {
                        return new Vector2(570f, 942f);
                }
                else if (level.Area == 4 && level.Number == 7)
                {
                        return new Vector2(438f, 1022f);
                }
                else if (level.Area == 4 && level.Number == 8)
                {
                        return new Vector2(296f, 1101f);
                }
                else if (level.Area == 4 && level.Number == 9)
                {
                        return new Vector2(137f, 1103f);
                }
                else if (level.Area == 5 && level.Number == 1)
                {
                        // In area 5, y falls again, from 1071 to 197.
                        return new Vector2(648f, 1071f);
                }
                else if (level.Area == 5 && level.Number == 2)
                {
                        return new Vector2(462f, 1050f);
                }
                else if (level.Area == 5 && level.Number == 3)
                {
                        return new Vector2(270f, 1013f);
                }
                else if (level.Area == 5 && level.Number == 4)
                {
                        return new Vector2(147f, 881f);
                }
                else if (level.Area == 5 && level.Number == 5)
                {
                        return new Vector2(104f, 720f);
                }
                else if (level.Area == 5 && level.Number == 6)
                {
                        return new Vector2(180f, 564f);
                }
                else if (level.Area == 5 && level.Number == 7)
                {
                        return new Vector2(321f, 441f);
                }
                else if (level.Area == 5 && level.Number == 8)
                {
                        return new Vector2(479f, 353f);
                }
                else if (level.Area == 5 && level.Number == 9)
                {
                        return new Vector2(560f, 197f);
                }
                else if (level.Area == 6 && level.Number == 1)
                {
                        // In area 6, y falls to 213 at level 6 and then climbs back to 674 at
                        // level 9.
                        return new Vector2(578f, 1103f);
                }
                else if (level.Area == 6 && level.Number == 2)
                {
                        return new Vector2(351f, 969f);
                }
                else if (level.Area == 6 && level.Number == 3)
                {
                        return new Vector2(143f, 821f);
                }
                else if (level.Area == 6 && level.Number == 4)
                {
                        return new Vector2(110f, 564f);
                }
                else if (level.Area == 6 && level.Number == 5)
                {
                        return new Vector2(146f, 332f);
                }
                else if (level.Area == 6 && level.Number == 6)
                {
                        return new Vector2(350f, 213f);
                }
                else if (level.Area == 6 && level.Number == 7)
                {
                        return new Vector2(560f, 282f);
                }
                else if (level.Area == 6 && level.Number == 8)
                {
                        return new Vector2(650f, 495f);
                }
                else if (level.Area == 6 && level.Number == 9)
                {
                        return new Vector2(536f, 674f);
                }
                else if (level.Area == 7 && level.Number == 1)
                {
                        // In area 7, y falls from 1131 to 216.
                        return new Vector2(176f, 1131f);
                }
                else if (level.Area == 7 && level.Number == 2)
                {
                        return new Vector2(345f, 1106f);
                }
                else if (level.Area == 7 && level.Number == 3)
                {
                        return new Vector2(519f, 1073f);
                }
                else if (level.Area == 7 && level.Number == 4)
                {
                        return new Vector2(630f, 950f);
                }
                else if (level.Area == 7 && level.Number == 5)
                {
                        return new Vector2(684f, 803f);
                }
                else if (level.Area == 7 && level.Number == 6)
                {
                        return new Vector2(681f, 636f);
                }
                else if (level.Area == 7 && level.Number == 7)
                {
                        return new Vector2(587f, 501f);
                }
                else if (level.Area == 7 && level.Number == 8)
                {
                        return new Vector2(488f, 371f);
                }
                else if (level.Area == 7 && level.Number == 9)
                {
                        return new Vector2(462f, 216f);
                }
                // Any other area and number pair ends here. Because callers treat zero as "no
                // position", no level can be placed at the origin.
                return Vector2.zero;

        }

        void InitControls()
        {
        

        }

        /// <summary>
        /// Both area and number must match MaxLevel, e.g. with MaxLevel at area 2 level 4, clicking
        /// area 2 level 3 does nothing. StartLastLevel is not passed the clicked level.
        /// </summary>
        void ClickLevel(QuadLevel level)
        {
                var maxLevel = QuadLife.PlayerData.MaxLevel;
                if (level.Area == maxLevel.Area && level.Number == maxLevel.Number)
                {

                        QuadLife.StartLastLevel();
                }
        }

        public void InitEvents()
        {
               
                
        }

        void CenteredMapOnMaxLevel()
        {
                

        }

        void CheckMapRange()
        {
            
        }

        public override void Update()
        {
                base.Update();

                // base.Update still runs while the panel is disabled, and only the block animation
                // is skipped.
                if (!this.Self.Enabled)
                {
                        return;
                }

                if (this._currentLevelBlock != null)
                {
                        // The block's animation advances by this frame's elapsed time.
                        this._currentLevelBlock.UpdateAnim(Time.deltaTime);
                }
        }
}
