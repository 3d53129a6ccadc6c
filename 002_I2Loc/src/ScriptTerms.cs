/*
 * Maps localization term keys to compile-time string constants, one nested static class per
 * category, so a call site can name a term through the compiler instead of typing the string.
 * Every value inside a nested class is the class name, a slash, and then in nearly every case the
 * constant's own identifier. The exceptions are three keypad keys and a few SKILLS identifiers cut
 * to 64 characters. The six constants at the top have no category part. Nothing here has state or
 * methods, so the only ordering rule is that a changed value reaches callers only when their code
 * is rebuilt.
 */
using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// Static holder that contains only const strings and nested static classes, so there is no
    /// instance, no initialization order and no mutable state. A term is reached by its path, e.g.
    /// ScriptTerms.HARBOUR.SHOP_HEADER yields "HARBOUR/SHOP_HEADER". Because the members are const,
    /// the compiler copies each value into every call site. An assembly compiled against an earlier
    /// value keeps the earlier string until it is rebuilt. Renaming a constant breaks callers at
    /// compile time, while editing a value silently points every caller at a different term.
    /// </summary>
    public static class ScriptTerms
    {
        /// <summary>
        /// This key and the four after it have values equal to their identifiers with no slash, so
        /// unlike the nested classes below they carry no category part. Code that splits a key at
        /// the first "/" to find its category gets none for these five or for Settings. That
        /// matters to anything that groups or filters terms by category.
        /// </summary>
        public const string MonsterratRegular = "MonsterratRegular";
        public const string MonsterratSemiBold = "MonsterratSemiBold";
        public const string YantramanaBold = "YantramanaBold";
        public const string YantramanaBlack = "YantramanaBlack";
        public const string GunnyRewritten = "GunnyRewritten";
        /// <summary>
        /// String constant whose value is "Settings". It can sit beside the nested class SETTINGS
        /// further down only because C# identifiers are case-sensitive. ScriptTerms.Settings is
        /// this plain string, while ScriptTerms.SETTINGS.SETTINGS_HEADER_LABEL reaches a key in the
        /// category class whose value is "SETTINGS/SETTINGS_HEADER_LABEL". Giving both the same
        /// case would declare two members with one name in the same type, which does not compile.
        /// </summary>
        public const string Settings = "Settings";

        /// <summary>
        /// Keys for the port screens, 45 of them, each "HARBOUR/" followed by the constant's own
        /// identifier. The identifier seen at a call site is therefore also the term name to search
        /// for. Constants are grouped by screen prefix (SHOP_, PROCESSING_, UPGRADES_, SKILLS_,
        /// FINES_, HIRE_, GAS_STATION_, BUILDING_) rather than sorted. Declaration order has no
        /// effect at run time.
        /// </summary>
        public static class HARBOUR
        {
            /// <summary>
            /// SHOP_COST_TEXT and SHOPS_BASKET_TOTAL_TEXT differ as SHOP versus SHOPS. Each value
            /// follows its identifier exactly, so a term typed by hand with the other spelling is a
            /// different string. SHOP_HEADER is declared further down, beside the other screen
            /// headers, and still carries the HARBOUR/ prefix.
            /// </summary>
            public const string SHOP_ITEM_NOT_AVAILABLE_TEXT = "HARBOUR/SHOP_ITEM_NOT_AVAILABLE_TEXT";
            public const string SHOP_COST_TEXT = "HARBOUR/SHOP_COST_TEXT";
            /// <summary>
            /// Per-unit price suffixes come as a metric/imperial pair for weight (kilo, pound) and
            /// another for volume (liter, gallon). This class holds no rule for choosing between
            /// them. SETTINGS.SETTINGS_LABEL_USE_METRIC_UNIT_SYSTEM and the UI.UI_UNIT_*_SHORT_TEXT
            /// keys name the same four units, so adding a unit means adding it in all three places
            /// to keep the sets matching.
            /// </summary>
            public const string PER_KILO_TEXT = "HARBOUR/PER_KILO_TEXT";
            public const string PER_POUND_TEXT = "HARBOUR/PER_POUND_TEXT";
            public const string PER_LITER_TEXT = "HARBOUR/PER_LITER_TEXT";
            public const string PER_GALLON_TEXT = "HARBOUR/PER_GALLON_TEXT";
            public const string SHOPS_BASKET_TOTAL_TEXT = "HARBOUR/SHOPS_BASKET_TOTAL_TEXT";
            /// <summary>
            /// Processing-plant keys: a header, then crab, pricing and fine texts.
            /// PROCESSING_PRICING_TEXT and PROCESSING_PRICING_PER_UNIT_TEXT are separate terms. So
            /// are PROCESSING_FINE_TEXT and PROCESSING_FINE_NOTE_TEXT. Each of these pairs is
            /// translated independently, and editing one never changes the other.
            /// </summary>
            public const string PROCESSING_HEADER = "HARBOUR/PROCESSING_HEADER";
            public const string PROCESSING_CRABS_TEXT = "HARBOUR/PROCESSING_CRABS_TEXT";
            public const string PROCESSING_PRICING_TEXT = "HARBOUR/PROCESSING_PRICING_TEXT";
            public const string PROCESSING_FINE_TEXT = "HARBOUR/PROCESSING_FINE_TEXT";
            public const string PROCESSING_FINE_NOTE_TEXT = "HARBOUR/PROCESSING_FINE_NOTE_TEXT";
            public const string PROCESSING_PRICING_PER_UNIT_TEXT = "HARBOUR/PROCESSING_PRICING_PER_UNIT_TEXT";
            /// <summary>
            /// Upgrades screen: header, purchase confirmation, success message, three tab labels
            /// and an unlocked label. The UPGRADES_TAB_ keys (EQUIPMENT, AUTOMATION, SHIP) differ
            /// from the SKILLS_TAB_ keys below (RESOURCEFULNESS, EQUIPMENT, KNOW_HOW). The two
            /// EQUIPMENT tabs are distinct terms because their prefixes differ:
            /// "HARBOUR/UPGRADES_TAB_EQUIPMENT" versus "HARBOUR/SKILLS_TAB_EQUIPMENT".
            /// </summary>
            public const string UPGRADES_HEADER = "HARBOUR/UPGRADES_HEADER";
            public const string UPGRADES_CONFIRMATION_MESSAGE = "HARBOUR/UPGRADES_CONFIRMATION_MESSAGE";
            public const string UPGRADES_UNLOCKED_SUCCESSFULLY = "HARBOUR/UPGRADES_UNLOCKED_SUCCESSFULLY";
            public const string UPGRADES_TAB_EQUIPMENT = "HARBOUR/UPGRADES_TAB_EQUIPMENT";
            public const string UPGRADES_TAB_AUTOMATION = "HARBOUR/UPGRADES_TAB_AUTOMATION";
            public const string UPGRADES_TAB_SHIP = "HARBOUR/UPGRADES_TAB_SHIP";
            public const string UPGRADES_UNLOCKED_LABEL = "HARBOUR/UPGRADES_UNLOCKED_LABEL";
            /// <summary>
            /// Skills screen keys follow the upgrades block in shape (header, three tabs,
            /// confirmation, success). This block adds SKILLS_BUTTON_BUY, while the upgrades block
            /// carries UPGRADES_UNLOCKED_LABEL instead. Code that builds keys for both screens from
            /// one shared list of suffixes would therefore ask for terms that only one of the
            /// screens declares.
            /// </summary>
            public const string SKILLS_HEADER = "HARBOUR/SKILLS_HEADER";
            public const string SKILLS_TAB_RESOURCEFULNESS = "HARBOUR/SKILLS_TAB_RESOURCEFULNESS";
            public const string SKILLS_TAB_EQUIPMENT = "HARBOUR/SKILLS_TAB_EQUIPMENT";
            public const string SKILLS_TAB_KNOW_HOW = "HARBOUR/SKILLS_TAB_KNOW_HOW";
            public const string SKILLS_CONFIRMATION_MESSAGE = "HARBOUR/SKILLS_CONFIRMATION_MESSAGE";
            public const string SKILLS_UNLOCKED_SUCCESSFULLY = "HARBOUR/SKILLS_UNLOCKED_SUCCESSFULLY";
            public const string SKILLS_BUTTON_BUY = "HARBOUR/SKILLS_BUTTON_BUY";
            /// <summary>
            /// Fines office keys: a header, a text of its own for the case with no fines, a pay
            /// button and the success message shown after paying. A fines list with zero entries
            /// therefore has a distinct term rather than reusing the header or an empty label.
            /// </summary>
            public const string FINES_HEADER = "HARBOUR/FINES_HEADER";
            public const string FINES_NO_FINES_TEXT = "HARBOUR/FINES_NO_FINES_TEXT";
            public const string FINES_PAID_SUCCESSFULLY = "HARBOUR/FINES_PAID_SUCCESSFULLY";
            public const string FINES_BUTTON_PAY = "HARBOUR/FINES_BUTTON_PAY";
            public const string SHOP_HEADER = "HARBOUR/SHOP_HEADER";
            /// <summary>
            /// Recruitment keys: one for refusal when the crew size limit is reached and one for a
            /// successful hire. The hire button label is a different category's term,
            /// UI.UI_BUTTON_HIRE, whose value starts with "UI/" rather than "HARBOUR/".
            /// </summary>
            public const string HIRE_CREW_SIZE_LIMIT_REACHED = "HARBOUR/HIRE_CREW_SIZE_LIMIT_REACHED";
            public const string HIRE_HIRED_SUCCESSFULLY = "HARBOUR/HIRE_HIRED_SUCCESSFULLY";
            /// <summary>
            /// BUILDING_ keys name the port buildings. This one is declared ahead of the
            /// gas-station keys, while the other seven follow them, for eight in all. Reflection
            /// over const fields does not promise declaration order, so a list of buildings should
            /// name its keys explicitly rather than enumerate this class.
            /// </summary>
            public const string BUILDING_GAS_STATION = "HARBOUR/BUILDING_GAS_STATION";
            /// <summary>
            /// Gas station keys: header, price per unit and capacity. None of the three names a
            /// unit; the volume units are the separate terms PER_LITER_TEXT and PER_GALLON_TEXT
            /// above.
            /// </summary>
            public const string GAS_STATION_HEADER = "HARBOUR/GAS_STATION_HEADER";
            public const string GAS_STATION_PRICE_PER_UNIT_TEXT = "HARBOUR/GAS_STATION_PRICE_PER_UNIT_TEXT";
            public const string GAS_STATION_CAPACITY_TEXT = "HARBOUR/GAS_STATION_CAPACITY_TEXT";
            public const string BUILDING_PROCESSING_PLANT = "HARBOUR/BUILDING_PROCESSING_PLANT";
            public const string BUILDING_FINES_OFFICE = "HARBOUR/BUILDING_FINES_OFFICE";
            public const string BUILDING_RECRUITMENT_OFFICE = "HARBOUR/BUILDING_RECRUITMENT_OFFICE";
            public const string BUILDING_SHOP = "HARBOUR/BUILDING_SHOP";
            public const string BUILDING_UPGRADES = "HARBOUR/BUILDING_UPGRADES";
            public const string BUILDING_SKILLS = "HARBOUR/BUILDING_SKILLS";
            public const string BUILDING_VESSEL = "HARBOUR/BUILDING_VESSEL";
        }

        /// <summary>
        /// Short gameplay messages, 30 keys, each "NOTIFICATIONS/" plus the identifier. Several
        /// come as a refusal beside an instruction for the same device, such as CANT_LOWER_LAUNCHER
        /// next to LOWER_LAUNCHER. The caller must pick the one that fits the current state,
        /// because nothing here encodes which applies.
        /// </summary>
        public static class NOTIFICATIONS
        {
            /// <summary>
            /// The raising refusal is CANT_RISE_LAUNCHER, but the matching instruction is
            /// LIFT_LAUNCHER. Refusal and instruction keys therefore can't be paired by stripping
            /// the CANT_ prefix. Stripping it from CANT_RISE_LAUNCHER gives
            /// "NOTIFICATIONS/RISE_LAUNCHER", which is not one of these constants.
            /// </summary>
            public const string CANT_LOWER_LAUNCHER = "NOTIFICATIONS/CANT_LOWER_LAUNCHER";
            public const string CANT_RISE_LAUNCHER = "NOTIFICATIONS/CANT_RISE_LAUNCHER";
            public const string LOWER_LAUNCHER = "NOTIFICATIONS/LOWER_LAUNCHER";
            public const string LIFT_LAUNCHER = "NOTIFICATIONS/LIFT_LAUNCHER";
            /// <summary>
            /// A general refusal declared in this category, not in TUTORIAL, so its value is
            /// "NOTIFICATIONS/ACTION_UNAVAILABLE_IN_TUTORIAL" and a search among TUTORIAL keys
            /// won't find it.
            /// </summary>
            public const string ACTION_UNAVAILABLE_IN_TUTORIAL = "NOTIFICATIONS/ACTION_UNAVAILABLE_IN_TUTORIAL";
            public const string ATTACH_ROPE = "NOTIFICATIONS/ATTACH_ROPE";
            /// <summary>
            /// Its name sets an order, the sorting table closed before the launcher is lowered.
            /// Only the message key lives here, not the check that enforces that order.
            /// </summary>
            public const string CLOSE_TABLE_BEFORE_LOWER_LAUNCHER = "NOTIFICATIONS/CLOSE_TABLE_BEFORE_LOWER_LAUNCHER";
            public const string CLICKED_MAP = "NOTIFICATIONS/CLICKED_MAP";
            public const string CANT_DROP_ITEM_HERE = "NOTIFICATIONS/CANT_DROP_ITEM_HERE";
            public const string PUT_CRAB_POT_FIRST = "NOTIFICATIONS/PUT_CRAB_POT_FIRST";
            public const string GRAPPLING_HOOK_DAMAGED = "NOTIFICATIONS/GRAPPLING_HOOK_DAMAGED";
            public const string TABLE_IS_BEING_OPENED = "NOTIFICATIONS/TABLE_IS_BEING_OPENED";
            public const string OPEN_POT = "NOTIFICATIONS/OPEN_POT";
            /// <summary>
            /// Four crane pick-up preconditions, one key each: crabs removed, buoy removed, bait
            /// removed and pot closed. A caller reporting a refused pick-up should map each unmet
            /// condition to its own key. All four share the _BEFORE_CRANE_PICK_UP suffix, e.g.
            /// "NOTIFICATIONS/REMOVE_BAIT_FROM_POT_BEFORE_CRANE_PICK_UP".
            /// </summary>
            public const string REMOVE_CRABS_FROM_POT_BEFORE_CRANE_PICK_UP = "NOTIFICATIONS/REMOVE_CRABS_FROM_POT_BEFORE_CRANE_PICK_UP";
            public const string REMOVE_BUOY_FROM_POT_BEFORE_CRANE_PICK_UP = "NOTIFICATIONS/REMOVE_BUOY_FROM_POT_BEFORE_CRANE_PICK_UP";
            public const string REMOVE_BAIT_FROM_POT_BEFORE_CRANE_PICK_UP = "NOTIFICATIONS/REMOVE_BAIT_FROM_POT_BEFORE_CRANE_PICK_UP";
            public const string CLOSE_POT_BEFORE_CRANE_PICK_UP = "NOTIFICATIONS/CLOSE_POT_BEFORE_CRANE_PICK_UP";
            /// <summary>
            /// Table movement prompts for forward and backward. LIFT_LAUNCHER_MOVE_TABLE, two lines
            /// down, puts a launcher step and a table move under one term, separate from both
            /// LIFT_LAUNCHER and the MOVE_TABLE_ keys.
            /// </summary>
            public const string MOVE_TABLE_FORWARD = "NOTIFICATIONS/MOVE_TABLE_FORWARD";
            public const string MOVE_TABLE_BACKWARD = "NOTIFICATIONS/MOVE_TABLE_BACKWARD";
            public const string LIFT_LAUNCHER_MOVE_TABLE = "NOTIFICATIONS/LIFT_LAUNCHER_MOVE_TABLE";
            public const string LAUNCHER_IS_BLOCKED = "NOTIFICATIONS/LAUNCHER_IS_BLOCKED";
            public const string SORTING_TABLE_IS_OVERLOADED = "NOTIFICATIONS/SORTING_TABLE_IS_OVERLOADED";
            public const string ITEM_OUT_OF_VESSEL = "NOTIFICATIONS/ITEM_OUT_OF_VESSEL";
            /// <summary>
            /// Crane pick-up refusals caused by where the pot is, on the winch or on the coiler.
            /// These use WHEN_CRANE_PICK_UP, unlike the BEFORE_CRANE_PICK_UP keys above, so the two
            /// groups can't be formed from one shared suffix.
            /// </summary>
            public const string POT_ON_WINCH_WHEN_CRANE_PICK_UP = "NOTIFICATIONS/POT_ON_WINCH_WHEN_CRANE_PICK_UP";
            public const string POT_ON_COILER_WHEN_CRANE_PICK_UP = "NOTIFICATIONS/POT_ON_COILER_WHEN_CRANE_PICK_UP";
            public const string MOVE_CRANE_AWAY_FROM_LAUNCHER = "NOTIFICATIONS/MOVE_CRANE_AWAY_FROM_LAUNCHER";
            public const string CANT_PUT_THERE = "NOTIFICATIONS/CANT_PUT_THERE";
            public const string CANT_PICK_UP_CRABS_WITHOUT_CONTAINER = "NOTIFICATIONS/CANT_PICK_UP_CRABS_WITHOUT_CONTAINER";
            public const string NO_HOOK_IN_SLOT = "NOTIFICATIONS/NO_HOOK_IN_SLOT";
            public const string NOT_ENOUGH_BAIT_AVAILABLE = "NOTIFICATIONS/NOT_ENOUGH_BAIT_AVAILABLE";
        }

        /// <summary>
        /// Crew keys, 59 of them: assignment names with numbered step texts, crew status,
        /// crew-screen labels, and numbered pools of descriptions and names. Every value is "CREW/"
        /// plus the identifier.
        /// </summary>
        public static class CREW
        {
            /// <summary>
            /// Five ASSIGNMENT_OTHER_ keys. Each has a _NAME key and no numbered _STEP_ keys,
            /// unlike the CATCHING and THROWING assignments below.
            /// </summary>
            public const string ASSIGNMENT_OTHER_COOKING_NAME = "CREW/ASSIGNMENT_OTHER_COOKING_NAME";
            public const string ASSIGNMENT_OTHER_DECK_CLEANING_NAME = "CREW/ASSIGNMENT_OTHER_DECK_CLEANING_NAME";
            public const string ASSIGNMENT_OTHER_BAIT_PREPARATION_NAME = "CREW/ASSIGNMENT_OTHER_BAIT_PREPARATION_NAME";
            public const string ASSIGNMENT_OTHER_EQUIPMENT_REPAIRING_NAME = "CREW/ASSIGNMENT_OTHER_EQUIPMENT_REPAIRING_NAME";
            public const string ASSIGNMENT_OTHER_CRABS_SORTING_NAME = "CREW/ASSIGNMENT_OTHER_CRABS_SORTING_NAME";
            /// <summary>
            /// Catching assignments, each a _NAME key followed by _STEP_ keys numbered from 1.
            /// MOVE_CRAB_POT_TOWARD_DECK has 1 step, PUT_CRAB_POT_ON_LAUNCHER has 3, CATCH_CRAB_POT
            /// has 3 and SPILL_OUT_CRABS has 4. Code that builds step keys from a counter must stop
            /// at these counts. For SPILL_OUT_CRABS, steps 1..4 end at
            /// "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_4".
            /// </summary>
            public const string ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_NAME = "CREW/ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_NAME";
            public const string ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_STEP_1 = "CREW/ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_STEP_1";
            public const string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_NAME = "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_NAME";
            public const string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_1 = "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_1";
            public const string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_2 = "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_2";
            public const string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_3 = "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_3";
            public const string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_NAME = "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_NAME";
            public const string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_1 = "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_1";
            public const string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_2 = "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_2";
            public const string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_3 = "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_3";
            public const string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_NAME = "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_NAME";
            public const string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_1 = "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_1";
            public const string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_2 = "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_2";
            public const string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_3 = "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_3";
            public const string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_4 = "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_4";
            /// <summary>
            /// Throwing assignments, same shape: MOVE_CRAB_POT_TOWARD_LAUNCHER has 2 steps,
            /// PREPARE_CRAB_POT has 3 and THROW_CRAB_POT has 2. Step numbers are not zero-padded,
            /// so step 2 is _STEP_2, never _STEP_02.
            /// </summary>
            public const string ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_NAME = "CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_NAME";
            public const string ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_1 = "CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_1";
            public const string ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_2 = "CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_2";
            public const string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_NAME = "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_NAME";
            public const string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_1 = "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_1";
            public const string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_2 = "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_2";
            public const string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_3 = "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_3";
            public const string ASSIGNMENT_THROWING_THROW_CRAB_POT_NAME = "CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_NAME";
            public const string ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_1 = "CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_1";
            public const string ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_2 = "CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_2";
            /// <summary>
            /// From here to the end of CREW the constants are in ordinal identifier order, not
            /// grouped by meaning. For example, CREW_SCREEN_CREWMEN_ sorts before
            /// CREW_SCREEN_CREW_MANAGEMENT_ because 'M' precedes '_'. Two status terms, resting and
            /// working, open the run. They are separate from the three mode buttons below.
            /// </summary>
            public const string CREW_IS_RESTING = "CREW/CREW_IS_RESTING";
            public const string CREW_IS_WORKING = "CREW/CREW_IS_WORKING";
            /// <summary>
            /// Crew management screen labels: additional-works and crewmen panel headers, a crew
            /// management button header, a mode-selection panel header and a workflow panel header.
            /// </summary>
            public const string CREW_SCREEN_ADDITIONAL_WORKS_PANEL_HEADER = "CREW/CREW_SCREEN_ADDITIONAL_WORKS_PANEL_HEADER";
            public const string CREW_SCREEN_CREWMEN_PANEL_HEADER = "CREW/CREW_SCREEN_CREWMEN_PANEL_HEADER";
            public const string CREW_SCREEN_CREW_MANAGEMENT_BUTTON_HEADER = "CREW/CREW_SCREEN_CREW_MANAGEMENT_BUTTON_HEADER";
            /// <summary>
            /// Three mode buttons: pot collecting, pot setting and resting. CREW_IS_RESTING above
            /// is a different term from CREW_SCREEN_MODE_RESTING_BUTTON, so changing one
            /// translation leaves the other as it was.
            /// </summary>
            public const string CREW_SCREEN_MODE_POT_COLLECTING_BUTTON = "CREW/CREW_SCREEN_MODE_POT_COLLECTING_BUTTON";
            public const string CREW_SCREEN_MODE_POT_SETTING_BUTTON = "CREW/CREW_SCREEN_MODE_POT_SETTING_BUTTON";
            public const string CREW_SCREEN_MODE_RESTING_BUTTON = "CREW/CREW_SCREEN_MODE_RESTING_BUTTON";
            public const string CREW_SCREEN_MODE_SELECTION_PANEL_HEADER = "CREW/CREW_SCREEN_MODE_SELECTION_PANEL_HEADER";
            public const string CREW_SCREEN_WORKFLOW_PANEL_HEADER = "CREW/CREW_SCREEN_WORKFLOW_PANEL_HEADER";
            /// <summary>
            /// Four crew descriptions numbered 1 to 4, unpadded. A random pick from a zero-based
            /// index must add one, e.g. index 3 gives "CREW/DESCRIPTION_4". Suffixes 0 and 5 are
            /// not declared here.
            /// </summary>
            public const string DESCRIPTION_1 = "CREW/DESCRIPTION_1";
            public const string DESCRIPTION_2 = "CREW/DESCRIPTION_2";
            public const string DESCRIPTION_3 = "CREW/DESCRIPTION_3";
            public const string DESCRIPTION_4 = "CREW/DESCRIPTION_4";
            /// <summary>
            /// Six first-name keys numbered 1 to 6, with six second-name keys a few lines down.
            /// Choosing one from each pool independently gives 6 × 6 = 36 combined names. Both
            /// pools are 1-based, so array index i maps to suffix i + 1.
            /// </summary>
            public const string FIRST_NAME_1 = "CREW/FIRST_NAME_1";
            public const string FIRST_NAME_2 = "CREW/FIRST_NAME_2";
            public const string FIRST_NAME_3 = "CREW/FIRST_NAME_3";
            public const string FIRST_NAME_4 = "CREW/FIRST_NAME_4";
            public const string FIRST_NAME_5 = "CREW/FIRST_NAME_5";
            public const string FIRST_NAME_6 = "CREW/FIRST_NAME_6";
            public const string OPEN_CREW_MANAGMENT_SCREEN = "CREW/OPEN_CREW_MANAGMENT_SCREEN";
            public const string SECOND_NAME_1 = "CREW/SECOND_NAME_1";
            public const string SECOND_NAME_2 = "CREW/SECOND_NAME_2";
            public const string SECOND_NAME_3 = "CREW/SECOND_NAME_3";
            public const string SECOND_NAME_4 = "CREW/SECOND_NAME_4";
            public const string SECOND_NAME_5 = "CREW/SECOND_NAME_5";
            public const string SECOND_NAME_6 = "CREW/SECOND_NAME_6";
            /// <summary>
            /// UI_SALARY and UI_WINDOW_LABEL carry a UI_ prefix but belong to CREW. Their values
            /// start with "CREW/UI_", not "UI/", and are unrelated to the keys in the UI class
            /// below.
            /// </summary>
            public const string UI_SALARY = "CREW/UI_SALARY";
            public const string UI_WINDOW_LABEL = "CREW/UI_WINDOW_LABEL";
        }

        /// <summary>
        /// World map keys: the map header, fast-travel dialog texts, a pot timer label and
        /// fishing-condition labels, 16 in all, each "WORLDMAP/" plus the identifier.
        /// </summary>
        public static class WORLDMAP
        {
            public const string MAP_HEADER = "WORLDMAP/MAP_HEADER";
            /// <summary>
            /// Fast-travel texts: a caption for the catching case, then a confirmation caption and
            /// confirmation messages for a general, pot and port destination. A not-enough-fuel
            /// refusal and a caption for travel to port follow. The fuel refusal is a different
            /// term from UI.UI_MESSAGE_OUT_OF_FUEL, so the two are translated independently.
            /// </summary>
            public const string FAST_TRAVEL_CATCHING_CAPTION_TEXT = "WORLDMAP/FAST_TRAVEL_CATCHING_CAPTION_TEXT";
            public const string FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT = "WORLDMAP/FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT";
            public const string FAST_TRAVEL_CONFIRMATION_CAPTION_TEXT = "WORLDMAP/FAST_TRAVEL_CONFIRMATION_CAPTION_TEXT";
            public const string FAST_TRAVEL_CONFIRMATION_POT_MESSAGE_TEXT = "WORLDMAP/FAST_TRAVEL_CONFIRMATION_POT_MESSAGE_TEXT";
            public const string FAST_TRAVEL_NOT_ENOUGH_FUEL_TEXT = "WORLDMAP/FAST_TRAVEL_NOT_ENOUGH_FUEL_TEXT";
            public const string FAST_TRAVEL_CONFIRMATION_PORT_MESSAGE_TEXT = "WORLDMAP/FAST_TRAVEL_CONFIRMATION_PORT_MESSAGE_TEXT";
            public const string FAST_TRAVEL_TO_PORT_CAPTION_TEXT = "WORLDMAP/FAST_TRAVEL_TO_PORT_CAPTION_TEXT";
            public const string POT_INDICATOR_TIME = "WORLDMAP/POT_INDICATOR_TIME";
            /// <summary>
            /// Fishing-condition labels: a section heading, then temperature, depth and seabed. Of
            /// these, only seabed has value keys, the kinds declared below.
            /// </summary>
            public const string MAP_FISHING_CONDITIONS = "WORLDMAP/MAP_FISHING_CONDITIONS";
            public const string MAP_TEMPERATURE = "WORLDMAP/MAP_TEMPERATURE";
            public const string MAP_DEPTH = "WORLDMAP/MAP_DEPTH";
            public const string MAP_SEABED = "WORLDMAP/MAP_SEABED";
            /// <summary>
            /// Three seabed kinds: rocky, sandy and muddy. A seabed value shown on the map needs
            /// one of these keys for its kind, and a new kind needs a new constant here.
            /// </summary>
            public const string MAP_SEABED_ROCKY = "WORLDMAP/MAP_SEABED_ROCKY";
            public const string MAP_SEABED_SANDY = "WORLDMAP/MAP_SEABED_SANDY";
            public const string MAP_SEABED_MUDDY = "WORLDMAP/MAP_SEABED_MUDDY";
        }

        /// <summary>
        /// General interface keys, the largest category at 133 constants, each "UI/" plus its
        /// identifier. They run by screen: season summary, season length and time settings, main
        /// menu, career creation, save and load, popups, end-of-season warnings, new season,
        /// controls panel, rest, units, storage and tutorial prompts.
        /// </summary>
        public static class UI
        {
            /// <summary>
            /// Season summary texts: start text, current-season text, header, and four stat labels
            /// (caught crabs, score, earned money, total fines). An all-seasons text and finish and
            /// continue buttons follow. UI_START_SEASON_TEXT here and UI_START_NEW_SEASON_TEXT
            /// further down are separate terms.
            /// </summary>
            public const string UI_START_SEASON_TEXT = "UI/UI_START_SEASON_TEXT";
            public const string UI_SEASON_SUMMARY_CURRENT_SEASON_TEXT = "UI/UI_SEASON_SUMMARY_CURRENT_SEASON_TEXT";
            public const string UI_SEASON_SUMMARY_HEADER_TEXT = "UI/UI_SEASON_SUMMARY_HEADER_TEXT";
            public const string UI_SEASON_SUMMARY_CAUGHT_CRABS_LABEL = "UI/UI_SEASON_SUMMARY_CAUGHT_CRABS_LABEL";
            public const string UI_SEASON_SUMMARY_SCORE_LABEL = "UI/UI_SEASON_SUMMARY_SCORE_LABEL";
            public const string UI_SEASON_SUMMARY_EARNED_MONEY_LABEL = "UI/UI_SEASON_SUMMARY_EARNED_MONEY_LABEL";
            public const string UI_SEASON_SUMMARY_TOTAL_FINES_LABEL = "UI/UI_SEASON_SUMMARY_TOTAL_FINES_LABEL";
            public const string UI_SEASON_SUMMARY_ALL_SEASONS_TEXT = "UI/UI_SEASON_SUMMARY_ALL_SEASONS_TEXT";
            public const string UI_SEASON_SUMMARY_FINISH_BUTTON = "UI/UI_SEASON_SUMMARY_FINISH_BUTTON";
            public const string UI_SEASON_SUMMARY_CONTINUE_BUTTON = "UI/UI_SEASON_SUMMARY_CONTINUE_BUTTON";
            /// <summary>
            /// Cheer-up message numbered 01 with two-digit padding. A message picked by number n
            /// must be formatted as two digits, so 1 becomes "01".
            /// UI_NEW_SEASON_CHEER_UP_MESSAGE_01_TEXT further down uses the same padding.
            /// </summary>
            public const string UI_SEASON_SUMMARY_CHEER_UP_MESSAGE_01_TEXT = "UI/UI_SEASON_SUMMARY_CHEER_UP_MESSAGE_01_TEXT";
            /// <summary>
            /// DEMO_-prefixed keys are parallel terms: thank-you, summary and finished texts and a
            /// back-to-menu button here, plus a version label and watermark further down, six in
            /// all. Each is separate from its non-demo counterpart, e.g.
            /// DEMO_UI_SEASON_SUMMARY_FINISHED_TEXT versus UI_SEASON_SUMMARY_FINISHED_TEXT four
            /// lines down. Which one shows depends entirely on which constant the caller passes.
            /// </summary>
            public const string DEMO_UI_SEASON_SUMMARY_THANK_YOU_MESSAGE_TEXT = "UI/DEMO_UI_SEASON_SUMMARY_THANK_YOU_MESSAGE_TEXT";
            public const string DEMO_UI_SEASON_SUMMARY_TEXT = "UI/DEMO_UI_SEASON_SUMMARY_TEXT";
            public const string DEMO_UI_SEASON_SUMMARY_FINISHED_TEXT = "UI/DEMO_UI_SEASON_SUMMARY_FINISHED_TEXT";
            public const string DEMO_UI_BACK_TO_MENU_BUTTON = "UI/DEMO_UI_BACK_TO_MENU_BUTTON";
            public const string UI_SEASON_SUMMARY_FINISHED_TEXT = "UI/UI_SEASON_SUMMARY_FINISHED_TEXT";
            public const string RESOURCES_PANEL_SEASON_ENDS_PREFACE = "UI/RESOURCES_PANEL_SEASON_ENDS_PREFACE";
            /// <summary>
            /// Time compression label with separate hour and minute suffix keys. These suffixes are
            /// different terms from UI_TIME_HOURS_SHORT_TEXT and UI_TIME_MINS_SHORT_TEXT further
            /// down. Minutes are spelled MINUTES here but MINS there, so each spelling belongs to
            /// its own key.
            /// </summary>
            public const string UI_SEASON_TIME_COMPRESSION_LABEL = "UI/UI_SEASON_TIME_COMPRESSION_LABEL";
            public const string UI_SEASON_TIME_COMPRESSION_HOURS_SUFFIX = "UI/UI_SEASON_TIME_COMPRESSION_HOURS_SUFFIX";
            public const string UI_SEASON_TIME_COMPRESSION_MINUTES_SUFFIX = "UI/UI_SEASON_TIME_COMPRESSION_MINUTES_SUFFIX";
            /// <summary>
            /// Season length label with a days suffix. UI_SEASON_DAYS_SUFFIX and
            /// UI_TIME_DAYS_SHORT_TEXT further down are different terms for a day unit.
            /// </summary>
            public const string UI_SEASON_LENGTH_LABEL = "UI/UI_SEASON_LENGTH_LABEL";
            public const string UI_SEASON_DAYS_SUFFIX = "UI/UI_SEASON_DAYS_SUFFIX";
            /// <summary>
            /// Main menu buttons: continue, tutorial, settings, and report bug.
            /// UI_SETTINGS_BUTTON_AUDIO sits among them, while the settings tabs themselves are
            /// SETTINGS keys, e.g. SETTINGS_TAB_AUDIO. So "audio" has two unrelated terms.
            /// </summary>
            public const string UI_MENU_BUTTON_CONTINUE = "UI/UI_MENU_BUTTON_CONTINUE";
            public const string UI_MENU_BUTTON_TUTORIAL = "UI/UI_MENU_BUTTON_TUTORIAL";
            public const string UI_MENU_BUTTON_SETTINGS = "UI/UI_MENU_BUTTON_SETTINGS";
            public const string UI_SETTINGS_BUTTON_AUDIO = "UI/UI_SETTINGS_BUTTON_AUDIO";
            public const string UI_MENU_BUTTON_REPORT_BUG = "UI/UI_MENU_BUTTON_REPORT_BUG";
            /// <summary>
            /// Version label and watermark texts, with an early-access variant of the watermark
            /// and, just below, demo variants of the label and watermark, five terms in all. None
            /// of these keys refers to another, so the caller picks one variant per case.
            /// </summary>
            public const string APPLICATION_VERSION_LABEL_VALUE_TEXT = "UI/APPLICATION_VERSION_LABEL_VALUE_TEXT";
            public const string APPLICATION_VERSION_WATERMARK_MENU_TEXT_EARLY_ACCESS = "UI/APPLICATION_VERSION_WATERMARK_MENU_TEXT_EARLY_ACCESS";
            public const string APPLICATION_VERSION_WATERMARK_MENU_TEXT = "UI/APPLICATION_VERSION_WATERMARK_MENU_TEXT";
            public const string DEMO_APPLICATION_VERSION_LABEL_VALUE_TEXT = "UI/DEMO_APPLICATION_VERSION_LABEL_VALUE_TEXT";
            public const string DEMO_APPLICATION_VERSION_WATERMARK_MENU_TEXT = "UI/DEMO_APPLICATION_VERSION_WATERMARK_MENU_TEXT";
            /// <summary>
            /// More menu buttons: career, free play, load game, credits, save game and exit game.
            /// These are distinct from the UI_BUTTON_SAVE_LABEL and UI_BUTTON_LOAD_LABEL keys used
            /// further down.
            /// </summary>
            public const string UI_MENU_BUTTON_CAREER = "UI/UI_MENU_BUTTON_CAREER";
            public const string UI_MENU_BUTTON_FREEPLAY = "UI/UI_MENU_BUTTON_FREEPLAY";
            public const string UI_MENU_BUTTON_LOAD_GAME = "UI/UI_MENU_BUTTON_LOAD_GAME";
            public const string UI_MENU_BUTTON_CREDITS = "UI/UI_MENU_BUTTON_CREDITS";
            public const string UI_MENU_BUTTON_SAVE_GAME = "UI/UI_MENU_BUTTON_SAVE_GAME";
            public const string UI_MENU_BUTTON_EXIT_GAME = "UI/UI_MENU_BUTTON_EXIT_GAME";
            /// <summary>
            /// New save header, then the career creation form: vessel name and type labels, two
            /// vessel-type names, a captain name label, then underlay, outline and font styling
            /// labels.
            /// </summary>
            public const string UI_NEW_SAVE_FILE_HEADER = "UI/UI_NEW_SAVE_FILE_HEADER";
            public const string UI_CAREER_VESSEL_NAME_LABEL = "UI/UI_CAREER_VESSEL_NAME_LABEL";
            public const string UI_CAREER_VESSEL_TYPE_LABEL = "UI/UI_CAREER_VESSEL_TYPE_LABEL";
            /// <summary>
            /// Vessel type names are padded to two digits, so type 2 is
            /// "UI/UI_CAREER_VESSEL_TYPE_02_NAME_TEXT". A key built from a type number must pad it
            /// the same way, as with the cheer-up messages.
            /// </summary>
            public const string UI_CAREER_VESSEL_TYPE_01_NAME_TEXT = "UI/UI_CAREER_VESSEL_TYPE_01_NAME_TEXT";
            public const string UI_CAREER_VESSEL_TYPE_02_NAME_TEXT = "UI/UI_CAREER_VESSEL_TYPE_02_NAME_TEXT";
            public const string UI_CAREER_CAPTAIN_NAME_LABEL = "UI/UI_CAREER_CAPTAIN_NAME_LABEL";
            /// <summary>
            /// Text-effect labels: underlay has a heading label plus color, strength and softness,
            /// outline has a heading label plus color and thickness, and font has type and color.
            /// That is seven style settings and two heading labels.
            /// </summary>
            public const string UI_CAREER_UNDERLAY_LABEL = "UI/UI_CAREER_UNDERLAY_LABEL";
            public const string UI_CAREER_UNDERLAY_COLOR_LABEL = "UI/UI_CAREER_UNDERLAY_COLOR_LABEL";
            public const string UI_CAREER_UNDERLAY_STRENGTH_LABEL = "UI/UI_CAREER_UNDERLAY_STRENGTH_LABEL";
            public const string UI_CAREER_UNDERLAY_SOFTNESS_LABEL = "UI/UI_CAREER_UNDERLAY_SOFTNESS_LABEL";
            public const string UI_CAREER_OUTLINE_LABEL = "UI/UI_CAREER_OUTLINE_LABEL";
            public const string UI_CAREER_OUTLINE_COLOR_LABEL = "UI/UI_CAREER_OUTLINE_COLOR_LABEL";
            public const string UI_CAREER_OUTLINE_THICKNESS_LABEL = "UI/UI_CAREER_OUTLINE_THICKNESS_LABEL";
            public const string UI_CAREER_FONT_TYPE_LABEL = "UI/UI_CAREER_FONT_TYPE_LABEL";
            public const string UI_CAREER_FONT_COLOR_LABEL = "UI/UI_CAREER_FONT_COLOR_LABEL";
            /// <summary>
            /// Generic button labels for save, load, new game, finish season and confirm. More
            /// generic buttons (OK, cancel, close, reset, back, wait, let go, hire, continue game)
            /// are declared further down rather than here.
            /// </summary>
            public const string UI_BUTTON_SAVE_LABEL = "UI/UI_BUTTON_SAVE_LABEL";
            public const string UI_BUTTON_LOAD_LABEL = "UI/UI_BUTTON_LOAD_LABEL";
            public const string UI_BUTTON_NEW_GAME_LABEL = "UI/UI_BUTTON_NEW_GAME_LABEL";
            public const string UI_BUTTON_FINISH_SEASON_LABEL = "UI/UI_BUTTON_FINISH_SEASON_LABEL";
            public const string UI_BUTTON_CONFIRM_LABEL = "UI/UI_BUTTON_CONFIRM_LABEL";
            public const string UI_START_NEW_SEASON_TEXT = "UI/UI_START_NEW_SEASON_TEXT";
            /// <summary>
            /// Load and save window headers, then save-slot column labels for name, date, game
            /// time, mission and captain.
            /// </summary>
            public const string UI_LOAD_GAME_WINDOW_HEADER = "UI/UI_LOAD_GAME_WINDOW_HEADER";
            public const string UI_SAVE_GAME_WINDOW_HEADER = "UI/UI_SAVE_GAME_WINDOW_HEADER";
            public const string UI_SAVE_GAME_NAME_LABEL = "UI/UI_SAVE_GAME_NAME_LABEL";
            public const string UI_SAVE_GAME_DATE_LABEL = "UI/UI_SAVE_GAME_DATE_LABEL";
            public const string UI_SAVE_GAME_GAME_TIME_LABEL = "UI/UI_SAVE_GAME_GAME_TIME_LABEL";
            public const string UI_SAVE_GAME_MISSION_LABEL = "UI/UI_SAVE_GAME_MISSION_LABEL";
            public const string UI_SAVE_GAME_CAPTAIN_LABEL = "UI/UI_SAVE_GAME_CAPTAIN_LABEL";
            /// <summary>
            /// Save file type labels in the singular, MISSION and CAREER. The load-game filter
            /// labels further down use the plural (MISSIONS, CAREERS) and are separate terms.
            /// </summary>
            public const string UI_SAVE_FILE_TYPE_MISSION_LABEL = "UI/UI_SAVE_FILE_TYPE_MISSION_LABEL";
            public const string UI_SAVE_FILE_TYPE_CAREER_LABEL = "UI/UI_SAVE_FILE_TYPE_CAREER_LABEL";
            /// <summary>
            /// Welcome window: a title, an accept button and the content text, three separate
            /// terms.
            /// </summary>
            public const string WELCOME_WINDOW_TITLE_LABEL = "UI/WELCOME_WINDOW_TITLE_LABEL";
            public const string UI_BUTTON_ACCEPT = "UI/UI_BUTTON_ACCEPT";
            public const string WELCOME_WINDOW_CONTENT_TEXT = "UI/WELCOME_WINDOW_CONTENT_TEXT";
            /// <summary>
            /// Overwrite-confirmation and save-success popups, each a header and text. OK and
            /// cancel buttons follow the first popup and a close button follows the second.
            /// </summary>
            public const string UI_POPUP_OVERWRITE_HEADER = "UI/UI_POPUP_OVERWRITE_HEADER";
            public const string UI_POPUP_OVERWRITE_TEXT = "UI/UI_POPUP_OVERWRITE_TEXT";
            public const string UI_BUTTON_OK = "UI/UI_BUTTON_OK";
            public const string UI_BUTTON_CANCEL = "UI/UI_BUTTON_CANCEL";
            public const string UI_POPUP_SAVE_SUCCESS_HEADER = "UI/UI_POPUP_SAVE_SUCCESS_HEADER";
            public const string UI_POPUP_SAVE_SUCCESS_TEXT = "UI/UI_POPUP_SAVE_SUCCESS_TEXT";
            public const string UI_BUTTON_CLOSE = "UI/UI_BUTTON_CLOSE";
            /// <summary>
            /// End-of-season warnings, ten keys all starting UI_END_OF_SEASON_WARNING_. They cover
            /// a header and message, continue-travel and back-to-port choices, a can't-go-back
            /// message, and a one-more-moment text. Resting and fast-travel headers follow, with a
            /// rest message and a rest-in-port message between them.
            /// </summary>
            public const string UI_END_OF_SEASON_WARNING_HEADER = "UI/UI_END_OF_SEASON_WARNING_HEADER";
            public const string UI_END_OF_SEASON_WARNING_MESSAGE_TEXT = "UI/UI_END_OF_SEASON_WARNING_MESSAGE_TEXT";
            public const string UI_END_OF_SEASON_WARNING_CONTINUE_TRAVEL_TEXT = "UI/UI_END_OF_SEASON_WARNING_CONTINUE_TRAVEL_TEXT";
            public const string UI_END_OF_SEASON_WARNING_BACK_TO_PORT_TEXT = "UI/UI_END_OF_SEASON_WARNING_BACK_TO_PORT_TEXT";
            public const string UI_END_OF_SEASON_WARNING_CANT_GO_BACK_MESSAGE = "UI/UI_END_OF_SEASON_WARNING_CANT_GO_BACK_MESSAGE";
            public const string UI_END_OF_SEASON_WARNING_ONE_MORE_MOMENT_TEXT = "UI/UI_END_OF_SEASON_WARNING_ONE_MORE_MOMENT_TEXT";
            public const string UI_END_OF_SEASON_WARNING_RESTING_HEADER = "UI/UI_END_OF_SEASON_WARNING_RESTING_HEADER";
            public const string UI_END_OF_SEASON_WARNING_REST_MESSAGE_TEXT = "UI/UI_END_OF_SEASON_WARNING_REST_MESSAGE_TEXT";
            public const string UI_END_OF_SEASON_WARNING_REST_IN_PORT_MESSAGE = "UI/UI_END_OF_SEASON_WARNING_REST_IN_PORT_MESSAGE";
            public const string UI_END_OF_SEASON_WARNING_FAST_TRAVEL_HEADER = "UI/UI_END_OF_SEASON_WARNING_FAST_TRAVEL_HEADER";
            public const string UI_MESSAGE_OUT_OF_FUEL = "UI/UI_MESSAGE_OUT_OF_FUEL";
            /// <summary>
            /// Reset, back and wait buttons, declared apart from the earlier generic buttons.
            /// </summary>
            public const string UI_BUTTON_RESET = "UI/UI_BUTTON_RESET";
            public const string UI_BUTTON_BACK = "UI/UI_BUTTON_BACK";
            public const string UI_BUTTON_WAIT = "UI/UI_BUTTON_WAIT";
            /// <summary>
            /// Leave-game and quit-to-main-menu confirmations are two terms. Both are separate from
            /// UI_FINISH_SEASON_CONFIRMATION_TEXT and from the generic confirmation header further
            /// down.
            /// </summary>
            public const string UI_LEAVE_GAME_CONFIRMATION_WINDOW_TEXT = "UI/UI_LEAVE_GAME_CONFIRMATION_WINDOW_TEXT";
            public const string UI_QUIT_TO_MAIN_MENU_CONFIRMATION_TEXT = "UI/UI_QUIT_TO_MAIN_MENU_CONFIRMATION_TEXT";
            /// <summary>
            /// New-season screen: a label, a hello text, an info text, a ranking info text and a
            /// cheer-up message numbered 01.
            /// </summary>
            public const string UI_NEW_SEASON_LABEL_TEXT = "UI/UI_NEW_SEASON_LABEL_TEXT";
            public const string UI_NEW_SEASON_HELLO_INFO_TEXT = "UI/UI_NEW_SEASON_HELLO_INFO_TEXT";
            public const string UI_NEW_SEASON_INFO_TEXT = "UI/UI_NEW_SEASON_INFO_TEXT";
            public const string UI_NEW_SEASON_RANKING_INFO_TEXT = "UI/UI_NEW_SEASON_RANKING_INFO_TEXT";
            public const string UI_NEW_SEASON_CHEER_UP_MESSAGE_01_TEXT = "UI/UI_NEW_SEASON_CHEER_UP_MESSAGE_01_TEXT";
            public const string UI_SEASON_END_MESSAGE_BOX_HEADER = "UI/UI_SEASON_END_MESSAGE_BOX_HEADER";
            public const string UI_SEASON_END_MESSAGE_BOX_INFO = "UI/UI_SEASON_END_MESSAGE_BOX_INFO";
            public const string UI_FINISH_SEASON_CONFIRMATION_TEXT = "UI/UI_FINISH_SEASON_CONFIRMATION_TEXT";
            public const string UI_GENERIC_CONFIRMATION_WINDOW_HEADER = "UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER";
            /// <summary>
            /// Load-game filter toggles for missions, careers and all.
            /// </summary>
            public const string UI_LOAD_GAME_TOGGLE_MISSIONS_LABEL = "UI/UI_LOAD_GAME_TOGGLE_MISSIONS_LABEL";
            public const string UI_LOAD_GAME_TOGGLE_CAREERS_LABEL = "UI/UI_LOAD_GAME_TOGGLE_CAREERS_LABEL";
            public const string UI_LOAD_GAME_TOGGLE_ALL_LABEL = "UI/UI_LOAD_GAME_TOGGLE_ALL_LABEL";
            public const string UI_OLD_SAVE_WARNING_TEXT = "UI/UI_OLD_SAVE_WARNING_TEXT";
            /// <summary>
            /// More generic buttons: let go, hire and continue game. UI_BUTTON_CONTINUE_GAME,
            /// UI_MENU_BUTTON_CONTINUE and UI_TUTORIAL_CONTINUE_BUTTON_TEXT are three distinct
            /// continue terms.
            /// </summary>
            public const string UI_BUTTON_LETGO = "UI/UI_BUTTON_LETGO";
            public const string UI_BUTTON_HIRE = "UI/UI_BUTTON_HIRE";
            public const string UI_BUTTON_CONTINUE_GAME = "UI/UI_BUTTON_CONTINUE_GAME";
            /// <summary>
            /// Controls panel header and an expand label.
            /// </summary>
            public const string UI_CONTROLS_PANEL_HEADER_LABEL = "UI/UI_CONTROLS_PANEL_HEADER_LABEL";
            public const string UI_CONTROLS_PANEL_EXPAND_LABEL = "UI/UI_CONTROLS_PANEL_EXPAND_LABEL";
            /// <summary>
            /// Grappling-hook recovery labels (hold, pull, rope) and a warning text and title. The
            /// input descriptions for the hook are INPUT.GRAPPLING_HOOK_* keys, which are separate
            /// terms.
            /// </summary>
            public const string UI_GRAPPLING_HOOK_RECOVER_HOLD_LABEL = "UI/UI_GRAPPLING_HOOK_RECOVER_HOLD_LABEL";
            public const string UI_GRAPPLING_HOOK_RECOVER_PULL_LABEL = "UI/UI_GRAPPLING_HOOK_RECOVER_PULL_LABEL";
            public const string UI_GRAPPLING_HOOK_RECOVER_ROPE_LABEL = "UI/UI_GRAPPLING_HOOK_RECOVER_ROPE_LABEL";
            public const string UI_GRAPPLING_HOOK_WARNING_TEXT = "UI/UI_GRAPPLING_HOOK_WARNING_TEXT";
            public const string UI_GRAPPLING_HOOK_WARNING_TITLE = "UI/UI_GRAPPLING_HOOK_WARNING_TITLE";
            /// <summary>
            /// Rest dialog keys: a header, then short day, hour and minute units, then until, hours
            /// and rest-for texts.
            /// </summary>
            public const string UI_HEADER_REST = "UI/UI_HEADER_REST";
            public const string UI_TIME_DAYS_SHORT_TEXT = "UI/UI_TIME_DAYS_SHORT_TEXT";
            public const string UI_TIME_HOURS_SHORT_TEXT = "UI/UI_TIME_HOURS_SHORT_TEXT";
            public const string UI_TIME_MINS_SHORT_TEXT = "UI/UI_TIME_MINS_SHORT_TEXT";
            public const string UI_REST_UNTIL_TEXT = "UI/UI_REST_UNTIL_TEXT";
            public const string UI_REST_HOURS_TEXT = "UI/UI_REST_HOURS_TEXT";
            public const string UI_REST_REST_FOR = "UI/UI_REST_REST_FOR";
            /// <summary>
            /// Short unit labels for kilo, pound, liter and gallon, the same four units as the
            /// HARBOUR per-unit suffixes.
            /// </summary>
            public const string UI_UNIT_KILO_SHORT_TEXT = "UI/UI_UNIT_KILO_SHORT_TEXT";
            public const string UI_UNIT_POUND_SHORT_TEXT = "UI/UI_UNIT_POUND_SHORT_TEXT";
            public const string UI_UNIT_LITER_SHORT_TEXT = "UI/UI_UNIT_LITER_SHORT_TEXT";
            public const string UI_UNIT_GALLON_SHORT_TEXT = "UI/UI_UNIT_GALLON_SHORT_TEXT";
            /// <summary>
            /// Storage window headers for the warehouse, the buoy basket and the fridge. Device
            /// names such as DEVICES.FRIDGE_NAME are separate terms.
            /// </summary>
            public const string UI_STORAGE_WINDOW_WAREHOUSE_HEADER = "UI/UI_STORAGE_WINDOW_WAREHOUSE_HEADER";
            public const string UI_STORAGE_WINDOW_BUOY_BASKET_HEADER = "UI/UI_STORAGE_WINDOW_BUOY_BASKET_HEADER";
            public const string UI_STORAGE_WINDOW_FRIDGE_HEADER = "UI/UI_STORAGE_WINDOW_FRIDGE_HEADER";
            /// <summary>
            /// Tutorial start confirmation and continue button, declared in UI even though the
            /// tutorial's own texts are TUTORIAL keys.
            /// </summary>
            public const string UI_TUTORIAL_START_CONFIRMATION_TEXT = "UI/UI_TUTORIAL_START_CONFIRMATION_TEXT";
            public const string UI_TUTORIAL_CONTINUE_BUTTON_TEXT = "UI/UI_TUTORIAL_CONTINUE_BUTTON_TEXT";
        }

        /// <summary>
        /// Tablet keys, 36 of them, each "TABLET/" plus the identifier: two buttons, screen
        /// headers, leaderboard labels, fines labels, inventory filters and upgrade status and
        /// filter labels.
        /// </summary>
        public static class TABLET
        {
            /// <summary>
            /// INVENTORY_BUTTON and VESSEL_UPGRADES_BUTTON are the two _BUTTON keys. Twelve
            /// _SCREEN_HEADER keys are spread through the class: six here, four after the
            /// leaderboard labels, and camera and manual after the fines labels.
            /// </summary>
            public const string INVENTORY_BUTTON = "TABLET/INVENTORY_BUTTON";
            public const string VESSEL_SCREEN_HEADER = "TABLET/VESSEL_SCREEN_HEADER";
            public const string VESSEL_INVENTORY_SCREEN_HEADER = "TABLET/VESSEL_INVENTORY_SCREEN_HEADER";
            public const string VESSEL_UPGRADES_SCREEN_HEADER = "TABLET/VESSEL_UPGRADES_SCREEN_HEADER";
            public const string CURRENT_MISSION_SCREEN_HEADER = "TABLET/CURRENT_MISSION_SCREEN_HEADER";
            public const string NOTIFICATIONS_SCREEN_HEADER = "TABLET/NOTIFICATIONS_SCREEN_HEADER";
            public const string LEADERBOARDS_SCREEN_HEADER = "TABLET/LEADERBOARDS_SCREEN_HEADER";
            public const string VESSEL_UPGRADES_BUTTON = "TABLET/VESSEL_UPGRADES_BUTTON";
            /// <summary>
            /// Leaderboard labels: a seasons header, rank and captain/vessel column headers, a
            /// season label, a short captain title and an all-seasons button.
            /// </summary>
            public const string LEADERBOARDS_HEADER_SEASONS = "TABLET/LEADERBOARDS_HEADER_SEASONS";
            public const string LEADERBOARDS_TABLE_RANK_HEADER = "TABLET/LEADERBOARDS_TABLE_RANK_HEADER";
            public const string LEADERBOARDS_TABLE_CAPTAIN_VESSEL_HEADER = "TABLET/LEADERBOARDS_TABLE_CAPTAIN_VESSEL_HEADER";
            public const string LEADERBOARDS_SEASON = "TABLET/LEADERBOARDS_SEASON";
            public const string LEADERBOARDS_CAPTAIN_TITLE_SHORT = "TABLET/LEADERBOARDS_CAPTAIN_TITLE_SHORT";
            public const string LEADERBOARDS_BUTTON_ALL_SEASONS = "TABLET/LEADERBOARDS_BUTTON_ALL_SEASONS";
            public const string MAP_SCREEN_HEADER = "TABLET/MAP_SCREEN_HEADER";
            public const string HIRING_CREW_SCREEN_HEADER = "TABLET/HIRING_CREW_SCREEN_HEADER";
            public const string CREW_SCREEN_HEADER = "TABLET/CREW_SCREEN_HEADER";
            public const string CAPTAIN_SKILLS_SCREEN_HEADER = "TABLET/CAPTAIN_SKILLS_SCREEN_HEADER";
            /// <summary>
            /// Fines screen labels for overall fines, an unpaid fine, a paid fine and fines to pay.
            /// </summary>
            public const string FINES_SCREEN_OVERALL_FINES_LABEL = "TABLET/FINES_SCREEN_OVERALL_FINES_LABEL";
            public const string FINES_SCREEN_UNPAID_FINE_LABEL = "TABLET/FINES_SCREEN_UNPAID_FINE_LABEL";
            public const string FINES_SCREEN_PAID_FINE_LABEL = "TABLET/FINES_SCREEN_PAID_FINE_LABEL";
            public const string FINES_SCREEN_FINES_TO_PAY_LABEL = "TABLET/FINES_SCREEN_FINES_TO_PAY_LABEL";
            public const string CAMERA_SCREEN_HEADER = "TABLET/CAMERA_SCREEN_HEADER";
            public const string MANUAL_SCREEN_HEADER = "TABLET/MANUAL_SCREEN_HEADER";
            public const string YOUR_CREW_LABEL = "TABLET/YOUR_CREW_LABEL";
            /// <summary>
            /// Four inventory filters: buoys, baits, pots and warehouse.
            /// </summary>
            public const string VESSEL_INVENTORY_FILTER_BUOYS = "TABLET/VESSEL_INVENTORY_FILTER_BUOYS";
            public const string VESSEL_INVENTORY_FILTER_BAITS = "TABLET/VESSEL_INVENTORY_FILTER_BAITS";
            public const string VESSEL_INVENTORY_FILTER_POTS = "TABLET/VESSEL_INVENTORY_FILTER_POTS";
            public const string VESSEL_INVENTORY_FILTER_WAREHOUSE = "TABLET/VESSEL_INVENTORY_FILTER_WAREHOUSE";
            /// <summary>
            /// Upgrade status labels: available, owned, locked and too expensive. The filter labels
            /// below cover available, owned and locked, so the too-expensive status has a label but
            /// no filter.
            /// </summary>
            public const string UPGRADES_AVAILABLE_LABEL = "TABLET/UPGRADES_AVAILABLE_LABEL";
            public const string UPGRADES_OWNED_LABEL = "TABLET/UPGRADES_OWNED_LABEL";
            public const string UPGRADES_LOCKED_LABEL = "TABLET/UPGRADES_LOCKED_LABEL";
            public const string UPGRADES_TOO_EXPENSIVE_LABEL = "TABLET/UPGRADES_TOO_EXPENSIVE_LABEL";
            public const string UPGRADES_FILTER_AVAILABLE_LABEL = "TABLET/UPGRADES_FILTER_AVAILABLE_LABEL";
            public const string UPGRADES_FILTER_OWNED_LABEL = "TABLET/UPGRADES_FILTER_OWNED_LABEL";
            public const string UPGRADES_FILTER_LOCKED_LABEL = "TABLET/UPGRADES_FILTER_LOCKED_LABEL";
        }

        /// <summary>
        /// Nine message-in-a-bottle texts numbered 01 to 09 with two-digit padding.
        /// </summary>
        public static class KICKSTARTER
        {
            /// <summary>
            /// A key built from a number n must pad it. With n = 7 the key is
            /// "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_07_TEXT", while the unpadded
            /// "..._7_TEXT" is not one of these constants. Valid n here is 1 to 9.
            /// </summary>
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_01_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_01_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_02_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_02_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_03_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_03_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_04_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_04_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_05_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_05_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_06_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_06_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_07_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_07_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_08_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_08_TEXT";
            public const string KICKSTARTER_MESSAGE_IN_A_BOTTLE_09_TEXT = "KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_09_TEXT";
        }

        /// <summary>
        /// Achievement, trading card and badge texts: 23 achievement names, 23 achievement
        /// descriptions, 5 card names, 5 card descriptions, a foil badge and 5 badge levels, 62
        /// keys in all.
        /// </summary>
        public static class STEAM
        {
            /// <summary>
            /// Achievement names share the fixed 11_ segment followed by an unpadded index from 0
            /// to 22. Index 10 gives "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_10". Unlike the
            /// KICKSTARTER and PARTICIPANTS keys, these indexes start at 0 and are not padded, so
            /// the two formatting rules must not be mixed.
            /// </summary>
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_0 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_0";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_1 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_1";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_2 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_2";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_3 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_3";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_4 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_4";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_5 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_5";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_6 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_6";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_7 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_7";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_8 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_8";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_9 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_9";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_10 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_10";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_11 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_11";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_12 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_12";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_13 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_13";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_14 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_14";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_15 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_15";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_16 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_16";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_17 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_17";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_18 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_18";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_19 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_19";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_20 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_20";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_21 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_21";
            public const string STEAM_NEW_ACHIEVEMENT_NAME_11_22 = "STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_22";
            /// <summary>
            /// Descriptions use the same 0 to 22 range after the same segment. Name index i and
            /// description index i correspond by name, e.g. _NAME_11_5 and _DESC_11_5.
            /// </summary>
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_0 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_0";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_1 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_1";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_2 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_2";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_3 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_3";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_4 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_4";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_5 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_5";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_6 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_6";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_7 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_7";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_8 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_8";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_9 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_9";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_10 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_10";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_11 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_11";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_12 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_12";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_13 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_13";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_14 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_14";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_15 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_15";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_16 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_16";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_17 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_17";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_18 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_18";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_19 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_19";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_20 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_20";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_21 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_21";
            public const string STEAM_NEW_ACHIEVEMENT_DESC_11_22 = "STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_22";
            /// <summary>
            /// Card names and descriptions are numbered 1 to 5, one-based, unlike the zero-based
            /// achievement indexes above.
            /// </summary>
            public const string STEAM_CARD_NAME_1 = "STEAM/STEAM_CARD_NAME_1";
            public const string STEAM_CARD_NAME_2 = "STEAM/STEAM_CARD_NAME_2";
            public const string STEAM_CARD_NAME_3 = "STEAM/STEAM_CARD_NAME_3";
            public const string STEAM_CARD_NAME_4 = "STEAM/STEAM_CARD_NAME_4";
            public const string STEAM_CARD_NAME_5 = "STEAM/STEAM_CARD_NAME_5";
            public const string STEAM_CARD_DESCRIPTION_1 = "STEAM/STEAM_CARD_DESCRIPTION_1";
            public const string STEAM_CARD_DESCRIPTION_2 = "STEAM/STEAM_CARD_DESCRIPTION_2";
            public const string STEAM_CARD_DESCRIPTION_3 = "STEAM/STEAM_CARD_DESCRIPTION_3";
            public const string STEAM_CARD_DESCRIPTION_4 = "STEAM/STEAM_CARD_DESCRIPTION_4";
            public const string STEAM_CARD_DESCRIPTION_5 = "STEAM/STEAM_CARD_DESCRIPTION_5";
            /// <summary>
            /// Badge keys: FOIL, then LEVEL_1 to LEVEL_5.
            /// </summary>
            public const string STEAM_BADGE_FOIL = "STEAM/STEAM_BADGE_FOIL";
            public const string STEAM_BADGE_LEVEL_1 = "STEAM/STEAM_BADGE_LEVEL_1";
            public const string STEAM_BADGE_LEVEL_2 = "STEAM/STEAM_BADGE_LEVEL_2";
            public const string STEAM_BADGE_LEVEL_3 = "STEAM/STEAM_BADGE_LEVEL_3";
            public const string STEAM_BADGE_LEVEL_4 = "STEAM/STEAM_BADGE_LEVEL_4";
            public const string STEAM_BADGE_LEVEL_5 = "STEAM/STEAM_BADGE_LEVEL_5";
        }

        /// <summary>
        /// Input action descriptions and button names, each "INPUT/" plus the identifier. Eight
        /// groups open with a _CATEGORY key: CHARACTER, CRANE, SHIP, MANUAL, MAP, CRAB_SORTING,
        /// GRAPPLING_HOOK_MINIGAME and GAMEPLAY. The UI_ group and the loose keys at the start and
        /// end have no category key.
        /// </summary>
        public static class INPUT
        {
            /// <summary>
            /// A fallback description text, then mouse and right-alt button names. These are
            /// separate terms from KEYBOARD.LEFT_MOUSE_BUTTON, KEYBOARD.RIGHT_MOUSE_BUTTON and
            /// KEYBOARD.RIGHT_ALT, so changing a translation in one category leaves the other as it
            /// was.
            /// </summary>
            public const string NO_DESCRIPTION_PROVIDED = "INPUT/NO_DESCRIPTION_PROVIDED";
            public const string LEFT_MOUSE_BUTTON_NAME = "INPUT/LEFT_MOUSE_BUTTON_NAME";
            public const string RIGHT_MOUSE_BUTTON_NAME = "INPUT/RIGHT_MOUSE_BUTTON_NAME";
            public const string RIGHT_ALT_BUTTON_NAME = "INPUT/RIGHT_ALT_BUTTON_NAME";

            /// <summary>
            /// UI navigation descriptions: submit, cancel, horizontal and vertical axes, map key
            /// and guidebook key. UI_MAP_KEY_DESCRIPTION, CHARACTER_MAP_DESCRIPTION and
            /// GAMEPLAY_MAP_KEY_DESCRIPTION are three separate map-related terms.
            /// </summary>
            public const string UI_SUBMIT_DESCRIPTION = "INPUT/UI_SUBMIT_DESCRIPTION";
            public const string UI_CANCEL_DESCRIPTION = "INPUT/UI_CANCEL_DESCRIPTION";
            public const string UI_HORIZONTAL_DESCRIPTION = "INPUT/UI_HORIZONTAL_DESCRIPTION";
            public const string UI_VERTICAL_DESCRIPTION = "INPUT/UI_VERTICAL_DESCRIPTION";
            public const string UI_MAP_KEY_DESCRIPTION = "INPUT/UI_MAP_KEY_DESCRIPTION";
            public const string UI_GUIDEBOOK_KEY_DESCRIPTION = "INPUT/UI_GUIDEBOOK_KEY_DESCRIPTION";

            /// <summary>
            /// Character controls: the category key, four movement directions, map, jump, sprint,
            /// flashlight, two interact variants, drop, throw and crouch, then the
            /// CHARACTER_PLAYER_ keys.
            /// </summary>
            public const string CHARACTER_CATEGORY = "INPUT/CHARACTER_CATEGORY";
            public const string CHARACTER_LEFT_DESCRIPTION = "INPUT/CHARACTER_LEFT_DESCRIPTION";
            public const string CHARACTER_RIGHT_DESCRIPTION = "INPUT/CHARACTER_RIGHT_DESCRIPTION";
            public const string CHARACTER_BACKWARD_DESCRIPTION = "INPUT/CHARACTER_BACKWARD_DESCRIPTION";
            public const string CHARACTER_FORWARD_DESCRIPTION = "INPUT/CHARACTER_FORWARD_DESCRIPTION";
            public const string CHARACTER_MAP_DESCRIPTION = "INPUT/CHARACTER_MAP_DESCRIPTION";
            public const string CHARACTER_JUMP_DESCRIPTION = "INPUT/CHARACTER_JUMP_DESCRIPTION";
            public const string CHARACTER_SPRINT_DESCRIPTION = "INPUT/CHARACTER_SPRINT_DESCRIPTION";
            public const string CHARACTER_FLASHLIGHT_DESCRIPTION = "INPUT/CHARACTER_FLASHLIGHT_DESCRIPTION";
            public const string CHARACTER_INTERACT_DESCRIPTION = "INPUT/CHARACTER_INTERACT_DESCRIPTION";
            public const string CHARACTER_ALTERNATIVE_INTERACT_DESCRIPTION = "INPUT/CHARACTER_ALTERNATIVE_INTERACT_DESCRIPTION";
            public const string CHARACTER_DROP_ITEM_DESCRIPTION = "INPUT/CHARACTER_DROP_ITEM_DESCRIPTION";
            public const string CHARACTER_THROW_ITEM_DESCRIPTION = "INPUT/CHARACTER_THROW_ITEM_DESCRIPTION";
            public const string CHARACTER_CROUCH_DESCRIPTION = "INPUT/CHARACTER_CROUCH_DESCRIPTION";
            /// <summary>
            /// The pause and axis descriptions (horizontal, vertical, mouse X, mouse Y) use the
            /// CHARACTER_PLAYER_ prefix, while the directions above use plain CHARACTER_. Code that
            /// maps an action name to a key by prefix must handle both forms.
            /// </summary>
            public const string CHARACTER_PLAYER_INPUT_PAUSE_DESCRIPTION = "INPUT/CHARACTER_PLAYER_INPUT_PAUSE_DESCRIPTION";
            public const string CHARACTER_PLAYER_HORIZONTAL_DESCRIPTION = "INPUT/CHARACTER_PLAYER_HORIZONTAL_DESCRIPTION";
            public const string CHARACTER_PLAYER_VERTICAL_DESCRIPTION = "INPUT/CHARACTER_PLAYER_VERTICAL_DESCRIPTION";
            public const string CHARACTER_PLAYER_MOUSE_X_DESCRIPTION = "INPUT/CHARACTER_PLAYER_MOUSE_X_DESCRIPTION";
            public const string CHARACTER_PLAYER_MOUSE_Y_DESCRIPTION = "INPUT/CHARACTER_PLAYER_MOUSE_Y_DESCRIPTION";

            /// <summary>
            /// Crane controls: the category key, two axes, four directions, camera switch, move up
            /// and down, use and exit.
            /// </summary>
            public const string CRANE_CATEGORY = "INPUT/CRANE_CATEGORY";
            public const string CRANE_HORIZONTAL_DESCRIPTION = "INPUT/CRANE_HORIZONTAL_DESCRIPTION";
            public const string CRANE_VERTICAL_DESCRIPTION = "INPUT/CRANE_VERTICAL_DESCRIPTION";
            public const string CRANE_RIGHT_DESCRIPTION = "INPUT/CRANE_RIGHT_DESCRIPTION";
            public const string CRANE_LEFT_DESCRIPTION = "INPUT/CRANE_LEFT_DESCRIPTION";
            public const string CRANE_FORWARD_DESCRIPTION = "INPUT/CRANE_FORWARD_DESCRIPTION";
            public const string CRANE_BACKWARD_DESCRIPTION = "INPUT/CRANE_BACKWARD_DESCRIPTION";
            public const string CRANE_SWITCH_CAMERA_DESCRIPTION = "INPUT/CRANE_SWITCH_CAMERA_DESCRIPTION";
            public const string CRANE_MOVE_UP_DESCRIPTION = "INPUT/CRANE_MOVE_UP_DESCRIPTION";
            public const string CRANE_MOVE_DOWN_DESCRIPTION = "INPUT/CRANE_MOVE_DOWN_DESCRIPTION";
            public const string CRANE_USE_DESCRIPTION = "INPUT/CRANE_USE_DESCRIPTION";
            public const string CRANE_EXIT_DESCRIPTION = "INPUT/CRANE_EXIT_DESCRIPTION";

            /// <summary>
            /// Ship controls: the category key, a horizontal axis with left and right, camera
            /// rotate and switch, speed up and down, the fast-travel map and exit.
            /// </summary>
            public const string SHIP_CATEGORY = "INPUT/SHIP_CATEGORY";
            public const string SHIP_HORIZONTAL_DESCRIPTION = "INPUT/SHIP_HORIZONTAL_DESCRIPTION";
            public const string SHIP_LEFT_DESCRIPTION = "INPUT/SHIP_LEFT_DESCRIPTION";
            public const string SHIP_RIGHT_DESCRIPTION = "INPUT/SHIP_RIGHT_DESCRIPTION";
            public const string SHIP_ROTATE_CAMERA_DESCRIPTION = "INPUT/SHIP_ROTATE_CAMERA_DESCRIPTION";
            public const string SHIP_SWITCH_CAMERA_DESCRIPTION = "INPUT/SHIP_SWITCH_CAMERA_DESCRIPTION";
            public const string SHIP_SPEED_UP_DESCRIPTION = "INPUT/SHIP_SPEED_UP_DESCRIPTION";
            public const string SHIP_SPEED_DOWN_DESCRIPTION = "INPUT/SHIP_SPEED_DOWN_DESCRIPTION";
            public const string SHIP_FAST_TRAVEL_MAP_DESCRIPTION = "INPUT/SHIP_FAST_TRAVEL_MAP_DESCRIPTION";
            public const string SHIP_EXIT_DESCRIPTION = "INPUT/SHIP_EXIT_DESCRIPTION";

            /// <summary>
            /// The manual and map contexts each have a category key and a single close description.
            /// </summary>
            public const string MANUAL_CATEGORY = "INPUT/MANUAL_CATEGORY";
            public const string MANUAL_CLOSE_DESCRIPTION = "INPUT/MANUAL_CLOSE_DESCRIPTION";

            public const string MAP_CATEGORY = "INPUT/MAP_CATEGORY";
            public const string MAP_CLOSE_DESCRIPTION = "INPUT/MAP_CLOSE_DESCRIPTION";

            /// <summary>
            /// Crab sorting controls: category, exit, a zoom axis with zoom in and out, flip, size
            /// reference, rotate, grab, good crab, bad crab, undo and take.
            /// </summary>
            public const string CRAB_SORTING_CATEGORY = "INPUT/CRAB_SORTING_CATEGORY";
            public const string CRAB_SORTING_EXIT_DESCRIPTION = "INPUT/CRAB_SORTING_EXIT_DESCRIPTION";
            public const string CRAB_SORTING_ZOOM_DESCRIPTION = "INPUT/CRAB_SORTING_ZOOM_DESCRIPTION";
            public const string CRAB_SORTING_ZOOM_IN_DESCRIPTION = "INPUT/CRAB_SORTING_ZOOM_IN_DESCRIPTION";
            public const string CRAB_SORTING_ZOOM_OUT_DESCRIPTION = "INPUT/CRAB_SORTING_ZOOM_OUT_DESCRIPTION";
            public const string CRAB_SORTING_FLIP_DESCRIPTION = "INPUT/CRAB_SORTING_FLIP_DESCRIPTION";
            public const string CRAB_SORTING_SIZE_REFERENCE_DESCRIPTION = "INPUT/CRAB_SORTING_SIZE_REFERENCE_DESCRIPTION";
            public const string CRAB_SORTING_ROTATE_DESCRIPTION = "INPUT/CRAB_SORTING_ROTATE_DESCRIPTION";
            public const string CRAB_SORTING_GRAB_DESCRIPTION = "INPUT/CRAB_SORTING_GRAB_DESCRIPTION";
            public const string CRAB_SORTING_GOOD_CRAB_DESCRIPTION = "INPUT/CRAB_SORTING_GOOD_CRAB_DESCRIPTION";
            public const string CRAB_SORTING_BAD_CRAB_DESCRIPTION = "INPUT/CRAB_SORTING_BAD_CRAB_DESCRIPTION";
            public const string CRAB_SORTING_UNDO_DESCRIPTION = "INPUT/CRAB_SORTING_UNDO_DESCRIPTION";
            public const string CRAB_SORTING_TAKE_DESCRIPTION = "INPUT/CRAB_SORTING_TAKE_DESCRIPTION";

            /// <summary>
            /// Grappling-hook controls. The category key carries _MINIGAME, but the six action keys
            /// use only the GRAPPLING_HOOK_ prefix. Dropping _CATEGORY from the category value
            /// gives GRAPPLING_HOOK_MINIGAME, which none of the action keys starts with, so member
            /// keys can't be derived from the category this way.
            /// </summary>
            public const string GRAPPLING_HOOK_MINIGAME_CATEGORY = "INPUT/GRAPPLING_HOOK_MINIGAME_CATEGORY";
            public const string GRAPPLING_HOOK_EXIT_DESCRIPTION = "INPUT/GRAPPLING_HOOK_EXIT_DESCRIPTION";
            public const string GRAPPLING_HOOK_CANCEL_THROW_DESCRIPTION = "INPUT/GRAPPLING_HOOK_CANCEL_THROW_DESCRIPTION";
            public const string GRAPPLING_HOOK_THROW_DESCRIPTION = "INPUT/GRAPPLING_HOOK_THROW_DESCRIPTION";
            public const string GRAPPLING_HOOK_RECOVER_DESCRIPTION = "INPUT/GRAPPLING_HOOK_RECOVER_DESCRIPTION";
            public const string GRAPPLING_HOOK_PULL_LEFT_DESCRIPTION = "INPUT/GRAPPLING_HOOK_PULL_LEFT_DESCRIPTION";
            public const string GRAPPLING_HOOK_PULL_RIGHT_DESCRIPTION = "INPUT/GRAPPLING_HOOK_PULL_RIGHT_DESCRIPTION";

            /// <summary>
            /// Gameplay controls: category, tab, map key, rest time, pause, controls panel and skip
            /// tutorial step. GAMEPLAY_SKIP_TUTORIAL_STEP is the one key in this group without the
            /// _DESCRIPTION ending.
            /// </summary>
            public const string GAMEPLAY_CATEGORY = "INPUT/GAMEPLAY_CATEGORY";
            public const string GAMEPLAY_TAB_DESCRIPTION = "INPUT/GAMEPLAY_TAB_DESCRIPTION";
            public const string GAMEPLAY_MAP_KEY_DESCRIPTION = "INPUT/GAMEPLAY_MAP_KEY_DESCRIPTION";
            public const string GAMEPLAY_REST_TIME_DESCRIPTION = "INPUT/GAMEPLAY_REST_TIME_DESCRIPTION";
            public const string GAMEPLAY_PAUSE_DESCRIPTION = "INPUT/GAMEPLAY_PAUSE_DESCRIPTION";
            public const string GAMEPLAY_CONTROLS_PANEL_DESCRIPTION = "INPUT/GAMEPLAY_CONTROLS_PANEL_DESCRIPTION";
            public const string GAMEPLAY_SKIP_TUTORIAL_STEP = "INPUT/GAMEPLAY_SKIP_TUTORIAL_STEP";

            /// <summary>
            /// This key and the bug-report description two lines down sit outside every category
            /// group and have no _CATEGORY key of their own.
            /// </summary>
            public const string CREW_MANAGMENT_TOGGLE = "INPUT/CREW_MANAGMENT_TOGGLE";

            public const string SYSTEM_REPORT_BUG_DESCRIPTION = "INPUT/SYSTEM_REPORT_BUG_DESCRIPTION";
        }

        /// <summary>
        /// Display names for keys and mouse buttons, 61 in all: 26 letters, then 35 named keys.
        /// Each value is "KEYBOARD/" plus a key name that equals the identifier, except for the
        /// three keypad symbol keys.
        /// </summary>
        public static class KEYBOARD
        {
            /// <summary>
            /// Letter keys A to Z. Each value is the category plus the letter itself, so KEYBOARD.Q
            /// is "KEYBOARD/Q".
            /// </summary>
            public const string A = "KEYBOARD/A";
            public const string B = "KEYBOARD/B";
            public const string C = "KEYBOARD/C";
            public const string D = "KEYBOARD/D";
            public const string E = "KEYBOARD/E";
            public const string F = "KEYBOARD/F";
            public const string G = "KEYBOARD/G";
            public const string H = "KEYBOARD/H";
            public const string I = "KEYBOARD/I";
            public const string J = "KEYBOARD/J";
            public const string K = "KEYBOARD/K";
            public const string L = "KEYBOARD/L";
            public const string M = "KEYBOARD/M";
            public const string N = "KEYBOARD/N";
            public const string O = "KEYBOARD/O";
            public const string P = "KEYBOARD/P";
            public const string Q = "KEYBOARD/Q";
            public const string R = "KEYBOARD/R";
            public const string S = "KEYBOARD/S";
            public const string T = "KEYBOARD/T";
            public const string U = "KEYBOARD/U";
            public const string V = "KEYBOARD/V";
            public const string W = "KEYBOARD/W";
            public const string X = "KEYBOARD/X";
            public const string Y = "KEYBOARD/Y";
            public const string Z = "KEYBOARD/Z";
            /// <summary>
            /// Named keys, listed in ordinal order of their values. BACKSPACE precedes BACK_QUOTE
            /// because 'S' sorts before '_', and "KEYPAD_*" precedes "KEYPAD_BACK_QUOTE" because
            /// '*' sorts before 'B'. New keys inserted in the same order keep the list easy to
            /// scan; the order has no effect at run time.
            /// </summary>
            public const string BACKSPACE = "KEYBOARD/BACKSPACE";
            public const string BACK_QUOTE = "KEYBOARD/BACK_QUOTE";
            public const string CAPS_LOCK = "KEYBOARD/CAPS_LOCK";
            public const string CLEAR = "KEYBOARD/CLEAR";
            public const string DELETE = "KEYBOARD/DELETE";
            public const string DOWN_ARROW = "KEYBOARD/DOWN_ARROW";
            public const string END = "KEYBOARD/END";
            public const string HOME = "KEYBOARD/HOME";
            public const string INSERT = "KEYBOARD/INSERT";
            /// <summary>
            /// Identifiers can't contain *, + or -, so these three carry numbers in their place:
            /// KEYPAD___1 is "KEYBOARD/KEYPAD_*", KEYPAD___2 is "KEYBOARD/KEYPAD_+" and KEYPAD___3
            /// is "KEYBOARD/KEYPAD_-". The digit does not encode the symbol. Code mapping a key to
            /// its term must go by the value, not derive it from the identifier.
            /// </summary>
            public const string KEYPAD___1 = "KEYBOARD/KEYPAD_*";
            public const string KEYPAD___2 = "KEYBOARD/KEYPAD_+";
            public const string KEYPAD___3 = "KEYBOARD/KEYPAD_-";
            public const string KEYPAD_BACK_QUOTE = "KEYBOARD/KEYPAD_BACK_QUOTE";
            public const string KEYPAD_ENTER = "KEYBOARD/KEYPAD_ENTER";
            public const string LEFT_ALT = "KEYBOARD/LEFT_ALT";
            public const string LEFT_ARROW = "KEYBOARD/LEFT_ARROW";
            public const string LEFT_CONTROL = "KEYBOARD/LEFT_CONTROL";
            /// <summary>
            /// Mouse buttons appear among the keyboard keys: left and right by name, and the others
            /// by number from MOUSE_BUTTON_3 to MOUSE_BUTTON_5.
            /// </summary>
            public const string LEFT_MOUSE_BUTTON = "KEYBOARD/LEFT_MOUSE_BUTTON";
            public const string LEFT_SHIFT = "KEYBOARD/LEFT_SHIFT";
            public const string MOUSE_BUTTON_3 = "KEYBOARD/MOUSE_BUTTON_3";
            public const string MOUSE_BUTTON_4 = "KEYBOARD/MOUSE_BUTTON_4";
            public const string MOUSE_BUTTON_5 = "KEYBOARD/MOUSE_BUTTON_5";
            public const string NUMLOCK = "KEYBOARD/NUMLOCK";
            public const string PAGE_DOWN = "KEYBOARD/PAGE_DOWN";
            public const string PAGE_UP = "KEYBOARD/PAGE_UP";
            public const string PAUSE = "KEYBOARD/PAUSE";
            public const string RETURN = "KEYBOARD/RETURN";
            public const string RIGHT_ALT = "KEYBOARD/RIGHT_ALT";
            public const string RIGHT_ARROW = "KEYBOARD/RIGHT_ARROW";
            public const string RIGHT_CONTROL = "KEYBOARD/RIGHT_CONTROL";
            public const string RIGHT_MOUSE_BUTTON = "KEYBOARD/RIGHT_MOUSE_BUTTON";
            public const string RIGHT_SHIFT = "KEYBOARD/RIGHT_SHIFT";
            public const string SPACE = "KEYBOARD/SPACE";
            public const string TAB = "KEYBOARD/TAB";
            public const string UP_ARROW = "KEYBOARD/UP_ARROW";
        }

        /// <summary>
        /// Settings screen keys, 50 of them, each "SETTINGS/" plus the identifier. They cover four
        /// tabs, graphics and game option labels, display modes, key-binding texts, volume labels,
        /// a header, and quality and water level names. The plain ScriptTerms.Settings string at
        /// the top is a different term.
        /// </summary>
        public static class SETTINGS
        {
            /// <summary>
            /// Four tab names: game, graphics, controls and audio.
            /// </summary>
            public const string SETTINGS_TAB_GAME = "SETTINGS/SETTINGS_TAB_GAME";
            public const string SETTINGS_TAB_GRAPHICS = "SETTINGS/SETTINGS_TAB_GRAPHICS";
            public const string SETTINGS_TAB_CONTROLS = "SETTINGS/SETTINGS_TAB_CONTROLS";
            public const string SETTINGS_TAB_AUDIO = "SETTINGS/SETTINGS_TAB_AUDIO";
            /// <summary>
            /// Graphics option labels: quality, field of view, resolution, brightness, volumetric
            /// clouds, vsync, gamma and display mode. The three display-mode values follow directly
            /// after them.
            /// </summary>
            public const string SETTINGS_LABEL_QUALITY = "SETTINGS/SETTINGS_LABEL_QUALITY";
            public const string SETTINGS_LABEL_FOV = "SETTINGS/SETTINGS_LABEL_FOV";
            public const string SETTINGS_LABEL_RESOLUTION = "SETTINGS/SETTINGS_LABEL_RESOLUTION";
            public const string SETTINGS_LABEL_BRIGHTNESS = "SETTINGS/SETTINGS_LABEL_BRIGHTNESS";
            public const string SETTINGS_LABEL_VOLUMETRIC_CLOUDS = "SETTINGS/SETTINGS_LABEL_VOLUMETRIC_CLOUDS";
            public const string SETTINGS_LABEL_VSYNC = "SETTINGS/SETTINGS_LABEL_VSYNC";
            public const string SETTINGS_LABEL_GAMMA = "SETTINGS/SETTINGS_LABEL_GAMMA";
            public const string SETTINGS_LABEL_DISPLAYMODE = "SETTINGS/SETTINGS_LABEL_DISPLAYMODE";
            /// <summary>
            /// Display modes: fullscreen, borderless fullscreen and windowed, one key each. A mode
            /// list built from these has to set its own order, since the constants carry no index.
            /// </summary>
            public const string SETTINGS_DISPLAYMODE_FULLSCREEN = "SETTINGS/SETTINGS_DISPLAYMODE_FULLSCREEN";
            public const string SETTINGS_DISPLAYMODE_BORDERLESS_FULLSCREEN = "SETTINGS/SETTINGS_DISPLAYMODE_BORDERLESS_FULLSCREEN";
            public const string SETTINGS_DISPLAYMODE_WINDOWED = "SETTINGS/SETTINGS_DISPLAYMODE_WINDOWED";
            /// <summary>
            /// Game option labels: language, keyboard layout, metric units, mouse sensitivity,
            /// camera acceleration and deceleration, water, time compression and invert Y axis. The
            /// water level names are separate keys at the end of this class.
            /// </summary>
            public const string SETTINGS_LABEL_LANGUAGE = "SETTINGS/SETTINGS_LABEL_LANGUAGE";
            public const string SETTINGS_LABEL_KEYBOARD_LAYOUT = "SETTINGS/SETTINGS_LABEL_KEYBOARD_LAYOUT";
            public const string SETTINGS_LABEL_USE_METRIC_UNIT_SYSTEM = "SETTINGS/SETTINGS_LABEL_USE_METRIC_UNIT_SYSTEM";
            public const string SETTINGS_LABEL_MOUSE_SENSITIVITY = "SETTINGS/SETTINGS_LABEL_MOUSE_SENSITIVITY";
            public const string SETTINGS_LABEL_CAMERA_ACCELERATION = "SETTINGS/SETTINGS_LABEL_CAMERA_ACCELERATION";
            public const string SETTINGS_LABEL_CAMERA_DECELERATION = "SETTINGS/SETTINGS_LABEL_CAMERA_DECELERATION";
            public const string SETTINGS_LABEL_WATER = "SETTINGS/SETTINGS_LABEL_WATER";
            public const string SETTINGS_LABEL_TIME_COMPRESSION = "SETTINGS/SETTINGS_LABEL_TIME_COMPRESSION";
            public const string SETTINGS_LABEL_INVERT_Y_AXIS = "SETTINGS/SETTINGS_LABEL_INVERT_Y_AXIS";
            /// <summary>
            /// Controls tab keys: a general header, a reset-controls button, a key-bindings header
            /// and a binding button label.
            /// </summary>
            public const string SETTINGS_HEADER_GENERAL = "SETTINGS/SETTINGS_HEADER_GENERAL";
            public const string SETTINGS_RESET_CONTROLS_BUTTON = "SETTINGS/SETTINGS_RESET_CONTROLS_BUTTON";
            public const string SETTINGS_HEADER_KEY_BINDINGS = "SETTINGS/SETTINGS_HEADER_KEY_BINDINGS";
            public const string SETTINGS_BINDING_BUTTON = "SETTINGS/SETTINGS_BINDING_BUTTON";
            /// <summary>
            /// Two popups, each a title and a description: one for a binding conflict and one for
            /// resetting the controls.
            /// </summary>
            public const string SETTINGS_CONFLICT_POPUP_TITLE = "SETTINGS/SETTINGS_CONFLICT_POPUP_TITLE";
            public const string SETTINGS_CONFLICT_POPUP_DESC = "SETTINGS/SETTINGS_CONFLICT_POPUP_DESC";
            public const string SETTINGS_RESET_CONTROLS_POPUP_TITLE = "SETTINGS/SETTINGS_RESET_CONTROLS_POPUP_TITLE";
            public const string SETTINGS_RESET_CONTROLS_POPUP_DESC = "SETTINGS/SETTINGS_RESET_CONTROLS_POPUP_DESC";
            /// <summary>
            /// Text for a binding with no key assigned, so an unbound action shows its own term
            /// instead of an empty string.
            /// </summary>
            public const string SETTINGS_EMPTY_BINDING = "SETTINGS/SETTINGS_EMPTY_BINDING";
            /// <summary>
            /// Four volume labels: master, music, SFX and UI.
            /// </summary>
            public const string SETTINGS_LABEL_MASTER_VOLUME = "SETTINGS/SETTINGS_LABEL_MASTER_VOLUME";
            public const string SETTINGS_LABEL_MUSIC_VOLUME = "SETTINGS/SETTINGS_LABEL_MUSIC_VOLUME";
            public const string SETTINGS_LABEL_SFX_VOLUME = "SETTINGS/SETTINGS_LABEL_SFX_VOLUME";
            public const string SETTINGS_LABEL_UI_VOLUME = "SETTINGS/SETTINGS_LABEL_UI_VOLUME";
            public const string SETTINGS_HEADER_LABEL = "SETTINGS/SETTINGS_HEADER_LABEL";
            /// <summary>
            /// Quality level names, seven keys, declared from FASTEST to FANTASTIC and then CUSTOM.
            /// Const fields have no index, so mapping a quality level number to these keys needs an
            /// explicit table. Relying on declaration order, for instance through reflection, is
            /// not promised by the runtime.
            /// </summary>
            public const string SETTINGS_QUALITY_FASTEST = "SETTINGS/SETTINGS_QUALITY_FASTEST";
            public const string SETTINGS_QUALITY_FAST = "SETTINGS/SETTINGS_QUALITY_FAST";
            public const string SETTINGS_QUALITY_SIMPLE = "SETTINGS/SETTINGS_QUALITY_SIMPLE";
            public const string SETTINGS_QUALITY_GOOD = "SETTINGS/SETTINGS_QUALITY_GOOD";
            public const string SETTINGS_QUALITY_BEAUTIFUL = "SETTINGS/SETTINGS_QUALITY_BEAUTIFUL";
            public const string SETTINGS_QUALITY_FANTASTIC = "SETTINGS/SETTINGS_QUALITY_FANTASTIC";
            public const string SETTINGS_QUALITY_CUSTOM = "SETTINGS/SETTINGS_QUALITY_CUSTOM";
            /// <summary>
            /// Water quality names, five keys, declared as HIGH, VERY_HIGH, MEDIUM, LOW, VERY_LOW,
            /// which is not a low-to-high order. Any mapping from a level to its key must list them
            /// explicitly, so the lowest level goes to SETTINGS_WATER_VERY_LOW, not to the first
            /// declared constant.
            /// </summary>
            public const string SETTINGS_WATER_HIGH = "SETTINGS/SETTINGS_WATER_HIGH";
            public const string SETTINGS_WATER_VERY_HIGH = "SETTINGS/SETTINGS_WATER_VERY_HIGH";
            public const string SETTINGS_WATER_MEDIUM = "SETTINGS/SETTINGS_WATER_MEDIUM";
            public const string SETTINGS_WATER_LOW = "SETTINGS/SETTINGS_WATER_LOW";
            public const string SETTINGS_WATER_VERY_LOW = "SETTINGS/SETTINGS_WATER_VERY_LOW";
        }

        /// <summary>
        /// Item name and description keys, 52 in all, mostly _NAME/_DESCRIPTION pairs. The
        /// SHOP_-prefixed keys are separate terms for the shop listing of some of the same items.
        /// </summary>
        public static class ITEMS
        {
            /// <summary>
            /// Bait comes in three kinds (HERRING, SAURY, SARDINES) and three forms (plain, BLOCK,
            /// CAN), each with a name and a description: 3 × 3 × 2 = 18 keys. The kind is the first
            /// word of each identifier. SARDINES is plural while the other two are singular, so a
            /// key built from a bait kind must use exactly these words.
            /// </summary>
            public const string HERRING_BAIT_NAME = "ITEMS/HERRING_BAIT_NAME";
            public const string HERRING_BAIT_DESCRIPTION = "ITEMS/HERRING_BAIT_DESCRIPTION";
            public const string SAURY_BAIT_NAME = "ITEMS/SAURY_BAIT_NAME";
            public const string SAURY_BAIT_DESCRIPTION = "ITEMS/SAURY_BAIT_DESCRIPTION";
            public const string SARDINES_BAIT_NAME = "ITEMS/SARDINES_BAIT_NAME";
            public const string SARDINES_BAIT_DESCRIPTION = "ITEMS/SARDINES_BAIT_DESCRIPTION";
            public const string HERRING_BAIT_BLOCK_NAME = "ITEMS/HERRING_BAIT_BLOCK_NAME";
            public const string HERRING_BAIT_BLOCK_DESCRIPTION = "ITEMS/HERRING_BAIT_BLOCK_DESCRIPTION";
            public const string SAURY_BAIT_BLOCK_NAME = "ITEMS/SAURY_BAIT_BLOCK_NAME";
            public const string SAURY_BAIT_BLOCK_DESCRIPTION = "ITEMS/SAURY_BAIT_BLOCK_DESCRIPTION";
            public const string SARDINES_BAIT_BLOCK_NAME = "ITEMS/SARDINES_BAIT_BLOCK_NAME";
            public const string SARDINES_BAIT_BLOCK_DESCRIPTION = "ITEMS/SARDINES_BAIT_BLOCK_DESCRIPTION";
            public const string HERRING_BAIT_CAN_NAME = "ITEMS/HERRING_BAIT_CAN_NAME";
            public const string HERRING_BAIT_CAN_DESCRIPTION = "ITEMS/HERRING_BAIT_CAN_DESCRIPTION";
            public const string SAURY_BAIT_CAN_NAME = "ITEMS/SAURY_BAIT_CAN_NAME";
            public const string SAURY_BAIT_CAN_DESCRIPTION = "ITEMS/SAURY_BAIT_CAN_DESCRIPTION";
            public const string SARDINES_BAIT_CAN_NAME = "ITEMS/SARDINES_BAIT_CAN_NAME";
            public const string SARDINES_BAIT_CAN_DESCRIPTION = "ITEMS/SARDINES_BAIT_CAN_DESCRIPTION";
            /// <summary>
            /// A buoy pair comes first. CRAB_CONTAINER_NAME and CRABS_PILE_NAME have a name key and
            /// no description key, and the crab item and crab pot pairs follow.
            /// </summary>
            public const string BUOY_NAME = "ITEMS/BUOY_NAME";
            public const string BUOY_DESCRIPTION = "ITEMS/BUOY_DESCRIPTION";
            public const string CRAB_CONTAINER_NAME = "ITEMS/CRAB_CONTAINER_NAME";
            public const string CRABS_PILE_NAME = "ITEMS/CRABS_PILE_NAME";
            public const string CRAB_ITEM_NAME = "ITEMS/CRAB_ITEM_NAME";
            public const string CRAB_ITEM_DESCRIPTION = "ITEMS/CRAB_ITEM_DESCRIPTION";
            public const string CRAB_POT_NAME = "ITEMS/CRAB_POT_NAME";
            public const string CRAB_POT_DESCRIPTION = "ITEMS/CRAB_POT_DESCRIPTION";
            /// <summary>
            /// The two hook items, grappling and winch, each have their own name and description
            /// pair.
            /// </summary>
            public const string GRAPPLING_HOOK_NAME = "ITEMS/GRAPPLING_HOOK_NAME";
            public const string GRAPPLING_HOOK_DESCRIPTION = "ITEMS/GRAPPLING_HOOK_DESCRIPTION";
            public const string WINCH_HOOK_NAME = "ITEMS/WINCH_HOOK_NAME";
            public const string WINCH_HOOK_DESCRIPTION = "ITEMS/WINCH_HOOK_DESCRIPTION";
            /// <summary>
            /// Shop listings. Bait appears here only in its BLOCK form, one pair per kind, followed
            /// by pot, buoy, container and grappling hook pairs. The shop container is
            /// SHOP_CONTAINER_ while the plain item is CRAB_CONTAINER_NAME, so this shop key can't
            /// be formed by putting SHOP_ in front of the item key, as works for the others.
            /// </summary>
            public const string SHOP_HERRING_BAIT_BLOCK_NAME = "ITEMS/SHOP_HERRING_BAIT_BLOCK_NAME";
            public const string SHOP_HERRING_BAIT_BLOCK_DESCRIPTION = "ITEMS/SHOP_HERRING_BAIT_BLOCK_DESCRIPTION";
            public const string SHOP_SAURY_BAIT_BLOCK_NAME = "ITEMS/SHOP_SAURY_BAIT_BLOCK_NAME";
            public const string SHOP_SAURY_BAIT_BLOCK_DESCRIPTION = "ITEMS/SHOP_SAURY_BAIT_BLOCK_DESCRIPTION";
            public const string SHOP_SARDINES_BAIT_BLOCK_NAME = "ITEMS/SHOP_SARDINES_BAIT_BLOCK_NAME";
            public const string SHOP_SARDINES_BAIT_BLOCK_DESCRIPTION = "ITEMS/SHOP_SARDINES_BAIT_BLOCK_DESCRIPTION";
            public const string SHOP_CRAB_POT_NAME = "ITEMS/SHOP_CRAB_POT_NAME";
            public const string SHOP_CRAB_POT_DESCRIPTION = "ITEMS/SHOP_CRAB_POT_DESCRIPTION";
            public const string SHOP_BUOY_NAME = "ITEMS/SHOP_BUOY_NAME";
            public const string SHOP_BUOY_DESCRIPTION = "ITEMS/SHOP_BUOY_DESCRIPTION";
            public const string SHOP_CONTAINER_NAME = "ITEMS/SHOP_CONTAINER_NAME";
            public const string SHOP_CONTAINER_DESCRIPTION = "ITEMS/SHOP_CONTAINER_DESCRIPTION";
            public const string SHOP_GRAPPLING_HOOK_NAME = "ITEMS/SHOP_GRAPPLING_HOOK_NAME";
            public const string SHOP_GRAPPLING_HOOK_DESCRIPTION = "ITEMS/SHOP_GRAPPLING_HOOK_DESCRIPTION";
            /// <summary>
            /// Repair kit and penetrating oil pairs, followed by their SHOP_ pairs. Both SHOP_ keys
            /// here are SHOP_ plus the item's own identifier.
            /// </summary>
            public const string POT_REPAIR_KIT_NAME = "ITEMS/POT_REPAIR_KIT_NAME";
            public const string POT_REPAIR_KIT_DESCRIPTION = "ITEMS/POT_REPAIR_KIT_DESCRIPTION";
            public const string PENETRATING_OIL_NAME = "ITEMS/PENETRATING_OIL_NAME";
            public const string PENETRATING_OIL_DESCRIPTION = "ITEMS/PENETRATING_OIL_DESCRIPTION";
            public const string SHOP_POT_REPAIR_KIT_NAME = "ITEMS/SHOP_POT_REPAIR_KIT_NAME";
            public const string SHOP_POT_REPAIR_KIT_DESCRIPTION = "ITEMS/SHOP_POT_REPAIR_KIT_DESCRIPTION";
            public const string SHOP_PENETRATING_OIL_NAME = "ITEMS/SHOP_PENETRATING_OIL_NAME";
            public const string SHOP_PENETRATING_OIL_DESCRIPTION = "ITEMS/SHOP_PENETRATING_OIL_DESCRIPTION";
        }

        /// <summary>
        /// Names and descriptions of on-board devices, 24 keys. They come in _NAME/_DESCRIPTION
        /// pairs except ASSORTMENT_UPPER_DOOR_DECKHOUSE_NAME, which has a name and no description.
        /// </summary>
        public static class DEVICES
        {
            public const string LAUNCHER_NAME = "DEVICES/LAUNCHER_NAME";
            public const string LAUNCHER_DESCRIPTION = "DEVICES/LAUNCHER_DESCRIPTION";
            public const string COILER_NAME = "DEVICES/COILER_NAME";
            public const string COILER_DESCRIPTION = "DEVICES/COILER_DESCRIPTION";
            public const string CRANE_NAME = "DEVICES/CRANE_NAME";
            public const string CRANE_DESCRIPTION = "DEVICES/CRANE_DESCRIPTION";
            public const string POT_DOOR_NAME = "DEVICES/POT_DOOR_NAME";
            public const string POT_DOOR_DESCRIPTION = "DEVICES/POT_DOOR_DESCRIPTION";
            /// <summary>
            /// ASSORTMENT_ door keys for the deckhouse door, the deckhouse upper door and the
            /// storage door.
            /// </summary>
            public const string ASSORTMENT_DOOR_DECKHOUSE_NAME = "DEVICES/ASSORTMENT_DOOR_DECKHOUSE_NAME";
            public const string ASSORTMENT_DOOR_DECKHOUSE_DESCRIPTION = "DEVICES/ASSORTMENT_DOOR_DECKHOUSE_DESCRIPTION";
            public const string ASSORTMENT_UPPER_DOOR_DECKHOUSE_NAME = "DEVICES/ASSORTMENT_UPPER_DOOR_DECKHOUSE_NAME";
            public const string ASSORTMENT_DOOR_STORAGE_NAME = "DEVICES/ASSORTMENT_DOOR_STORAGE_NAME";
            public const string ASSORTMENT_DOOR_STORAGE_DESCRIPTION = "DEVICES/ASSORTMENT_DOOR_STORAGE_DESCRIPTION";
            public const string SORTING_TABLE_NAME = "DEVICES/SORTING_TABLE_NAME";
            public const string SORTING_TABLE_DESCRIPTION = "DEVICES/SORTING_TABLE_DESCRIPTION";
            public const string METAL_BASKET_NAME = "DEVICES/METAL_BASKET_NAME";
            public const string METAL_BASKET_DESCRIPTION = "DEVICES/METAL_BASKET_DESCRIPTION";
            public const string FRIDGE_NAME = "DEVICES/FRIDGE_NAME";
            public const string FRIDGE_DESCRIPTION = "DEVICES/FRIDGE_DESCRIPTION";
            public const string HATCH_NAME = "DEVICES/HATCH_NAME";
            public const string HATCH_DESCRIPTION = "DEVICES/HATCH_DESCRIPTION";
            public const string MEAT_GRINDER_NAME = "DEVICES/MEAT_GRINDER_NAME";
            public const string MEAT_GRINDER_DESCRIPTION = "DEVICES/MEAT_GRINDER_DESCRIPTION";

            public const string LIGHT_SWITCH_NAME = "DEVICES/LIGHT_SWITCH_NAME";
            public const string LIGHT_SWITCH_DESCRIPTION = "DEVICES/LIGHT_SWITCH_DESCRIPTION";
        }

        /// <summary>
        /// Skill and upgrade texts: two unlock messages, three skill category names, tiered and
        /// untiered skills, and vessel and equipment upgrades. Every value starts with "SKILLS/",
        /// including the UPGRADES_ keys, so an upgrade's name key is "SKILLS/UPGRADES_...", not a
        /// HARBOUR or TABLET key.
        /// </summary>
        public static class SKILLS
        {
            /// <summary>
            /// Unlock feedback for not enough money and for a skill unlocked.
            /// HARBOUR.SKILLS_UNLOCKED_SUCCESSFULLY is a separate success term.
            /// </summary>
            public const string NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT = "SKILLS/NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT";
            public const string SKILL_UNLOCKED_TEXT = "SKILLS/SKILL_UNLOCKED_TEXT";

            /// <summary>
            /// Three category names head the skill runs: CAPTAINS_CONTACTS here, then
            /// DECKHANDS_KNOW_HOW and CREW_MANAGEMENT. Each skill key repeats its category in the
            /// identifier, e.g. SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_NAME.
            /// </summary>
            public const string SKILLS_CAPTAINS_CONTACTS_CATEGORY_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CATEGORY_NAME";

            /// <summary>
            /// Tiered skills use _TIER_n_NAME and _TIER_n_DESCRIPTION with n starting at 1. Shop
            /// discount, lower fines and cheaper towing have 3 tiers each, the incorrect-crabs
            /// limit and crab prices have 2, and longer season has no tier suffix. A key built from
            /// a tier number must not exceed that skill's count.
            /// </summary>
            public const string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_DESCRIPTION";

            public const string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_DESCRIPTION";

            public const string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_DESCRIPTION";

            /// <summary>
            /// These four identifiers are cut to 64 characters and end in _NAM and _DES, while the
            /// values keep the full ..._NAME and ..._DESCRIPTION. A search for the full term string
            /// finds the value here, not a matching identifier. When editing, leave the value
            /// intact, since the value is the term name.
            /// </summary>
            public const string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_NAM = "SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_DES = "SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_NAM = "SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_DES = "SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_DESCRIPTION";

            public const string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_DESCRIPTION";
            public const string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_DESCRIPTION";

            /// <summary>
            /// Longer season is a single skill with one name and one description and no tiers.
            /// </summary>
            public const string SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_NAME = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_NAME";
            public const string SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_DESCRIPTION = "SKILLS/SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_DESCRIPTION";

            /// <summary>
            /// Deckhands know-how skills. Faster hook pulling and farther hook throwing have no
            /// tiers, minimap range has 2 tiers, and fast-travel fuel usage and penetrating oil
            /// have 3 each. Bait close at hand and auto crab checking have no tiers.
            /// </summary>
            public const string SKILLS_DECKHANDS_KNOW_HOW_CATEGORY_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_CATEGORY_NAME";

            public const string SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_DESCRIPTION = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_DESCRIPTION";

            public const string SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_DESCRIPTION = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_DESCRIPTION";

            /// <summary>
            /// The description identifiers in this run end in _DESCRIPTIO, cut at 64 characters.
            /// Their values end in the full _DESCRIPTION.
            /// </summary>
            public const string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_DESCRIPTIO = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_DESCRIPTION";
            public const string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_DESCRIPTIO = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_DESCRIPTION";

            /// <summary>
            /// All six identifiers in this run are cut at 64 characters, to _NA and _DE. The values
            /// keep _NAME and _DESCRIPTION.
            /// </summary>
            public const string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_NA = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_DE = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_DESCRIPTION";
            public const string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_NA = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_DE = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_DESCRIPTION";
            public const string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_NA = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_DE = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_DESCRIPTION";

            /// <summary>
            /// The name identifiers fit in full. The description identifiers are cut at 64
            /// characters to _DESCRI, while their values end in _DESCRIPTION.
            /// </summary>
            public const string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_DESCRI = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_DESCRIPTION";
            public const string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_DESCRI = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_DESCRIPTION";
            public const string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_DESCRI = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_DESCRIPTION";

            public const string SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_DESCRIPTION = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_DESCRIPTION";

            public const string SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_NAME = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_NAME";
            public const string SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_DESCRIPTION = "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_DESCRIPTION";

            /// <summary>
            /// Crew management skills: faster crew and faster sorting with 3 tiers each, and
            /// increased crew with 4, the most of any skill here. Its last tier name is
            /// "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_NAME".
            /// </summary>
            public const string SKILLS_CREW_MANAGEMENT_CATEGORY_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_CATEGORY_NAME";

            public const string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_NAME";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_NAME";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_NAME";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_DESCRIPTION";

            public const string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_NAME";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_NAME";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_NAME";
            public const string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_DESCRIPTION";

            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_NAME";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_NAME";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_NAME";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_DESCRIPTION";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_NAME = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_NAME";
            public const string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_DESCRIPTION = "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_DESCRIPTION";

            /// <summary>
            /// Vessel upgrades, still in the SKILLS category: bigger cargo hold and bigger fuel
            /// tank, with 3 tiers each.
            /// </summary>
            public const string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_NAME = "SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_NAME";
            public const string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_DESCRIPTION";
            public const string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_NAME = "SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_NAME";
            public const string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_DESCRIPTION";
            public const string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_NAME = "SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_NAME";
            public const string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_DESCRIPTION";

            public const string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_NAME = "SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_NAME";
            public const string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_DESCRIPTION";
            public const string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_NAME = "SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_NAME";
            public const string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_DESCRIPTION";
            public const string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_NAME = "SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_NAME";
            public const string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_DESCRIPTION";

            /// <summary>
            /// Untiered upgrades, 12 name/description pairs, from extra buoy basket to smart
            /// coiler. MORE_POTS_SLOTS and MORE_POTS_SECOND_LEVEL are two separate upgrades with
            /// their own pairs.
            /// </summary>
            public const string UPGRADES_EXTRA_BUOY_BASKET_NAME = "SKILLS/UPGRADES_EXTRA_BUOY_BASKET_NAME";
            public const string UPGRADES_EXTRA_BUOY_BASKET_DESCRIPTION = "SKILLS/UPGRADES_EXTRA_BUOY_BASKET_DESCRIPTION";
            public const string UPGRADES_EXTRA_FRIDGE_NAME = "SKILLS/UPGRADES_EXTRA_FRIDGE_NAME";
            public const string UPGRADES_EXTRA_FRIDGE_DESCRIPTION = "SKILLS/UPGRADES_EXTRA_FRIDGE_DESCRIPTION";
            public const string UPGRADES_FRESH_BAITS_NAME = "SKILLS/UPGRADES_FRESH_BAITS_NAME";
            public const string UPGRADES_FRESH_BAITS_DESCRIPTION = "SKILLS/UPGRADES_FRESH_BAITS_DESCRIPTION";
            public const string UPGRADES_MORE_POTS_SLOTS_NAME = "SKILLS/UPGRADES_MORE_POTS_SLOTS_NAME";
            public const string UPGRADES_MORE_POTS_SLOTS_DESCRIPTION = "SKILLS/UPGRADES_MORE_POTS_SLOTS_DESCRIPTION";
            public const string UPGRADES_MORE_POTS_SECOND_LEVEL_NAME = "SKILLS/UPGRADES_MORE_POTS_SECOND_LEVEL_NAME";
            public const string UPGRADES_MORE_POTS_SECOND_LEVEL_DESCRIPTION = "SKILLS/UPGRADES_MORE_POTS_SECOND_LEVEL_DESCRIPTION";
            public const string UPGRADES_MORE_BUOYS_IN_BASKET_NAME = "SKILLS/UPGRADES_MORE_BUOYS_IN_BASKET_NAME";
            public const string UPGRADES_MORE_BUOYS_IN_BASKET_DESCRIPTION = "SKILLS/UPGRADES_MORE_BUOYS_IN_BASKET_DESCRIPTION";
            public const string UPGRADES_MORE_BAITS_IN_FRIDGE_NAME = "SKILLS/UPGRADES_MORE_BAITS_IN_FRIDGE_NAME";
            public const string UPGRADES_MORE_BAITS_IN_FRIDGE_DESCRIPTION = "SKILLS/UPGRADES_MORE_BAITS_IN_FRIDGE_DESCRIPTION";
            public const string UPGRADES_VESSEL_BETTER_GEARBOX_NAME = "SKILLS/UPGRADES_VESSEL_BETTER_GEARBOX_NAME";
            public const string UPGRADES_VESSEL_BETTER_GEARBOX_DESCRIPTION = "SKILLS/UPGRADES_VESSEL_BETTER_GEARBOX_DESCRIPTION";
            public const string UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_NAME = "SKILLS/UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_NAME";
            public const string UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_DESCRIPTION = "SKILLS/UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_DESCRIPTION";
            public const string UPGRADES_BAITS_QUALITY_NOTIFICATIONS_NAME = "SKILLS/UPGRADES_BAITS_QUALITY_NOTIFICATIONS_NAME";
            public const string UPGRADES_BAITS_QUALITY_NOTIFICATIONS_DESCRIPTION = "SKILLS/UPGRADES_BAITS_QUALITY_NOTIFICATIONS_DESCRIPTION";
            public const string UPGRADES_EFFICIENT_BAIT_GRINDING_NAME = "SKILLS/UPGRADES_EFFICIENT_BAIT_GRINDING_NAME";
            public const string UPGRADES_EFFICIENT_BAIT_GRINDING_DESCRIPTION = "SKILLS/UPGRADES_EFFICIENT_BAIT_GRINDING_DESCRIPTION";
            public const string UPGRADES_SMART_COILER_NAME = "SKILLS/UPGRADES_SMART_COILER_NAME";
            public const string UPGRADES_SMART_COILER_DESCRIPTION = "SKILLS/UPGRADES_SMART_COILER_DESCRIPTION";
        }

        public static class SPLASHES
        {
            public const string DISCOVERY = "SPLASHES/DISCOVERY";
        }

        /// <summary>
        /// Interaction prompts, 41 keys in ordinal identifier order: LOOK_AT_ prompts, placement
        /// and action prompts, and three WHILE_ texts. Values are "TOOLTIPS/" plus the identifier.
        /// LOOK_AT_HATCH, PLACE_HOOK_IN_SLOT and TO_USE lack the _TEXT ending the rest share, so
        /// that suffix can't be appended blindly.
        /// </summary>
        public static class TOOLTIPS
        {
            /// <summary>
            /// Pot-handling prompts here say CAGE in their identifiers
            /// (ATTACH_CAGE_TO_WINCH_HOOK_TEXT, CRANE_PICKUP_CAGE_TEXT, PLACE_CAGE_ON_RAMP_TEXT)
            /// where other categories say POT. A search for POT won't find these three.
            /// </summary>
            public const string ATTACH_CAGE_TO_WINCH_HOOK_TEXT = "TOOLTIPS/ATTACH_CAGE_TO_WINCH_HOOK_TEXT";
            public const string CRANE_PICKUP_CAGE_TEXT = "TOOLTIPS/CRANE_PICKUP_CAGE_TEXT";
            public const string GET_BAIT_TEXT = "TOOLTIPS/GET_BAIT_TEXT";
            public const string LADDER_DOWN_USING_TEXT = "TOOLTIPS/LADDER_DOWN_USING_TEXT";
            public const string LADDER_USING_TEXT = "TOOLTIPS/LADDER_USING_TEXT";
            /// <summary>
            /// LOOK_AT_ prompts. Some split by what is held: the bait place has HOLDING_BAIT and
            /// HOLDING_BAIT_MOUNTED variants, and the buoy place has INSIDE and OUTSIDE variants,
            /// each a separate term.
            /// </summary>
            public const string LOOK_AT_BUOYS_BASKET_TEXT = "TOOLTIPS/LOOK_AT_BUOYS_BASKET_TEXT";
            public const string LOOK_AT_CLOSED_POT_TEXT = "TOOLTIPS/LOOK_AT_CLOSED_POT_TEXT";
            public const string LOOK_AT_COILER_BUTTON_TEXT = "TOOLTIPS/LOOK_AT_COILER_BUTTON_TEXT";
            public const string LOOK_AT_CRANE_BUTTON_TEXT = "TOOLTIPS/LOOK_AT_CRANE_BUTTON_TEXT";
            public const string LOOK_AT_FRIDGE_TEXT = "TOOLTIPS/LOOK_AT_FRIDGE_TEXT";
            public const string LOOK_AT_GRAPPLING_HOOK_TEXT = "TOOLTIPS/LOOK_AT_GRAPPLING_HOOK_TEXT";
            public const string LOOK_AT_GRINDER_HOLDING_BAIT_TEXT = "TOOLTIPS/LOOK_AT_GRINDER_HOLDING_BAIT_TEXT";
            public const string LOOK_AT_HATCH = "TOOLTIPS/LOOK_AT_HATCH";
            public const string LOOK_AT_LAUNCHER_BUTTON_THROW_OUT_CRABS_TEXT = "TOOLTIPS/LOOK_AT_LAUNCHER_BUTTON_THROW_OUT_CRABS_TEXT";
            public const string LOOK_AT_LYING_ITEMS_TEXT = "TOOLTIPS/LOOK_AT_LYING_ITEMS_TEXT";
            public const string LOOK_AT_OPEN_POT_TEXT = "TOOLTIPS/LOOK_AT_OPEN_POT_TEXT";
            public const string LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_MOUNTED_TEXT = "TOOLTIPS/LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_MOUNTED_TEXT";
            public const string LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_TEXT = "TOOLTIPS/LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_TEXT";
            public const string LOOK_AT_PLACE_FOR_BUOY_INSIDE_HOLDING_BUOY_TEXT = "TOOLTIPS/LOOK_AT_PLACE_FOR_BUOY_INSIDE_HOLDING_BUOY_TEXT";
            public const string LOOK_AT_PLACE_FOR_BUOY_OUTSIDE_HOLDING_BUOY_TEXT = "TOOLTIPS/LOOK_AT_PLACE_FOR_BUOY_OUTSIDE_HOLDING_BUOY_TEXT";
            public const string LOOK_AT_SORTING_TABLE_TEXT = "TOOLTIPS/LOOK_AT_SORTING_TABLE_TEXT";
            public const string LOOK_AT_TABLE_BUTTON_BACKWARD_TEXT = "TOOLTIPS/LOOK_AT_TABLE_BUTTON_BACKWARD_TEXT";
            public const string LOOK_AT_TABLE_BUTTON_FORWARD_TEXT = "TOOLTIPS/LOOK_AT_TABLE_BUTTON_FORWARD_TEXT";
            public const string LOOK_AT_TABLE_CRAB_BAD_PILE_TEXT = "TOOLTIPS/LOOK_AT_TABLE_CRAB_BAD_PILE_TEXT";
            public const string LOOK_AT_TABLE_CRAB_GOOD_PILE_TEXT = "TOOLTIPS/LOOK_AT_TABLE_CRAB_GOOD_PILE_TEXT";
            public const string LOOK_AT_WAREHOUSE_DOOR_TEXT = "TOOLTIPS/LOOK_AT_WAREHOUSE_DOOR_TEXT";
            public const string LOOK_AT_WHEELHOUSE_DOOR_TEXT = "TOOLTIPS/LOOK_AT_WHEELHOUSE_DOOR_TEXT";
            public const string LOOK_AT_WHEELHOUSE_TABLE_TEXT = "TOOLTIPS/LOOK_AT_WHEELHOUSE_TABLE_TEXT";
            public const string LOOK_AT_WINCH_HOOK_BUTTON_DOWN_TEXT = "TOOLTIPS/LOOK_AT_WINCH_HOOK_BUTTON_DOWN_TEXT";
            public const string LOOK_AT_WINCH_HOOK_BUTTON_UP_TEXT = "TOOLTIPS/LOOK_AT_WINCH_HOOK_BUTTON_UP_TEXT";
            public const string LOOK_AT_WINCH_HOOK_TEXT = "TOOLTIPS/LOOK_AT_WINCH_HOOK_TEXT";
            /// <summary>
            /// LOWER_LAUNCHER_TEXT and RISE_LAUNCHER_TEXT are tooltip terms, separate from the
            /// NOTIFICATIONS launcher keys of similar name.
            /// </summary>
            public const string LOWER_LAUNCHER_TEXT = "TOOLTIPS/LOWER_LAUNCHER_TEXT";
            public const string PLACE_CAGE_ON_RAMP_TEXT = "TOOLTIPS/PLACE_CAGE_ON_RAMP_TEXT";
            public const string PLACE_HOOK_IN_SLOT = "TOOLTIPS/PLACE_HOOK_IN_SLOT";
            public const string PUT_AWAY_TEXT = "TOOLTIPS/PUT_AWAY_TEXT";
            public const string REPAIR_TEXT = "TOOLTIPS/REPAIR_TEXT";
            public const string RISE_LAUNCHER_TEXT = "TOOLTIPS/RISE_LAUNCHER_TEXT";
            public const string TO_USE = "TOOLTIPS/TO_USE";
            /// <summary>
            /// Three WHILE_ texts: while sorting crabs, while using the crane and while using the
            /// hook.
            /// </summary>
            public const string WHILE_SORTING_CRABS_TEXT = "TOOLTIPS/WHILE_SORTING_CRABS_TEXT";
            public const string WHILE_USING_CRANE_TEXT = "TOOLTIPS/WHILE_USING_CRANE_TEXT";
            public const string WHILE_USING_HOOK_TEXT = "TOOLTIPS/WHILE_USING_HOOK_TEXT";
        }

        /// <summary>
        /// Five violations, each a _NAME_TEXT and _DESCRIPTION_TEXT pair: off-season catching, ship
        /// towing, inappropriate crabs, lost crab pot and abandoned pot. Both suffixes end in _TEXT
        /// here, unlike the ITEMS and DEVICES pairs, which end in _NAME and _DESCRIPTION.
        /// </summary>
        public static class VIOLATIONS
        {
            public const string OFF_SEASON_CATCHING_NAME_TEXT = "VIOLATIONS/OFF_SEASON_CATCHING_NAME_TEXT";
            public const string OFF_SEASON_CATCHING_DESCRIPTION_TEXT = "VIOLATIONS/OFF_SEASON_CATCHING_DESCRIPTION_TEXT";
            public const string SHIP_TOWING_NAME_TEXT = "VIOLATIONS/SHIP_TOWING_NAME_TEXT";
            public const string SHIP_TOWING_DESCRIPTION_TEXT = "VIOLATIONS/SHIP_TOWING_DESCRIPTION_TEXT";
            public const string INAPPROPRIATE_CRABS_NAME_TEXT = "VIOLATIONS/INAPPROPRIATE_CRABS_NAME_TEXT";
            public const string INAPPROPRIATE_CRABS_DESCRIPTION_TEXT = "VIOLATIONS/INAPPROPRIATE_CRABS_DESCRIPTION_TEXT";
            public const string LOST_CRAB_POT_NAME_TEXT = "VIOLATIONS/LOST_CRAB_POT_NAME_TEXT";
            public const string LOST_CRAB_POT_DESCRIPTION_TEXT = "VIOLATIONS/LOST_CRAB_POT_DESCRIPTION_TEXT";
            public const string ABANDONED_POT_NAME_TEXT = "VIOLATIONS/ABANDONED_POT_NAME_TEXT";
            public const string ABANDONED_POT_DESCRIPTION_TEXT = "VIOLATIONS/ABANDONED_POT_DESCRIPTION_TEXT";
        }

        /// <summary>
        /// Eighteen participants, each with a captain name key and a vessel name key, numbered 01
        /// to 18 with two-digit padding, 36 keys in all.
        /// </summary>
        public static class PARTICIPANTS
        {
            /// <summary>
            /// An index n maps to a key by padding it to two digits. n = 9 gives
            /// "PARTICIPANTS/PARTICIPANT_09_CAPTAIN_NAME" and n = 10 gives
            /// "PARTICIPANTS/PARTICIPANT_10_CAPTAIN_NAME". A key built without padding goes wrong
            /// only for 1 to 9.
            /// </summary>
            public const string PARTICIPANT_01_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_01_CAPTAIN_NAME";
            public const string PARTICIPANT_01_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_01_VESSEL_NAME";
            public const string PARTICIPANT_02_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_02_CAPTAIN_NAME";
            public const string PARTICIPANT_02_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_02_VESSEL_NAME";
            public const string PARTICIPANT_03_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_03_CAPTAIN_NAME";
            public const string PARTICIPANT_03_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_03_VESSEL_NAME";
            public const string PARTICIPANT_04_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_04_CAPTAIN_NAME";
            public const string PARTICIPANT_04_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_04_VESSEL_NAME";
            public const string PARTICIPANT_05_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_05_CAPTAIN_NAME";
            public const string PARTICIPANT_05_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_05_VESSEL_NAME";
            public const string PARTICIPANT_06_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_06_CAPTAIN_NAME";
            public const string PARTICIPANT_06_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_06_VESSEL_NAME";
            public const string PARTICIPANT_07_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_07_CAPTAIN_NAME";
            public const string PARTICIPANT_07_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_07_VESSEL_NAME";
            public const string PARTICIPANT_08_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_08_CAPTAIN_NAME";
            public const string PARTICIPANT_08_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_08_VESSEL_NAME";
            public const string PARTICIPANT_09_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_09_CAPTAIN_NAME";
            public const string PARTICIPANT_09_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_09_VESSEL_NAME";
            public const string PARTICIPANT_10_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_10_CAPTAIN_NAME";
            public const string PARTICIPANT_10_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_10_VESSEL_NAME";
            public const string PARTICIPANT_11_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_11_CAPTAIN_NAME";
            public const string PARTICIPANT_11_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_11_VESSEL_NAME";
            public const string PARTICIPANT_12_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_12_CAPTAIN_NAME";
            public const string PARTICIPANT_12_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_12_VESSEL_NAME";
            public const string PARTICIPANT_13_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_13_CAPTAIN_NAME";
            public const string PARTICIPANT_13_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_13_VESSEL_NAME";
            public const string PARTICIPANT_14_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_14_CAPTAIN_NAME";
            public const string PARTICIPANT_14_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_14_VESSEL_NAME";
            public const string PARTICIPANT_15_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_15_CAPTAIN_NAME";
            public const string PARTICIPANT_15_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_15_VESSEL_NAME";
            public const string PARTICIPANT_16_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_16_CAPTAIN_NAME";
            public const string PARTICIPANT_16_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_16_VESSEL_NAME";
            public const string PARTICIPANT_17_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_17_CAPTAIN_NAME";
            public const string PARTICIPANT_17_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_17_VESSEL_NAME";
            public const string PARTICIPANT_18_CAPTAIN_NAME = "PARTICIPANTS/PARTICIPANT_18_CAPTAIN_NAME";
            public const string PARTICIPANT_18_VESSEL_NAME = "PARTICIPANTS/PARTICIPANT_18_VESSEL_NAME";
        }

        /// <summary>
        /// Credits section headings, 14 keys, each "CREDITS/" plus the identifier. CREDITS_QA and
        /// CREDITS_PW_QA are two separate headings.
        /// </summary>
        public static class CREDITS
        {
            public const string CREDITS_ADDITIONAL_ART = "CREDITS/CREDITS_ADDITIONAL_ART";
            public const string CREDITS_2D_ARTISTS = "CREDITS/CREDITS_2D_ARTISTS";
            public const string CREDITS_3D_ARTISTS = "CREDITS/CREDITS_3D_ARTISTS";
            public const string CREDITS_DISCOVERY_INFO = "CREDITS/CREDITS_DISCOVERY_INFO";
            public const string CREDITS_GAME_DESIGN = "CREDITS/CREDITS_GAME_DESIGN";
            public const string CREDITS_KS_BACKERS = "CREDITS/CREDITS_KS_BACKERS";
            public const string CREDITS_MARKETING = "CREDITS/CREDITS_MARKETING";
            public const string CREDITS_MUSIC = "CREDITS/CREDITS_MUSIC";
            public const string CREDITS_PRODUCTION = "CREDITS/CREDITS_PRODUCTION";
            public const string CREDITS_PROGRAMMING = "CREDITS/CREDITS_PROGRAMMING";
            public const string CREDITS_PW_QA = "CREDITS/CREDITS_PW_QA";
            public const string CREDITS_QA = "CREDITS/CREDITS_QA";
            public const string CREDITS_SFX = "CREDITS/CREDITS_SFX";
            public const string CREDITS_VFX = "CREDITS/CREDITS_VFX";
        }

        /// <summary>
        /// Tutorial and manual texts: a skip label, a manual page title, manual pages, crew manual
        /// sections, crew-management tutorial prompts, and tutorial step texts. Values are
        /// "TUTORIAL/" plus the identifier.
        /// </summary>
        public static class TUTORIAL
        {
            public const string TUTORIAL_SKIP_LABEL = "TUTORIAL/TUTORIAL_SKIP_LABEL";
            public const string MANUAL_PAGE_TITLE_TEXT = "TUTORIAL/MANUAL_PAGE_TITLE_TEXT";

            /// <summary>
            /// Manual pages, 23 of them from WELCOME to PORT_FACILITIES. Each is given as two rows
            /// followed by a title key, and the page's three keys share its name in the middle,
            /// e.g. MANUAL_HATCH_ROW_1, MANUAL_HATCH_ROW_2 and MANUAL_HATCH_TITLE_TEXT.
            /// </summary>
            public const string MANUAL_WELCOME_ROW_1 = "TUTORIAL/MANUAL_WELCOME_ROW_1";
            public const string MANUAL_WELCOME_ROW_2 = "TUTORIAL/MANUAL_WELCOME_ROW_2";
            public const string MANUAL_WELCOME_TITLE_TEXT = "TUTORIAL/MANUAL_WELCOME_TITLE_TEXT";

            public const string MANUAL_HUD_ROW_1 = "TUTORIAL/MANUAL_HUD_ROW_1";
            public const string MANUAL_HUD_ROW_2 = "TUTORIAL/MANUAL_HUD_ROW_2";
            public const string MANUAL_HUD_TITLE_TEXT = "TUTORIAL/MANUAL_HUD_TITLE_TEXT";

            public const string MANUAL_MINIMAP_ROW_1 = "TUTORIAL/MANUAL_MINIMAP_ROW_1";
            public const string MANUAL_MINIMAP_ROW_2 = "TUTORIAL/MANUAL_MINIMAP_ROW_2";
            public const string MANUAL_MINIMAP_TITLE_TEXT = "TUTORIAL/MANUAL_MINIMAP_TITLE_TEXT";

            public const string MANUAL_TIME_ROW_1 = "TUTORIAL/MANUAL_TIME_ROW_1";
            public const string MANUAL_TIME_ROW_2 = "TUTORIAL/MANUAL_TIME_ROW_2";
            public const string MANUAL_TIME_TITLE_TEX = "TUTORIAL/MANUAL_TIME_TITLE_TEX";

            /// <summary>
            /// SKIP_TIME is a page of its own, separate from the TIME page just above, with its own
            /// rows and title.
            /// </summary>
            public const string MANUAL_SKIP_TIME_ROW_1 = "TUTORIAL/MANUAL_SKIP_TIME_ROW_1";
            public const string MANUAL_SKIP_TIME_ROW_2 = "TUTORIAL/MANUAL_SKIP_TIME_ROW_2";
            public const string MANUAL_SKIP_TIME_TITLE_TEXT = "TUTORIAL/MANUAL_SKIP_TIME_TITLE_TEXT";

            public const string MANUAL_FINES_ROW_1 = "TUTORIAL/MANUAL_FINES_ROW_1";
            public const string MANUAL_FINES_ROW_2 = "TUTORIAL/MANUAL_FINES_ROW_2";
            public const string MANUAL_FINES_TITLE_TEXT = "TUTORIAL/MANUAL_FINES_TITLE_TEXT";

            public const string MANUAL_WINCH_USING_ROW_1 = "TUTORIAL/MANUAL_WINCH_USING_ROW_1";
            public const string MANUAL_WINCH_USING_ROW_2 = "TUTORIAL/MANUAL_WINCH_USING_ROW_2";
            public const string MANUAL_WINCH_USING_TITLE_TEXT = "TUTORIAL/MANUAL_WINCH_USING_TITLE_TEXT";

            public const string MANUAL_MAP_ROW_1 = "TUTORIAL/MANUAL_MAP_ROW_1";
            public const string MANUAL_MAP_ROW_2 = "TUTORIAL/MANUAL_MAP_ROW_2";
            public const string MANUAL_MAP_TITLE_TEXT = "TUTORIAL/MANUAL_MAP_TITLE_TEXT";

            public const string MANUAL_FIND_SPOT_ROW_1 = "TUTORIAL/MANUAL_FIND_SPOT_ROW_1";
            public const string MANUAL_FIND_SPOT_ROW_2 = "TUTORIAL/MANUAL_FIND_SPOT_ROW_2";
            public const string MANUAL_FIND_SPOT_TITLE_TEXT = "TUTORIAL/MANUAL_FIND_SPOT_TITLE_TEXT";

            public const string MANUAL_POT_PREPARATION_ROW_1 = "TUTORIAL/MANUAL_POT_PREPARATION_ROW_1";
            public const string MANUAL_POT_PREPARATION_ROW_2 = "TUTORIAL/MANUAL_POT_PREPARATION_ROW_2";
            public const string MANUAL_POT_PREPARATION_TITLE_TEXT = "TUTORIAL/MANUAL_POT_PREPARATION_TITLE_TEXT";

            public const string MANUAL_BAIT_PREPARATION_ROW_1 = "TUTORIAL/MANUAL_BAIT_PREPARATION_ROW_1";
            public const string MANUAL_BAIT_PREPARATION_ROW_2 = "TUTORIAL/MANUAL_BAIT_PREPARATION_ROW_2";
            public const string MANUAL_BAIT_PREPARATION_TITLE_TEXT = "TUTORIAL/MANUAL_BAIT_PREPARATION_TITLE_TEXT";

            public const string MANUAL_LAUNCHING_POT_ROW_1 = "TUTORIAL/MANUAL_LAUNCHING_POT_ROW_1";
            public const string MANUAL_LAUNCHING_POT_ROW_2 = "TUTORIAL/MANUAL_LAUNCHING_POT_ROW_2";
            public const string MANUAL_LAUNCHING_POT_TITLE_TEXT = "TUTORIAL/MANUAL_LAUNCHING_POT_TITLE_TEXT";

            public const string MANUAL_HOOK_AND_PULL_ROW_1 = "TUTORIAL/MANUAL_HOOK_AND_PULL_ROW_1";
            public const string MANUAL_HOOK_AND_PULL_ROW_2 = "TUTORIAL/MANUAL_HOOK_AND_PULL_ROW_2";
            public const string MANUAL_HOOK_AND_PULL_TITLE_TEXT = "TUTORIAL/MANUAL_HOOK_AND_PULL_TITLE_TEXT";

            public const string MANUAL_REELING_POT_ROW_1 = "TUTORIAL/MANUAL_REELING_POT_ROW_1";
            public const string MANUAL_REELING_POT_ROW_2 = "TUTORIAL/MANUAL_REELING_POT_ROW_2";
            public const string MANUAL_REELING_POT_TITLE_TEXT = "TUTORIAL/MANUAL_REELING_POT_TITLE_TEXT";

            public const string MANUAL_HATCH_ROW_1 = "TUTORIAL/MANUAL_HATCH_ROW_1";
            public const string MANUAL_HATCH_ROW_2 = "TUTORIAL/MANUAL_HATCH_ROW_2";
            public const string MANUAL_HATCH_TITLE_TEXT = "TUTORIAL/MANUAL_HATCH_TITLE_TEXT";

            /// <summary>
            /// Two rule pages, crab size and crab sex. The tutorial steps further down that check
            /// gender and maturity use separate TUTORIAL_STEP_ terms.
            /// </summary>
            public const string MANUAL_RULES_CRAB_SIZE_ROW_1 = "TUTORIAL/MANUAL_RULES_CRAB_SIZE_ROW_1";
            public const string MANUAL_RULES_CRAB_SIZE_ROW_2 = "TUTORIAL/MANUAL_RULES_CRAB_SIZE_ROW_2";
            public const string MANUAL_RULES_CRAB_SIZE_TITLE_TEXT = "TUTORIAL/MANUAL_RULES_CRAB_SIZE_TITLE_TEXT";

            public const string MANUAL_RULES_CRAB_SEX_ROW_1 = "TUTORIAL/MANUAL_RULES_CRAB_SEX_ROW_1";
            public const string MANUAL_RULES_CRAB_SEX_ROW_2 = "TUTORIAL/MANUAL_RULES_CRAB_SEX_ROW_2";
            public const string MANUAL_RULES_CRAB_SEX_TITLE_TEXT = "TUTORIAL/MANUAL_RULES_CRAB_SEX_TITLE_TEXT";

            public const string MANUAL_CRAB_SORTING_ROW_1 = "TUTORIAL/MANUAL_CRAB_SORTING_ROW_1";
            public const string MANUAL_CRAB_SORTING_ROW_2 = "TUTORIAL/MANUAL_CRAB_SORTING_ROW_2";
            public const string MANUAL_CRAB_SORTING_TITLE_TEXT = "TUTORIAL/MANUAL_CRAB_SORTING_TITLE_TEXT";

            /// <summary>
            /// THROWING_OVERBOARD and THROWING_CRABS are two separate pages.
            /// </summary>
            public const string MANUAL_THROWING_OVERBOARD_ROW_1 = "TUTORIAL/MANUAL_THROWING_OVERBOARD_ROW_1";
            public const string MANUAL_THROWING_OVERBOARD_ROW_2 = "TUTORIAL/MANUAL_THROWING_OVERBOARD_ROW_2";
            public const string MANUAL_THROWING_OVERBOARD_TITLE_TEXT = "TUTORIAL/MANUAL_THROWING_OVERBOARD_TITLE_TEXT";

            public const string MANUAL_THROWING_CRABS_ROW_1 = "TUTORIAL/MANUAL_THROWING_CRABS_ROW_1";
            public const string MANUAL_THROWING_CRABS_ROW_2 = "TUTORIAL/MANUAL_THROWING_CRABS_ROW_2";
            public const string MANUAL_THROWING_CRABS_TITLE_TEXT = "TUTORIAL/MANUAL_THROWING_CRABS_TITLE_TEXT";

            public const string MANUAL_SELLING_CRABS_ROW_1 = "TUTORIAL/MANUAL_SELLING_CRABS_ROW_1";
            public const string MANUAL_SELLING_CRABS_ROW_2 = "TUTORIAL/MANUAL_SELLING_CRABS_ROW_2";
            public const string MANUAL_SELLING_CRABS_TITLE_TEXT = "TUTORIAL/MANUAL_SELLING_CRABS_TITLE_TEXT";

            public const string MANUAL_FAST_TRAVEL_AND_POTS_ROW_1 = "TUTORIAL/MANUAL_FAST_TRAVEL_AND_POTS_ROW_1";
            public const string MANUAL_FAST_TRAVEL_AND_POTS_ROW_2 = "TUTORIAL/MANUAL_FAST_TRAVEL_AND_POTS_ROW_2";
            public const string MANUAL_FAST_TRAVEL_AND_POTS_TITLE_TEXT = "TUTORIAL/MANUAL_FAST_TRAVEL_AND_POTS_TITLE_TEXT";

            public const string MANUAL_PORT_FACILITIES_ROW_1 = "TUTORIAL/MANUAL_PORT_FACILITIES_ROW_1";
            public const string MANUAL_PORT_FACILITIES_ROW_2 = "TUTORIAL/MANUAL_PORT_FACILITIES_ROW_2";
            public const string MANUAL_PORT_FACILITIES_TITLE_TEXT = "TUTORIAL/MANUAL_PORT_FACILITIES_TITLE_TEXT";

            /// <summary>
            /// Crew manual sections, not in row/title form: four numbered chapters and seven named
            /// sections (tablet, hiring, avatars, modes, orders, subtasks, swap).
            /// </summary>
            public const string MANUAL_CREW_CHAPTER_1 = "TUTORIAL/MANUAL_CREW_CHAPTER_1";
            public const string MANUAL_CREW_CHAPTER_2 = "TUTORIAL/MANUAL_CREW_CHAPTER_2";
            public const string MANUAL_CREW_CHAPTER_3 = "TUTORIAL/MANUAL_CREW_CHAPTER_3";
            public const string MANUAL_CREW_CHAPTER_4 = "TUTORIAL/MANUAL_CREW_CHAPTER_4";
            public const string MANUAL_CREW_TABLET = "TUTORIAL/MANUAL_CREW_TABLET";
            public const string MANUAL_CREW_HIRING = "TUTORIAL/MANUAL_CREW_HIRING";
            public const string MANUAL_CREW_AVATARS = "TUTORIAL/MANUAL_CREW_AVATARS";
            public const string MANUAL_CREW_MODES = "TUTORIAL/MANUAL_CREW_MODES";
            public const string MANUAL_CREW_ORDERS = "TUTORIAL/MANUAL_CREW_ORDERS";
            public const string MANUAL_CREW_SUBTASKS = "TUTORIAL/MANUAL_CREW_SUBTASKS";
            public const string MANUAL_CREW_SWAP = "TUTORIAL/MANUAL_CREW_SWAP";

            /// <summary>
            /// Crew-management tutorial prompts. A descriptive partner ends in _DESC here, as for
            /// INFO_1 to INFO_3, the bottom panel info, look-at-crewman and unassign. The OPEN and
            /// ASSIGN_TASK_1 to _3 prompts, swap, switch-workflow and leave-tablet have no partner.
            /// </summary>
            public const string TUTORIAL_CREW_MANAGEMENT = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT";
            public const string TUTORIAL_CREW_MANAGEMENT_INFO_1 = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_1";
            public const string TUTORIAL_CREW_MANAGEMENT_INFO_1_DESC = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_1_DESC";
            public const string TUTORIAL_CREW_MANAGEMENT_INFO_2 = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_2";
            public const string TUTORIAL_CREW_MANAGEMENT_INFO_2_DESC = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_2_DESC";
            public const string TUTORIAL_CREW_MANAGEMENT_INFO_3 = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_3";
            public const string TUTORIAL_CREW_MANAGEMENT_INFO_3_DESC = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_3_DESC";
            public const string TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO";
            public const string TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO_DESC = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO_DESC";
            public const string TUTORIAL_LOOK_AT_CREWMAN = "TUTORIAL/TUTORIAL_LOOK_AT_CREWMAN";
            public const string TUTORIAL_LOOK_AT_CREWMAN_DESC = "TUTORIAL/TUTORIAL_LOOK_AT_CREWMAN_DESC";
            public const string TUTORIAL_CREW_MANAGEMENT_OPEN = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_OPEN";
            public const string TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_1 = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_1";
            public const string TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_2 = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_2";
            public const string TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_3 = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_3";
            public const string TUTORIAL_CREW_MANAGEMENT_UNASSIGN = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_UNASSIGN";
            public const string TUTORIAL_CREW_MANAGEMENT_UNASSIGN_DESC = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_UNASSIGN_DESC";
            public const string TUTORIAL_CREW_MANAGEMENT_SWAP = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_SWAP";
            public const string TUTORIAL_CREW_MANAGEMENT_SWITCH_WORKFLOW = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_SWITCH_WORKFLOW";
            public const string TUTORIAL_CREW_MANAGEMENT_LEAVE_TABLET = "TUTORIAL/TUTORIAL_CREW_MANAGEMENT_LEAVE_TABLET";

            /// <summary>
            /// Tutorial steps. Most pair a numbered prompt, usually _1, with a _DESCRIPTION, e.g.
            /// TUTORIAL_STEP_OPEN_FRIDGE_1 and TUTORIAL_STEP_OPEN_FRIDGE_DESCRIPTION. Others pair a
            /// _DESCRIPTION with named sub-prompts, e.g. CHECK_CRAB_GENDER_AND_MATURITY with GENDER
            /// and MATURITY. The shape differs per step, so each step's keys must be named one by
            /// one.
            /// </summary>
            public const string TUTORIAL_STEP_CHECK_POT_1 = "TUTORIAL/TUTORIAL_STEP_CHECK_POT_1";
            public const string TUTORIAL_STEP_CHECK_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CHECK_POT_DESCRIPTION";
            public const string TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_DESCRIPTION";
            public const string TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_GENDER = "TUTORIAL/TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_GENDER";
            public const string TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_MATURITY = "TUTORIAL/TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_MATURITY";
            public const string TUTORIAL_STEP_CHECK_LAUNCHER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CHECK_LAUNCHER_DESCRIPTION";
            public const string TUTORIAL_STEP_CHECK_LAUNCHER_CHECK_DURABILITY = "TUTORIAL/TUTORIAL_STEP_CHECK_LAUNCHER_CHECK_DURABILITY";

            /// <summary>
            /// CLOSE_CRAB_POT and CLOSE_POT, two steps apart, are separate steps with separate
            /// keys, as are CLOSE_POT_DOOR and CLOSE_HATCH. Passing one in place of the other shows
            /// another step's text.
            /// </summary>
            public const string TUTORIAL_STEP_CLOSE_CRAB_POT_1 = "TUTORIAL/TUTORIAL_STEP_CLOSE_CRAB_POT_1";
            public const string TUTORIAL_STEP_CLOSE_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CLOSE_CRAB_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_CLOSE_HATCH_1 = "TUTORIAL/TUTORIAL_STEP_CLOSE_HATCH_1";
            public const string TUTORIAL_STEP_CLOSE_HATCH_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CLOSE_HATCH_DESCRIPTION";

            public const string TUTORIAL_STEP_CLOSE_POT_1 = "TUTORIAL/TUTORIAL_STEP_CLOSE_POT_1";
            public const string TUTORIAL_STEP_CLOSE_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CLOSE_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_CLOSE_POT_DOOR_1 = "TUTORIAL/TUTORIAL_STEP_CLOSE_POT_DOOR_1";
            public const string TUTORIAL_STEP_CLOSE_POT_DOOR_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CLOSE_POT_DOOR_DESCRIPTION";

            public const string TUTORIAL_STEP_SORTING_TABLE_CLOSE_1 = "TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_CLOSE_1";
            public const string TUTORIAL_STEP_SORTING_TABLE_CLOSE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_CLOSE_DESCRIPTION";

            public const string TUTORIAL_STEP_DROP_CONTAINER_1 = "TUTORIAL/TUTORIAL_STEP_DROP_CONTAINER_1";
            public const string TUTORIAL_STEP_DROP_CONTAINER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_DROP_CONTAINER_DESCRIPTION";

            /// <summary>
            /// Crane steering numbering has two levels: _1 and _2_1 are prompts, while
            /// _2_DESCRIPTION and _DESCRIPTION are two separate descriptions. The second part
            /// therefore has a description of its own.
            /// </summary>
            public const string TUTORIAL_STEP_ENTER_CRANE_STEERING_1 = "TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_1";
            public const string TUTORIAL_STEP_ENTER_CRANE_STEERING_2_1 = "TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_2_1";
            public const string TUTORIAL_STEP_ENTER_CRANE_STEERING_2_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_2_DESCRIPTION";
            public const string TUTORIAL_STEP_ENTER_CRANE_STEERING_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_DESCRIPTION";

            public const string TUTORIAL_STEP_ENTER_SORTING_MODE_1 = "TUTORIAL/TUTORIAL_STEP_ENTER_SORTING_MODE_1";
            public const string TUTORIAL_STEP_ENTER_SORTING_MODE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ENTER_SORTING_MODE_DESCRIPTION";

            public const string TUTORIAL_STEP_ENTER_STEERING_1 = "TUTORIAL/TUTORIAL_STEP_ENTER_STEERING_1";
            public const string TUTORIAL_STEP_ENTER_STEERING_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ENTER_STEERING_DESCRIPTION";

            public const string TUTORIAL_STEP_GO_TO_CONSOLE_AREA_1 = "TUTORIAL/TUTORIAL_STEP_GO_TO_CONSOLE_AREA_1";
            public const string TUTORIAL_STEP_GO_TO_CONSOLE_AREA_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_GO_TO_CONSOLE_AREA_DESCRIPTION";

            /// <summary>
            /// READ_INFORMATION and READ_END_INFORMATION each have a description, a header and a
            /// message key.
            /// </summary>
            public const string TUTORIAL_STEP_READ_INFORMATION_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_READ_INFORMATION_DESCRIPTION";
            public const string TUTORIAL_STEP_READ_INFORMATION_HEADER = "TUTORIAL/TUTORIAL_STEP_READ_INFORMATION_HEADER";
            public const string TUTORIAL_STEP_READ_INFORMATION_MESSAGE = "TUTORIAL/TUTORIAL_STEP_READ_INFORMATION_MESSAGE";

            public const string TUTORIAL_STEP_READ_END_INFORMATION_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_READ_END_INFORMATION_DESCRIPTION";
            public const string TUTORIAL_STEP_READ_END_INFORMATION_HEADER = "TUTORIAL/TUTORIAL_STEP_READ_END_INFORMATION_HEADER";
            public const string TUTORIAL_STEP_READ_END_INFORMATION_MESSAGE = "TUTORIAL/TUTORIAL_STEP_READ_END_INFORMATION_MESSAGE";

            public const string TUTORIAL_STEP_GO_TO_LOCATION_1 = "TUTORIAL/TUTORIAL_STEP_GO_TO_LOCATION_1";
            public const string TUTORIAL_STEP_GO_TO_LOCATION_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_GO_TO_LOCATION_DESCRIPTION";

            /// <summary>
            /// Guidebook prompts start at 0: _0, _1 and _2, plus a description, header and info.
            /// PREPARE_CRAB_POT and FAST_TRAVEL_TO_DUTCH_HARBOR below also start at 0, while most
            /// steps start at _1. A counter starting at 1 would skip the first prompt of these
            /// three.
            /// </summary>
            public const string TUTORIAL_STEP_GUIDEBOOK_0 = "TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_0";
            public const string TUTORIAL_STEP_GUIDEBOOK_1 = "TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_1";
            public const string TUTORIAL_STEP_GUIDEBOOK_2 = "TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_2";
            public const string TUTORIAL_STEP_GUIDEBOOK_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_DESCRIPTION";
            public const string TUTORIAL_STEP_GUIDEBOOK_HEADER = "TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_HEADER";
            public const string TUTORIAL_STEP_GUIDEBOOK_INFO = "TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_INFO";

            /// <summary>
            /// Two hiring descriptions, HIRE_CREWMAN_ and HIRE_CREW_, are distinct terms.
            /// </summary>
            public const string TUTORIAL_STEP_HIRE_CREWMAN_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_HIRE_CREWMAN_DESCRIPTION";
            public const string TUTORIAL_STEP_HIRE_CREW_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_HIRE_CREW_DESCRIPTION";

            public const string TUTORIAL_STEP_LEAVE_CRANE_1 = "TUTORIAL/TUTORIAL_STEP_LEAVE_CRANE_1";
            public const string TUTORIAL_STEP_LEAVE_CRANE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_LEAVE_CRANE_DESCRIPTION";

            public const string TUTORIAL_STEP_MOUNT_BUOY_1 = "TUTORIAL/TUTORIAL_STEP_MOUNT_BUOY_1";
            public const string TUTORIAL_STEP_MOUNT_BUOY_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_MOUNT_BUOY_DESCRIPTION";

            /// <summary>
            /// Mount-bait steps exist separately for herring and saury, each with prompt 1 and a
            /// description.
            /// </summary>
            public const string TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_1 = "TUTORIAL/TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_1";
            public const string TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_1 = "TUTORIAL/TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_1";
            public const string TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_OPEN_BUOY_BASKET_1 = "TUTORIAL/TUTORIAL_STEP_OPEN_BUOY_BASKET_1";
            public const string TUTORIAL_STEP_OPEN_BUOY_BASKET_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_OPEN_BUOY_BASKET_DESCRIPTION";

            public const string TUTORIAL_STEP_OPEN_CRAB_POT_1 = "TUTORIAL/TUTORIAL_STEP_OPEN_CRAB_POT_1";
            public const string TUTORIAL_STEP_OPEN_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_OPEN_CRAB_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_OPEN_FRIDGE_1 = "TUTORIAL/TUTORIAL_STEP_OPEN_FRIDGE_1";
            public const string TUTORIAL_STEP_OPEN_FRIDGE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_OPEN_FRIDGE_DESCRIPTION";

            public const string TUTORIAL_STEP_OPEN_MAP_1 = "TUTORIAL/TUTORIAL_STEP_OPEN_MAP_1";
            public const string TUTORIAL_STEP_OPEN_MAP_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_OPEN_MAP_DESCRIPTION";

            public const string TUTORIAL_STEP_PAY_FINES_1 = "TUTORIAL/TUTORIAL_STEP_PAY_FINES_1";
            public const string TUTORIAL_STEP_PAY_FINES_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PAY_FINES_DESCRIPTION";

            public const string TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_1 = "TUTORIAL/TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_1";
            public const string TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_DESCRIPTION";

            public const string TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_1 = "TUTORIAL/TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_1";
            public const string TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_DESCRIPTION";

            /// <summary>
            /// Prepare-crab-pot prompts 0 to 2 and a description.
            /// PREPARE_CRAB_POT_TO_THROW_OUT_CRABS below is a different step whose keys also begin
            /// with TUTORIAL_STEP_PREPARE_CRAB_POT_, so a prefix match on that string catches both
            /// steps.
            /// </summary>
            public const string TUTORIAL_STEP_PREPARE_CRAB_POT_0 = "TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_0";
            public const string TUTORIAL_STEP_PREPARE_CRAB_POT_1 = "TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_1";
            public const string TUTORIAL_STEP_PREPARE_CRAB_POT_2 = "TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_2";
            public const string TUTORIAL_STEP_PREPARE_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_1 = "TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_1";
            public const string TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_DESCRIPTION";

            /// <summary>
            /// Put-buoys-to-basket step: a description and two sub-prompts, pick up and put to
            /// basket.
            /// </summary>
            public const string TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_DESCRIPTION";
            public const string TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PICKUP = "TUTORIAL/TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PICKUP";
            public const string TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PUT_TO_BASKET = "TUTORIAL/TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PUT_TO_BASKET";

            public const string TUTORIAL_STEP_REACH_AREA_BY_VESSEL_1 = "TUTORIAL/TUTORIAL_STEP_REACH_AREA_BY_VESSEL_1";
            public const string TUTORIAL_STEP_REACH_AREA_BY_VESSEL_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_REACH_AREA_BY_VESSEL_DESCRIPTION";

            public const string TUTORIAL_STEP_SEGREGATE_REST_1 = "TUTORIAL/TUTORIAL_STEP_SEGREGATE_REST_1";
            public const string TUTORIAL_STEP_SEGREGATE_REST_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SEGREGATE_REST_DESCRIPTION";

            public const string TUTORIAL_STEP_SELL_CRABS_1 = "TUTORIAL/TUTORIAL_STEP_SELL_CRABS_1";
            public const string TUTORIAL_STEP_SELL_CRABS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SELL_CRABS_DESCRIPTION";

            public const string TUTORIAL_STEP_SKIP_TIME_1 = "TUTORIAL/TUTORIAL_STEP_SKIP_TIME_1";
            public const string TUTORIAL_STEP_SKIP_TIME_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SKIP_TIME_DESCRIPTION";

            public const string TUTORIAL_STEP_SORTING_TABLE_OPEN_1 = "TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_OPEN_1";
            public const string TUTORIAL_STEP_SORTING_TABLE_OPEN_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_OPEN_DESCRIPTION";

            public const string TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_1 = "TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_1";
            public const string TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_DESCRIPTION";

            public const string TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_1 = "TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_1";
            public const string TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_DESCRIPTION";

            public const string TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_1 = "TUTORIAL/TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_1";
            public const string TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_DESCRIPTION";

            public const string TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_1 = "TUTORIAL/TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_1";
            public const string TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_DESCRIPTION";

            public const string TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_1 = "TUTORIAL/TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_1";
            public const string TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_DESCRIPTION";

            public const string TUTORIAL_STEP_TAKE_REPAIR_TOOL_1 = "TUTORIAL/TUTORIAL_STEP_TAKE_REPAIR_TOOL_1";
            public const string TUTORIAL_STEP_TAKE_REPAIR_TOOL_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TAKE_REPAIR_TOOL_DESCRIPTION";

            /// <summary>
            /// Throw-crabs-into-water step: a description and four sub-prompts (pick up container,
            /// throw crabs, use container, exit sorting). ADD_GOOD_CRABS_INTO_HOLD further down has
            /// open hatch, throw crabs and use container.
            /// </summary>
            public const string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_DESCRIPTION";
            public const string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_PICKUP_CONTAINER = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_PICKUP_CONTAINER";
            public const string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_THROW_CRABS = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_THROW_CRABS";
            public const string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_USE_CONTAINER = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_USE_CONTAINER";
            public const string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_EXIT_SORTING = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_EXIT_SORTING";

            /// <summary>
            /// Throw-crabs-on-table prompts 1 and 2 and a description.
            /// </summary>
            public const string TUTORIAL_STEP_THROW_CRABS_ON_TABLE_1 = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_1";
            public const string TUTORIAL_STEP_THROW_CRABS_ON_TABLE_2 = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_2";
            public const string TUTORIAL_STEP_THROW_CRABS_ON_TABLE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_DESCRIPTION";

            /// <summary>
            /// THROW_OUT_CRAB_POT, with prompts 1 and 2, and THROW_OUT_POT, with prompt 1, are
            /// separate steps.
            /// </summary>
            public const string TUTORIAL_STEP_THROW_OUT_CRAB_POT_1 = "TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_1";
            public const string TUTORIAL_STEP_THROW_OUT_CRAB_POT_2 = "TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_2";
            public const string TUTORIAL_STEP_THROW_OUT_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_DESCRIPTION";

            public const string TUTORIAL_STEP_THROW_OUT_POT_1 = "TUTORIAL/TUTORIAL_STEP_THROW_OUT_POT_1";
            public const string TUTORIAL_STEP_THROW_OUT_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_THROW_OUT_POT_DESCRIPTION";

            /// <summary>
            /// Travel-and-catch prompts numbered 1 to 13 without padding, the longest numbered run
            /// in TUTORIAL. A loop over them must cover 1..13, the last being
            /// "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_13".
            /// </summary>
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_1 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_1";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_2 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_2";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_3 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_3";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_4 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_4";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_5 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_5";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_6 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_6";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_7 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_7";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_8 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_8";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_9 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_9";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_10 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_10";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_11 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_11";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_12 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_12";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_13 = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_13";
            public const string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_DESCRIPTION";

            /// <summary>
            /// The travel-to-marker step pairs its prompt with a _DESC key, not a _DESCRIPTION key.
            /// </summary>
            public const string TUTORIAL_STEP_TRAVEL_TO_MARKER = "TUTORIAL/TUTORIAL_STEP_TRAVEL_TO_MARKER";
            public const string TUTORIAL_STEP_TRAVEL_TO_MARKER_DESC = "TUTORIAL/TUTORIAL_STEP_TRAVEL_TO_MARKER_DESC";

            public const string TUTORIAL_STEP_TURN_ON_COILER_1 = "TUTORIAL/TUTORIAL_STEP_TURN_ON_COILER_1";
            public const string TUTORIAL_STEP_TURN_ON_COILER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_TURN_ON_COILER_DESCRIPTION";

            /// <summary>
            /// Route-marker and good-crabs steps: each a description with named sub-prompts.
            /// </summary>
            public const string TUTORIAL_STEP_ADD_ROUTE_MARKERS_ADD_MARKERS = "TUTORIAL/TUTORIAL_STEP_ADD_ROUTE_MARKERS_ADD_MARKERS";
            public const string TUTORIAL_STEP_ADD_ROUTE_MARKERS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ADD_ROUTE_MARKERS_DESCRIPTION";

            public const string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_DESCRIPTION";
            public const string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_OPEN_HATCH = "TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_OPEN_HATCH";
            public const string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_THROW_CRABS = "TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_THROW_CRABS";
            public const string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_USE_CONTAINER = "TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_USE_CONTAINER";

            public const string TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_DESCRIPTION";
            public const string TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_END_MINIGAME = "TUTORIAL/TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_END_MINIGAME";

            /// <summary>
            /// Two fast-travel steps: travel to any location with prompt 1, and a harbor step with
            /// prompts 0 and 1.
            /// </summary>
            public const string TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_1 = "TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_1";
            public const string TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_DESCRIPTION";

            public const string TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_0 = "TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_0";
            public const string TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_1 = "TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_1";
            public const string TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_DESCRIPTION";

            public const string TUTORIAL_STEP_RESET_LAUNCHER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_RESET_LAUNCHER_DESCRIPTION";
            public const string TUTORIAL_STEP_RESET_LAUNCHER_USE_LEVER = "TUTORIAL/TUTORIAL_STEP_RESET_LAUNCHER_USE_LEVER";

            public const string TUTORIAL_STEP_SHOW_MAP_2 = "TUTORIAL/TUTORIAL_STEP_SHOW_MAP_2";

            /// <summary>
            /// Sort-crabs step: a description, an examine description, and sub-prompts for
            /// classify, classify bad, classify good, gender and maturity. CLASSIFY_CRABS below is
            /// a separate step with its own sort-crabs prompt.
            /// </summary>
            public const string TUTORIAL_STEP_SORT_CRABS_CLASSIFY = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_CLASSIFY";
            public const string TUTORIAL_STEP_SORT_CRABS_CLASSIFY_BAD = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_CLASSIFY_BAD";
            public const string TUTORIAL_STEP_SORT_CRABS_CLASSIFY_GOOD = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_CLASSIFY_GOOD";
            public const string TUTORIAL_STEP_SORT_CRABS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_DESCRIPTION";
            public const string TUTORIAL_STEP_SORT_CRABS_EXAMINE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_EXAMINE_DESCRIPTION";
            public const string TUTORIAL_STEP_SORT_CRABS_GENDER = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_GENDER";
            public const string TUTORIAL_STEP_SORT_CRABS_MATURITY = "TUTORIAL/TUTORIAL_STEP_SORT_CRABS_MATURITY";

            /// <summary>
            /// Steering prompts 1 to 4 and a description.
            /// </summary>
            public const string TUTORIAL_STEP_STEERING_1 = "TUTORIAL/TUTORIAL_STEP_STEERING_1";
            public const string TUTORIAL_STEP_STEERING_2 = "TUTORIAL/TUTORIAL_STEP_STEERING_2";
            public const string TUTORIAL_STEP_STEERING_3 = "TUTORIAL/TUTORIAL_STEP_STEERING_3";
            public const string TUTORIAL_STEP_STEERING_4 = "TUTORIAL/TUTORIAL_STEP_STEERING_4";
            public const string TUTORIAL_STEP_STEERING_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_STEERING_DESCRIPTION";

            public const string TUTORIAL_STEP_CLASSIFY_CRABS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CLASSIFY_CRABS_DESCRIPTION";
            public const string TUTORIAL_STEP_CLASSIFY_CRABS_SORT_CRABS = "TUTORIAL/TUTORIAL_STEP_CLASSIFY_CRABS_SORT_CRABS";

            /// <summary>
            /// Steps pairing a description with named sub-prompts: lower winch, catch pot, and four
            /// for MOVE_CRAB_POT_ON_LAUNCHER (attach to pot, drop, place on launcher, take winch).
            /// </summary>
            public const string TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_DESCRIPTION";
            public const string TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_LOWER_WINCH = "TUTORIAL/TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_LOWER_WINCH";

            public const string TUTORIAL_STEP_CATCH_CRAB_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CATCH_CRAB_POT_DESCRIPTION";
            public const string TUTORIAL_STEP_CATCH_CRAB_POT_CATCH_POT = "TUTORIAL/TUTORIAL_STEP_CATCH_CRAB_POT_CATCH_POT";

            public const string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DESCRIPTION";
            public const string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_ATTACH_TO_POT = "TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_ATTACH_TO_POT";
            public const string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DROP = "TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DROP";
            public const string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_PLACE_ON_LAUNCHER = "TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_PLACE_ON_LAUNCHER";
            public const string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_TAKE_WINCH = "TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_TAKE_WINCH";

            public const string TUTORIAL_STEP_CHANGE_GEAR_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CHANGE_GEAR_DESCRIPTION";
            public const string TUTORIAL_STEP_CHANGE_GEAR_TO = "TUTORIAL/TUTORIAL_STEP_CHANGE_GEAR_TO";

            /// <summary>
            /// Change-game-state step: a description and three sub-prompts (go to grappling area,
            /// enter hook mode, take hook).
            /// </summary>
            public const string TUTORIAL_STEP_CHANGE_GAME_STATE_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_DESCRIPTION";
            public const string TUTORIAL_STEP_CHANGE_GAME_STATE_GO_TO_GRAPPLING_AREA = "TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_GO_TO_GRAPPLING_AREA";
            public const string TUTORIAL_STEP_CHANGE_GAME_STATE_ENTER_HOOK_MODE = "TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_ENTER_HOOK_MODE";
            public const string TUTORIAL_STEP_CHANGE_GAME_STATE_TAKE_HOOK = "TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_TAKE_HOOK";

            /// <summary>
            /// Purchase steps: starting items with bait, pots and buoys; fuel; and, further down,
            /// full tank and more items. Each is a description plus purchase prompts.
            /// </summary>
            public const string TUTORIAL_STEP_BUY_STARTING_ITEMS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_DESCRIPTION";
            public const string TUTORIAL_STEP_BUY_STARTING_ITEMS_BAIT = "TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_BAIT";
            public const string TUTORIAL_STEP_BUY_STARTING_ITEMS_POTS = "TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_POTS";
            public const string TUTORIAL_STEP_BUY_STARTING_ITEMS_BUOYS = "TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_BUOYS";

            public const string TUTORIAL_STEP_BUY_FUEL_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BUY_FUEL_DESCRIPTION";
            public const string TUTORIAL_STEP_BUY_FUEL_BUY_FUEL = "TUTORIAL/TUTORIAL_STEP_BUY_FUEL_BUY_FUEL";

            /// <summary>
            /// Map filter steps: the seabed filter has prompt 1 and a description, and the
            /// temperature filter has a description.
            /// </summary>
            public const string TUTORIAL_STEP_USE_SEABED_FILTER_1 = "TUTORIAL/TUTORIAL_STEP_USE_SEABED_FILTER_1";
            public const string TUTORIAL_STEP_USE_SEABED_FILTER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_USE_SEABED_FILTER_DESCRIPTION";

            public const string TUTORIAL_STEP_USE_TEMP_FILTER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_USE_TEMP_FILTER_DESCRIPTION";

            /// <summary>
            /// Base-map step: a description, open and click-on-map prompts, and headers and texts
            /// for depth, seabed and temperature. It ends with check prompts for the temperature
            /// and seabed filters.
            /// </summary>
            public const string TUTORIAL_STEP_BASE_MAP_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_DESCRIPTION";
            public const string TUTORIAL_STEP_BASE_MAP_OPEN = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_OPEN";
            public const string TUTORIAL_STEP_BASE_MAP_CLICK_ON_MAP = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_CLICK_ON_MAP";
            public const string TUTORIAL_STEP_BASE_MAP_DEPTH_INFO = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_DEPTH_INFO";
            public const string TUTORIAL_STEP_BASE_MAP_DEPTH_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_DEPTH_DESCRIPTION";
            public const string TUTORIAL_STEP_BASE_MAP_DEPTH_HEADER = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_DEPTH_HEADER";
            public const string TUTORIAL_STEP_BASE_MAP_SEABED_HEADER = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_SEABED_HEADER";
            public const string TUTORIAL_STEP_BASE_BAP_SEABED_INFO = "TUTORIAL/TUTORIAL_STEP_BASE_BAP_SEABED_INFO";
            public const string TUTORIAL_STEP_BASE_MAP_TEMP_HEADER = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_TEMP_HEADER";
            public const string TUTORIAL_STEP_BASE_MAP_TEMP_INFO = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_TEMP_INFO";
            public const string TUTORIAL_STEP_BASE_MAP_CHECK_TEMPERATURE_FILTER = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_CHECK_TEMPERATURE_FILTER";
            public const string TUTORIAL_STEP_BASE_MAP_CHECK_SEABED_FILTER = "TUTORIAL/TUTORIAL_STEP_BASE_MAP_CHECK_SEABED_FILTER";

            public const string TUTORIAL_STEP_BUY_FULL_TANK_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BUY_FULL_TANK_DESCRIPTION";
            public const string TUTORIAL_STEP_BUY_FULL_TANK_BUY_FULL_TANK = "TUTORIAL/TUTORIAL_STEP_BUY_FULL_TANK_BUY_FULL_TANK";

            public const string TUTORIAL_STEP_BUY_MORE_ITEMS_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_DESCRIPTION";
            public const string TUTORIAL_STEP_BUY_MORE_ITEMS_POT_REPAIR_KIT = "TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_POT_REPAIR_KIT";
            public const string TUTORIAL_STEP_BUY_MORE_ITEMS_HOOK = "TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_HOOK";
            public const string TUTORIAL_STEP_BUY_MORE_ITEMS_BL420 = "TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_BL420";

            /// <summary>
            /// Repair steps for the launcher and the pot, each with prompts 1 and 2 and a
            /// description.
            /// </summary>
            public const string TUTORIAL_STEP_REPAIR_LAUNCHER_1 = "TUTORIAL/TUTORIAL_STEP_REPAIR_LAUNCHER_1";
            public const string TUTORIAL_STEP_REPAIR_LAUNCHER_2 = "TUTORIAL/TUTORIAL_STEP_REPAIR_LAUNCHER_2";
            public const string TUTORIAL_STEP_REPAIR_LAUNCHER_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_REPAIR_LAUNCHER_DESCRIPTION";

            public const string TUTORIAL_STEP_REPAIR_POT_1 = "TUTORIAL/TUTORIAL_STEP_REPAIR_POT_1";
            public const string TUTORIAL_STEP_REPAIR_POT_2 = "TUTORIAL/TUTORIAL_STEP_REPAIR_POT_2";
            public const string TUTORIAL_STEP_REPAIR_POT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_REPAIR_POT_DESCRIPTION";

            /// <summary>
            /// Put-crab-pot-into-slot sub-prompts (enter crane, put into slot, close door) are
            /// declared before the step's description.
            /// </summary>
            public const string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_ENTER_CRANE = "TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_ENTER_CRANE";
            public const string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_PUT_INTO_SLOT = "TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_PUT_INTO_SLOT";
            public const string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_CLOSE_DOOR = "TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_CLOSE_DOOR";
            public const string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_DESCRIPTION";

            /// <summary>
            /// Buy-discount-skill step. It shares wording with
            /// SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT in SKILLS but is a separate term.
            /// </summary>
            public const string TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_DESCRIPTION";
            public const string TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_BUY_DISCOUNT_SKILL = "TUTORIAL/TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_BUY_DISCOUNT_SKILL";

            /// <summary>
            /// Grind-herring-bait step, prompt 1 and a description, the last keys in TUTORIAL.
            /// </summary>
            public const string TUTORIAL_STEP_GRIND_HERRING_BAIT_1 = "TUTORIAL/TUTORIAL_STEP_GRIND_HERRING_BAIT_1";
            public const string TUTORIAL_STEP_GRIND_HERRING_BAIT_DESCRIPTION = "TUTORIAL/TUTORIAL_STEP_GRIND_HERRING_BAIT_DESCRIPTION";
        }
    }
}
