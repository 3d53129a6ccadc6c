/*
 * Returns localized text through static read-only properties grouped in nested static classes
 * under ScriptLocalization, one property per translation term. Each getter passes a fixed
 * "GROUP/TERM" key to LocalizationManager.GetTranslation and returns the result unchanged. No
 * state is kept here, so every read repeats the lookup and reflects LocalizationManager at that
 * moment. The text before the slash matches the enclosing class name, and the rest matches the
 * property name. ScriptLocalization, HARBOUR and ITEMS are partial, so other declarations can add
 * members to them; INPUT is not partial.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class HARBOUR
		{
			/// <summary>
			/// A getter stores nothing and a returned string never changes afterwards. A caller
			/// that keeps the value shows the text from the time of its read until it reads the
			/// property again.
			/// </summary>
			public static string SKILLS_UNLOCKED_SUCCESSFULLY { get { return LocalizationManager.GetTranslation ("HARBOUR/SKILLS_UNLOCKED_SUCCESSFULLY"); } }
			/// <summary>
			/// The argument is a literal matched character for character against term names in the
			/// localization data. A typo in it still compiles and shows up only at lookup time, so
			/// check new keys against the term table, since the compiler cannot.
			/// </summary>
			public static string UPGRADES_CONFIRMATION_MESSAGE { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_CONFIRMATION_MESSAGE"); } }
			public static string UPGRADES_HEADER { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_HEADER"); } }
			/// <summary>
			/// The three UPGRADES_TAB_ entries share a prefix but are separate keys. Adding a tab
			/// takes both a new property here and a matching HARBOUR/UPGRADES_TAB_ term, because
			/// each getter names its key outright and builds nothing from a pattern.
			/// </summary>
			public static string UPGRADES_TAB_AUTOMATION { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_TAB_AUTOMATION"); } }
			public static string UPGRADES_TAB_EQUIPMENT { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_TAB_EQUIPMENT"); } }
			public static string UPGRADES_TAB_SHIP { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_TAB_SHIP"); } }
			/// <summary>
			/// UPGRADES_UNLOCKED_LABEL and UPGRADES_UNLOCKED_SUCCESSFULLY differ only in suffix and
			/// resolve to different terms. Swapping them at a call site still compiles, so when the
			/// wrong text appears, compare the key that was read.
			/// </summary>
			public static string UPGRADES_UNLOCKED_LABEL { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_UNLOCKED_LABEL"); } }
			public static string UPGRADES_UNLOCKED_SUCCESSFULLY { get { return LocalizationManager.GetTranslation ("HARBOUR/UPGRADES_UNLOCKED_SUCCESSFULLY"); } }
		}

		/// <summary>
		/// Unlike HARBOUR and ITEMS, this class is not partial, so every INPUT accessor must be
		/// declared in this block. Declaring another part of INPUT elsewhere would not compile
		/// unless partial is added here as well.
		/// </summary>
		public static class INPUT
		{
			/// <summary>
			/// The INPUT/ prefix is typed into each string, not derived from the class name. Moving
			/// a property into another nested class keeps its old key, and renaming the class
			/// changes no lookup. Members follow ordinal name order, which helps searching but has
			/// no effect on lookup.
			/// </summary>
			public static string CHARACTER_ALTERNATIVE_INTERACT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_ALTERNATIVE_INTERACT_DESCRIPTION"); } }
			public static string CHARACTER_BACKWARD_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_BACKWARD_DESCRIPTION"); } }
			/// <summary>
			/// Names ending in CATEGORY sit in name order among their group's other entries rather
			/// than together. There are eight in this class, from CHARACTER_CATEGORY through
			/// SHIP_CATEGORY.
			/// </summary>
			public static string CHARACTER_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_CATEGORY"); } }
			public static string CHARACTER_CROUCH_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_CROUCH_DESCRIPTION"); } }
			public static string CHARACTER_DROP_ITEM_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_DROP_ITEM_DESCRIPTION"); } }
			public static string CHARACTER_FLASHLIGHT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_FLASHLIGHT_DESCRIPTION"); } }
			public static string CHARACTER_FORWARD_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_FORWARD_DESCRIPTION"); } }
			public static string CHARACTER_INTERACT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_INTERACT_DESCRIPTION"); } }
			public static string CHARACTER_JUMP_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_JUMP_DESCRIPTION"); } }
			public static string CHARACTER_LEFT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_LEFT_DESCRIPTION"); } }
			public static string CHARACTER_MAP_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_MAP_DESCRIPTION"); } }
			/// <summary>
			/// The HORIZONTAL and VERTICAL entries sit beside separate LEFT, RIGHT, FORWARD and
			/// BACKWARD entries. Each maps to its own term, so editing one description leaves the
			/// others as they were.
			/// </summary>
			public static string CHARACTER_PLAYER_HORIZONTAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_PLAYER_HORIZONTAL_DESCRIPTION"); } }
			public static string CHARACTER_PLAYER_INPUT_PAUSE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_PLAYER_INPUT_PAUSE_DESCRIPTION"); } }
			public static string CHARACTER_PLAYER_MOUSE_X_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_PLAYER_MOUSE_X_DESCRIPTION"); } }
			public static string CHARACTER_PLAYER_MOUSE_Y_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_PLAYER_MOUSE_Y_DESCRIPTION"); } }
			public static string CHARACTER_PLAYER_VERTICAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_PLAYER_VERTICAL_DESCRIPTION"); } }
			public static string CHARACTER_RIGHT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_RIGHT_DESCRIPTION"); } }
			public static string CHARACTER_SPRINT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_SPRINT_DESCRIPTION"); } }
			public static string CHARACTER_THROW_ITEM_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CHARACTER_THROW_ITEM_DESCRIPTION"); } }
			/// <summary>
			/// The CRAB_SORTING_ group has thirteen entries here, from BAD_CRAB to ZOOM_OUT, all
			/// read the same way under the INPUT/ prefix.
			/// </summary>
			public static string CRAB_SORTING_BAD_CRAB_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_BAD_CRAB_DESCRIPTION"); } }
			public static string CRAB_SORTING_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_CATEGORY"); } }
			public static string CRAB_SORTING_EXIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_EXIT_DESCRIPTION"); } }
			public static string CRAB_SORTING_FLIP_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_FLIP_DESCRIPTION"); } }
			public static string CRAB_SORTING_GOOD_CRAB_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_GOOD_CRAB_DESCRIPTION"); } }
			public static string CRAB_SORTING_GRAB_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_GRAB_DESCRIPTION"); } }
			public static string CRAB_SORTING_ROTATE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_ROTATE_DESCRIPTION"); } }
			public static string CRAB_SORTING_SIZE_REFERENCE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_SIZE_REFERENCE_DESCRIPTION"); } }
			public static string CRAB_SORTING_TAKE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_TAKE_DESCRIPTION"); } }
			public static string CRAB_SORTING_UNDO_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_UNDO_DESCRIPTION"); } }
			/// <summary>
			/// ZOOM, ZOOM_IN and ZOOM_OUT are three distinct terms. A key that is a prefix of
			/// another shares no lookup with it, because the whole string is the key.
			/// </summary>
			public static string CRAB_SORTING_ZOOM_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_ZOOM_DESCRIPTION"); } }
			public static string CRAB_SORTING_ZOOM_IN_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_ZOOM_IN_DESCRIPTION"); } }
			public static string CRAB_SORTING_ZOOM_OUT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRAB_SORTING_ZOOM_OUT_DESCRIPTION"); } }
			public static string CRANE_BACKWARD_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_BACKWARD_DESCRIPTION"); } }
			public static string CRANE_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_CATEGORY"); } }
			public static string CRANE_EXIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_EXIT_DESCRIPTION"); } }
			public static string CRANE_FORWARD_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_FORWARD_DESCRIPTION"); } }
			public static string CRANE_HORIZONTAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_HORIZONTAL_DESCRIPTION"); } }
			public static string CRANE_LEFT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_LEFT_DESCRIPTION"); } }
			public static string CRANE_MOVE_DOWN_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_MOVE_DOWN_DESCRIPTION"); } }
			public static string CRANE_MOVE_UP_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_MOVE_UP_DESCRIPTION"); } }
			public static string CRANE_RIGHT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_RIGHT_DESCRIPTION"); } }
			/// <summary>
			/// CRANE_SWITCH_CAMERA_DESCRIPTION and SHIP_SWITCH_CAMERA_DESCRIPTION read different
			/// keys, so the two can be translated differently even if their texts match.
			/// </summary>
			public static string CRANE_SWITCH_CAMERA_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_SWITCH_CAMERA_DESCRIPTION"); } }
			public static string CRANE_USE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_USE_DESCRIPTION"); } }
			public static string CRANE_VERTICAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/CRANE_VERTICAL_DESCRIPTION"); } }
			/// <summary>
			/// The key repeats the property name letter for letter, spelling included. An IDE
			/// rename of the property leaves this string untouched, so the lookup still works but
			/// name and key then differ. Changing the string instead requires the term in the data
			/// to change with it.
			/// </summary>
			public static string CREW_MANAGMENT_TOGGLE { get { return LocalizationManager.GetTranslation ("INPUT/CREW_MANAGMENT_TOGGLE"); } }
			public static string GAMEPLAY_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_CATEGORY"); } }
			public static string GAMEPLAY_CONTROLS_PANEL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_CONTROLS_PANEL_DESCRIPTION"); } }
			public static string GAMEPLAY_MAP_KEY_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_MAP_KEY_DESCRIPTION"); } }
			public static string GAMEPLAY_PAUSE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_PAUSE_DESCRIPTION"); } }
			public static string GAMEPLAY_REST_TIME_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_REST_TIME_DESCRIPTION"); } }
			public static string GAMEPLAY_SKIP_TUTORIAL_STEP { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_SKIP_TUTORIAL_STEP"); } }
			public static string GAMEPLAY_TAB_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GAMEPLAY_TAB_DESCRIPTION"); } }
			public static string GRAPPLING_HOOK_CANCEL_THROW_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_CANCEL_THROW_DESCRIPTION"); } }
			public static string GRAPPLING_HOOK_EXIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_EXIT_DESCRIPTION"); } }
			/// <summary>
			/// This category name does not follow the GROUP_CATEGORY form used by the other groups.
			/// A category key for the GRAPPLING_HOOK_ entries cannot be formed by appending
			/// _CATEGORY to their prefix.
			/// </summary>
			public static string GRAPPLING_HOOK_MINIGAME_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_MINIGAME_CATEGORY"); } }
			public static string GRAPPLING_HOOK_PULL_LEFT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_PULL_LEFT_DESCRIPTION"); } }
			public static string GRAPPLING_HOOK_PULL_RIGHT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_PULL_RIGHT_DESCRIPTION"); } }
			public static string GRAPPLING_HOOK_RECOVER_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_RECOVER_DESCRIPTION"); } }
			public static string GRAPPLING_HOOK_THROW_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/GRAPPLING_HOOK_THROW_DESCRIPTION"); } }
			/// <summary>
			/// The *_BUTTON_NAME entries end in _NAME rather than _DESCRIPTION. Name order scatters
			/// them as LEFT_MOUSE, RIGHT_ALT and RIGHT_MOUSE instead of keeping them together.
			/// </summary>
			public static string LEFT_MOUSE_BUTTON_NAME { get { return LocalizationManager.GetTranslation ("INPUT/LEFT_MOUSE_BUTTON_NAME"); } }
			public static string MANUAL_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/MANUAL_CATEGORY"); } }
			public static string MANUAL_CLOSE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/MANUAL_CLOSE_DESCRIPTION"); } }
			public static string MAP_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/MAP_CATEGORY"); } }
			public static string MAP_CLOSE_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/MAP_CLOSE_DESCRIPTION"); } }
			/// <summary>
			/// This term is looked up like any other. Nothing in this class puts it in place of a
			/// missing description, so any such use happens in callers.
			/// </summary>
			public static string NO_DESCRIPTION_PROVIDED { get { return LocalizationManager.GetTranslation ("INPUT/NO_DESCRIPTION_PROVIDED"); } }
			public static string RIGHT_ALT_BUTTON_NAME { get { return LocalizationManager.GetTranslation ("INPUT/RIGHT_ALT_BUTTON_NAME"); } }
			public static string RIGHT_MOUSE_BUTTON_NAME { get { return LocalizationManager.GetTranslation ("INPUT/RIGHT_MOUSE_BUTTON_NAME"); } }
			/// <summary>
			/// The SHIP_ group holds ten entries. SPEED_DOWN sorts before SPEED_UP because 'D'
			/// precedes 'U'.
			/// </summary>
			public static string SHIP_CATEGORY { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_CATEGORY"); } }
			public static string SHIP_EXIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_EXIT_DESCRIPTION"); } }
			public static string SHIP_FAST_TRAVEL_MAP_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_FAST_TRAVEL_MAP_DESCRIPTION"); } }
			public static string SHIP_HORIZONTAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_HORIZONTAL_DESCRIPTION"); } }
			public static string SHIP_LEFT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_LEFT_DESCRIPTION"); } }
			public static string SHIP_RIGHT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_RIGHT_DESCRIPTION"); } }
			public static string SHIP_ROTATE_CAMERA_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_ROTATE_CAMERA_DESCRIPTION"); } }
			public static string SHIP_SPEED_DOWN_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_SPEED_DOWN_DESCRIPTION"); } }
			public static string SHIP_SPEED_UP_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_SPEED_UP_DESCRIPTION"); } }
			public static string SHIP_SWITCH_CAMERA_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SHIP_SWITCH_CAMERA_DESCRIPTION"); } }
			public static string SYSTEM_REPORT_BUG_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/SYSTEM_REPORT_BUG_DESCRIPTION"); } }
			public static string UI_CANCEL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/UI_CANCEL_DESCRIPTION"); } }
			public static string UI_GUIDEBOOK_KEY_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/UI_GUIDEBOOK_KEY_DESCRIPTION"); } }
			public static string UI_HORIZONTAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/UI_HORIZONTAL_DESCRIPTION"); } }
			/// <summary>
			/// UI_MAP_KEY_DESCRIPTION, GAMEPLAY_MAP_KEY_DESCRIPTION and CHARACTER_MAP_DESCRIPTION
			/// are three different terms. No getter here falls back to another, so a caller gets
			/// only the term it names.
			/// </summary>
			public static string UI_MAP_KEY_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/UI_MAP_KEY_DESCRIPTION"); } }
			public static string UI_SUBMIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/UI_SUBMIT_DESCRIPTION"); } }
			public static string UI_VERTICAL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("INPUT/UI_VERTICAL_DESCRIPTION"); } }
		}

		public static partial class ITEMS
		{
			/// <summary>
			/// Because ITEMS is partial, other declarations may add accessors. A property name
			/// already used in any other part is a duplicate member and fails to compile, so search
			/// all parts before adding one.
			/// </summary>
			public static string BUOY_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/BUOY_DESCRIPTION"); } }
			public static string BUOY_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/BUOY_NAME"); } }
			/// <summary>
			/// CRABS_PILE_NAME comes before CRAB_CONTAINER_NAME because ordinal comparison puts 'S'
			/// (0x53) before '_' (0x5F) at the fifth character.
			/// </summary>
			public static string CRABS_PILE_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/CRABS_PILE_NAME"); } }
			public static string CRAB_CONTAINER_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/CRAB_CONTAINER_NAME"); } }
			public static string CRAB_ITEM_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/CRAB_ITEM_DESCRIPTION"); } }
			public static string CRAB_ITEM_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/CRAB_ITEM_NAME"); } }
			/// <summary>
			/// Most items come in _DESCRIPTION/_NAME pairs with a shared stem, for example
			/// ITEMS/CRAB_POT_DESCRIPTION and ITEMS/CRAB_POT_NAME. Only the naming links each pair,
			/// so each half must exist as its own term.
			/// </summary>
			public static string CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/CRAB_POT_DESCRIPTION"); } }
			public static string CRAB_POT_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/CRAB_POT_NAME"); } }
			public static string GRAPPLING_HOOK_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/GRAPPLING_HOOK_DESCRIPTION"); } }
			public static string GRAPPLING_HOOK_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/GRAPPLING_HOOK_NAME"); } }
			/// <summary>
			/// HERRING, SARDINES and SAURY each have six entries here: BAIT, BAIT_BLOCK and
			/// BAIT_CAN, each with a NAME and a DESCRIPTION, for eighteen bait keys in all. Within
			/// a fish, BAIT_BLOCK sorts before BAIT_CAN, which sorts before BAIT_DESCRIPTION,
			/// because 'B' &lt; 'C' &lt; 'D'.
			/// </summary>
			public static string HERRING_BAIT_BLOCK_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/HERRING_BAIT_BLOCK_DESCRIPTION"); } }
			public static string HERRING_BAIT_BLOCK_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/HERRING_BAIT_BLOCK_NAME"); } }
			public static string HERRING_BAIT_CAN_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/HERRING_BAIT_CAN_DESCRIPTION"); } }
			public static string HERRING_BAIT_CAN_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/HERRING_BAIT_CAN_NAME"); } }
			public static string HERRING_BAIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/HERRING_BAIT_DESCRIPTION"); } }
			public static string HERRING_BAIT_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/HERRING_BAIT_NAME"); } }
			public static string PENETRATING_OIL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/PENETRATING_OIL_DESCRIPTION"); } }
			public static string PENETRATING_OIL_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/PENETRATING_OIL_NAME"); } }
			public static string POT_REPAIR_KIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/POT_REPAIR_KIT_DESCRIPTION"); } }
			public static string POT_REPAIR_KIT_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/POT_REPAIR_KIT_NAME"); } }
			public static string SARDINES_BAIT_BLOCK_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SARDINES_BAIT_BLOCK_DESCRIPTION"); } }
			public static string SARDINES_BAIT_BLOCK_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SARDINES_BAIT_BLOCK_NAME"); } }
			public static string SARDINES_BAIT_CAN_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SARDINES_BAIT_CAN_DESCRIPTION"); } }
			public static string SARDINES_BAIT_CAN_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SARDINES_BAIT_CAN_NAME"); } }
			public static string SARDINES_BAIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SARDINES_BAIT_DESCRIPTION"); } }
			public static string SARDINES_BAIT_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SARDINES_BAIT_NAME"); } }
			/// <summary>
			/// SAURY follows SARDINES because the two names first differ at the third letter, and
			/// 'R' precedes 'U'.
			/// </summary>
			public static string SAURY_BAIT_BLOCK_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SAURY_BAIT_BLOCK_DESCRIPTION"); } }
			public static string SAURY_BAIT_BLOCK_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SAURY_BAIT_BLOCK_NAME"); } }
			public static string SAURY_BAIT_CAN_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SAURY_BAIT_CAN_DESCRIPTION"); } }
			public static string SAURY_BAIT_CAN_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SAURY_BAIT_CAN_NAME"); } }
			public static string SAURY_BAIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SAURY_BAIT_DESCRIPTION"); } }
			public static string SAURY_BAIT_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SAURY_BAIT_NAME"); } }
			/// <summary>
			/// SHOP_ entries read keys separate from the plain item terms. SHOP_BUOY_NAME reads
			/// "ITEMS/SHOP_BUOY_NAME", not "ITEMS/BUOY_NAME", so translating one leaves the other
			/// unchanged.
			/// </summary>
			public static string SHOP_BUOY_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_BUOY_DESCRIPTION"); } }
			public static string SHOP_BUOY_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_BUOY_NAME"); } }
			/// <summary>
			/// SHOP_CONTAINER sorts before SHOP_CRAB_POT because 'O' precedes 'R'. Its keys are
			/// separate from CRAB_CONTAINER_NAME, which falls outside the SHOP_ group.
			/// </summary>
			public static string SHOP_CONTAINER_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_CONTAINER_DESCRIPTION"); } }
			public static string SHOP_CONTAINER_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_CONTAINER_NAME"); } }
			public static string SHOP_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_CRAB_POT_DESCRIPTION"); } }
			public static string SHOP_CRAB_POT_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_CRAB_POT_NAME"); } }
			public static string SHOP_GRAPPLING_HOOK_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_GRAPPLING_HOOK_DESCRIPTION"); } }
			public static string SHOP_GRAPPLING_HOOK_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_GRAPPLING_HOOK_NAME"); } }
			/// <summary>
			/// Among bait, this part has a SHOP_ entry only for the herring block. Its key,
			/// ITEMS/SHOP_HERRING_BAIT_BLOCK_NAME, is separate from ITEMS/HERRING_BAIT_BLOCK_NAME.
			/// </summary>
			public static string SHOP_HERRING_BAIT_BLOCK_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_HERRING_BAIT_BLOCK_DESCRIPTION"); } }
			public static string SHOP_HERRING_BAIT_BLOCK_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_HERRING_BAIT_BLOCK_NAME"); } }
			public static string SHOP_PENETRATING_OIL_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_PENETRATING_OIL_DESCRIPTION"); } }
			public static string SHOP_PENETRATING_OIL_NAME { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_PENETRATING_OIL_NAME"); } }
			/// <summary>
			/// Like every accessor here, this returns GetTranslation's result for the key
			/// unchanged. Any formatting, parameter filling or casing is left to the caller.
			/// </summary>
			public static string SHOP_POT_REPAIR_KIT_DESCRIPTION { get { return LocalizationManager.GetTranslation ("ITEMS/SHOP_POT_REPAIR_KIT_DESCRIPTION"); } }
		}
	}
}
