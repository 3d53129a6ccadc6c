/*
 * Gives names to the numeric Rewired ids: six map categories numbered 1 to 6, and the actions
 * grouped by the part of the game that uses them. Each action id from 0 through 51 is used exactly
 * once. The five higher ids are placed in the groups by meaning rather than by number.
 */
namespace Sellaro.DeadliestCatch.Systems.Input
{
    /// <summary>
    /// Rewired ids of the input map categories and actions. Most action ids run in order; CraneUse
    /// (44), ControlsPanel (69), Map (73), CloseMap (93) and TrackingRecover (101) are out of that
    /// order. GameInput, ControlMapper and the key prompts name these actions by their constants.
    /// </summary>
    public static class InputConstants
    {
        /// <summary>
        /// ActionCategory copies FishingPlayer, Winch and ModellingTable from here, so changing one
        /// of those numbers changes both.
        /// </summary>
        public static class Category
        {
            /// <summary>
            /// Category ids start at 1 here, while action ids start at 0.
            /// </summary>
            public const int Always = 1;
            public const int FishingPlayer = 2;
            public const int Winch = 3;
            public const int ModellingTable = 4;
            public const int Crane = 5;
            public const int Ship = 6;
        }

        /// <summary>
        /// Each value must be the id of the same action in the Rewired input data. If a number is
        /// changed, the constant names a different action.
        /// </summary>
        public static class Action
        {
            #region Player
            public const int Click = 0;
            public const int AlternativeClick = 1;
            public const int MoveHorizontal = 2;
            public const int MoveVertical = 3;
            public const int LookVertical = 4;
            public const int LookHorizontal = 5;
            public const int Throw = 6;
            public const int Drop = 7;
            public const int Flashlight = 8;
            public const int Jump = 9;
            /// <summary>
            /// Map belongs to the player group by meaning, though its id 73 is far outside the 0 to
            /// 12 run around it.
            /// </summary>
            public const int Map = 73;
            public const int OpenGuidebook = 10;
            public const int ChangeSpeed = 11;
            public const int EscapeKey = 12;
            #endregion

            #region Crane
            public const int CraneHorizontal = 13;
            public const int CraneVertical = 14;
            public const int CraneMoveUp = 15;
            public const int CraneMoveDown = 16;
            /// <summary>
            /// 44 is the id skipped in the crab sorting group below, between GoodCrab (43) and
            /// BadCrab (45).
            /// </summary>
            public const int CraneUse = 44;
            public const int CraneSwitchCam = 17;
            public const int CraneExit = 18;
            #endregion

            #region Ship
            public const int ShipHorizontal = 19;
            public const int ShipSpeedDown = 20;
            public const int ShipSpeedUp = 21;
            public const int ShipSwitchCam = 22;
            public const int ShipFastTravelMap = 23;
            public const int ShipExit = 24;
            public const int ShipRotateCamera = 25;
            #endregion

            #region Game
            public const int SkipTutorial = 26;
            /// <summary>
            /// ControlsPanel's 69 lies outside the 26 to 32 run of the rest of this group.
            /// </summary>
            public const int ControlsPanel = 69;
            public const int Pause = 27;
            public const int LargeMap = 28;
            public const int RestTime = 29;
            public const int HideUI = 30;
            public const int ReportBug = 31;
            public const int ManageCrew = 32;
            #endregion

            #region UI
            public const int UICancel = 33;
            public const int UICloseGuidebook = 34;
            public const int UICloseManageCrew = 35;
            public const int CloseManual = 36;
            /// <summary>
            /// CloseMap is 93, well above the 33 to 36 run of the other UI actions.
            /// </summary>
            public const int CloseMap = 93;
            #endregion

            #region Crab Sorting
            public const int ExitCrabSorting = 37;
            public const int TakeCrab = 38;
            public const int FlipCrab = 39;
            public const int GrabCrab = 40;
            public const int RotateCrab = 41;
            public const int ZoomCrab = 42;
            public const int GoodCrab = 43;
            public const int BadCrab = 45;
            public const int CrabSizeReference = 46;
            public const int UndoCrabSorting = 47;
            public const int SortingCrabFlashlight = 48;
            #endregion

            #region Grappling Hook
            public const int TrackingThrow = 49;
            public const int TrackingCancelThrow = 50;
            public const int TrackingExit = 51;
            /// <summary>
            /// TrackingRecover is 101, the highest action id here; the rest of this group uses 49
            /// to 51.
            /// </summary>
            public const int TrackingRecover = 101;
            #endregion
        }
    }
}
