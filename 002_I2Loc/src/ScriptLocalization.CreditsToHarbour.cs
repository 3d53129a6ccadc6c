namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
		/// <summary>
		/// Every key in this class starts with "CREDITS/", the category part of the term path.
		/// Moving a term to another category means changing both the prefix and the nested class it
		/// sits under.
		/// </summary>
		public static class CREDITS
		{
			/// <summary>
			/// The property name and the key string are kept separately. Renaming the term in the
			/// localization source without updating the string leaves this property pointing at a
			/// key that no longer exists, and the compiler cannot detect that.
			/// </summary>
			public static string CREDITS_2D_ARTISTS	// string to access "CREDITS/CREDITS_2D_ARTISTS"
			{
				// Each getter calls GetTranslation on every read and keeps nothing. The text
				// therefore follows the language active at the moment of the read. A caller that
				// stores the result keeps the old language after a switch and has to read the
				// property again.
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_2D_ARTISTS"); }
			}
			public static string CREDITS_3D_ARTISTS	// string to access "CREDITS/CREDITS_3D_ARTISTS"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_3D_ARTISTS"); }
			}
			public static string CREDITS_ADDITIONAL_ART	// string to access "CREDITS/CREDITS_ADDITIONAL_ART"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_ADDITIONAL_ART"); }
			}
			public static string CREDITS_DISCOVERY_INFO	// string to access "CREDITS/CREDITS_DISCOVERY_INFO"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_DISCOVERY_INFO"); }
			}
			public static string CREDITS_GAME_DESIGN	// string to access "CREDITS/CREDITS_GAME_DESIGN"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_GAME_DESIGN"); }
			}
			public static string CREDITS_KS_BACKERS	// string to access "CREDITS/CREDITS_KS_BACKERS"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_KS_BACKERS"); }
			}
			public static string CREDITS_MARKETING	// string to access "CREDITS/CREDITS_MARKETING"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_MARKETING"); }
			}
			public static string CREDITS_MUSIC	// string to access "CREDITS/CREDITS_MUSIC"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_MUSIC"); }
			}
			public static string CREDITS_PRODUCTION	// string to access "CREDITS/CREDITS_PRODUCTION"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_PRODUCTION"); }
			}
			public static string CREDITS_PROGRAMMING	// string to access "CREDITS/CREDITS_PROGRAMMING"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_PROGRAMMING"); }
			}
			public static string CREDITS_PW_QA	// string to access "CREDITS/CREDITS_PW_QA"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_PW_QA"); }
			}
			public static string CREDITS_QA	// string to access "CREDITS/CREDITS_QA"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_QA"); }
			}
			public static string CREDITS_SFX	// string to access "CREDITS/CREDITS_SFX"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_SFX"); }
			}
			public static string CREDITS_VFX	// string to access "CREDITS/CREDITS_VFX"
			{
				get	{ return LocalizationManager.GetTranslation("CREDITS/CREDITS_VFX"); }
			}
		}
		/// <summary>
		/// The assignment terms follow the pattern ASSIGNMENT_&lt;phase&gt;_&lt;task&gt;_NAME with
		/// optional _STEP_n entries. Step counts differ per task: for example, SPILL_OUT_CRABS runs
		/// to 4, THROW_CRAB_POT to 2, and MOVE_CRAB_POT_TOWARD_DECK has only 1. The OTHER tasks
		/// have a name but no steps.
		/// </summary>
		public static class CREW
		{
			public static string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_NAME	// string to access "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_NAME"); }
			}
			/// <summary>
			/// Step numbering starts at 1 and has no gaps within a task. Code that builds these
			/// names from a counter must stop at the last number listed for that task, or it will
			/// ask for a key that has no property here.
			/// </summary>
			public static string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_1	// string to access "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_1"); }
			}
			public static string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_2	// string to access "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_2"); }
			}
			public static string ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_3	// string to access "CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_CATCH_CRAB_POT_STEP_3"); }
			}
			public static string ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_NAME	// string to access "CREW/ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_NAME"); }
			}
			public static string ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_STEP_1	// string to access "CREW/ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_MOVE_CRAB_POT_TOWARD_DECK_STEP_1"); }
			}
			public static string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_NAME	// string to access "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_NAME"); }
			}
			public static string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_1	// string to access "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_1"); }
			}
			public static string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_2	// string to access "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_2"); }
			}
			public static string ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_3	// string to access "CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_PUT_CRAB_POT_ON_LAUNCHER_STEP_3"); }
			}
			public static string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_NAME	// string to access "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_NAME"); }
			}
			public static string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_1	// string to access "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_1"); }
			}
			public static string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_2	// string to access "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_2"); }
			}
			public static string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_3	// string to access "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_3"); }
			}
			public static string ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_4	// string to access "CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_4"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_CATCHING_SPILL_OUT_CRABS_STEP_4"); }
			}
			/// <summary>
			/// OTHER assignments expose only a _NAME term. Looking up a step for them has no
			/// matching key in this class.
			/// </summary>
			public static string ASSIGNMENT_OTHER_BAIT_PREPARATION_NAME	// string to access "CREW/ASSIGNMENT_OTHER_BAIT_PREPARATION_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_OTHER_BAIT_PREPARATION_NAME"); }
			}
			public static string ASSIGNMENT_OTHER_COOKING_NAME	// string to access "CREW/ASSIGNMENT_OTHER_COOKING_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_OTHER_COOKING_NAME"); }
			}
			public static string ASSIGNMENT_OTHER_CRABS_SORTING_NAME	// string to access "CREW/ASSIGNMENT_OTHER_CRABS_SORTING_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_OTHER_CRABS_SORTING_NAME"); }
			}
			public static string ASSIGNMENT_OTHER_DECK_CLEANING_NAME	// string to access "CREW/ASSIGNMENT_OTHER_DECK_CLEANING_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_OTHER_DECK_CLEANING_NAME"); }
			}
			public static string ASSIGNMENT_OTHER_EQUIPMENT_REPAIRING_NAME	// string to access "CREW/ASSIGNMENT_OTHER_EQUIPMENT_REPAIRING_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_OTHER_EQUIPMENT_REPAIRING_NAME"); }
			}
			public static string ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_NAME	// string to access "CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_NAME"); }
			}
			public static string ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_1	// string to access "CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_1"); }
			}
			public static string ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_2	// string to access "CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_MOVE_CRAB_POT_TOWARD_LAUNCHER_STEP_2"); }
			}
			public static string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_NAME	// string to access "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_NAME"); }
			}
			public static string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_1	// string to access "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_1"); }
			}
			public static string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_2	// string to access "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_2"); }
			}
			public static string ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_3	// string to access "CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_PREPARE_CRAB_POT_STEP_3"); }
			}
			public static string ASSIGNMENT_THROWING_THROW_CRAB_POT_NAME	// string to access "CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_NAME"); }
			}
			public static string ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_1	// string to access "CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_1"); }
			}
			public static string ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_2	// string to access "CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/ASSIGNMENT_THROWING_THROW_CRAB_POT_STEP_2"); }
			}
			/// <summary>
			/// CREW_IS_RESTING and CREW_IS_WORKING are two separate status texts. The caller
			/// chooses which one to read; nothing here links them to a state.
			/// </summary>
			public static string CREW_IS_RESTING	// string to access "CREW/CREW_IS_RESTING"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_IS_RESTING"); }
			}
			public static string CREW_IS_WORKING	// string to access "CREW/CREW_IS_WORKING"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_IS_WORKING"); }
			}
			public static string CREW_SCREEN_ADDITIONAL_WORKS_PANEL_HEADER	// string to access "CREW/CREW_SCREEN_ADDITIONAL_WORKS_PANEL_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_ADDITIONAL_WORKS_PANEL_HEADER"); }
			}
			public static string CREW_SCREEN_CREWMEN_PANEL_HEADER	// string to access "CREW/CREW_SCREEN_CREWMEN_PANEL_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_CREWMEN_PANEL_HEADER"); }
			}
			/// <summary>
			/// This key differs from OPEN_CREW_MANAGMENT_SCREEN further down. The two are separate
			/// terms and can hold different text.
			/// </summary>
			public static string CREW_SCREEN_CREW_MANAGEMENT_BUTTON_HEADER	// string to access "CREW/CREW_SCREEN_CREW_MANAGEMENT_BUTTON_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_CREW_MANAGEMENT_BUTTON_HEADER"); }
			}
			/// <summary>
			/// The three MODE_*_BUTTON terms label the choices shown under
			/// MODE_SELECTION_PANEL_HEADER. A new mode needs its own term and a matching property.
			/// </summary>
			public static string CREW_SCREEN_MODE_POT_COLLECTING_BUTTON	// string to access "CREW/CREW_SCREEN_MODE_POT_COLLECTING_BUTTON"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_MODE_POT_COLLECTING_BUTTON"); }
			}
			public static string CREW_SCREEN_MODE_POT_SETTING_BUTTON	// string to access "CREW/CREW_SCREEN_MODE_POT_SETTING_BUTTON"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_MODE_POT_SETTING_BUTTON"); }
			}
			public static string CREW_SCREEN_MODE_RESTING_BUTTON	// string to access "CREW/CREW_SCREEN_MODE_RESTING_BUTTON"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_MODE_RESTING_BUTTON"); }
			}
			public static string CREW_SCREEN_MODE_SELECTION_PANEL_HEADER	// string to access "CREW/CREW_SCREEN_MODE_SELECTION_PANEL_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_MODE_SELECTION_PANEL_HEADER"); }
			}
			public static string CREW_SCREEN_WORKFLOW_PANEL_HEADER	// string to access "CREW/CREW_SCREEN_WORKFLOW_PANEL_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/CREW_SCREEN_WORKFLOW_PANEL_HEADER"); }
			}
			/// <summary>
			/// DESCRIPTION_1 to DESCRIPTION_4 are numbered from 1, so an index taken from a
			/// zero-based array needs one added. For example, index 0 maps to DESCRIPTION_1.
			/// </summary>
			public static string DESCRIPTION_1	// string to access "CREW/DESCRIPTION_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/DESCRIPTION_1"); }
			}
			public static string DESCRIPTION_2	// string to access "CREW/DESCRIPTION_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/DESCRIPTION_2"); }
			}
			public static string DESCRIPTION_3	// string to access "CREW/DESCRIPTION_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/DESCRIPTION_3"); }
			}
			public static string DESCRIPTION_4	// string to access "CREW/DESCRIPTION_4"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/DESCRIPTION_4"); }
			}
			/// <summary>
			/// FIRST_NAME runs from 1 to 6, matching SECOND_NAME's 1 to 6. Picking a random number
			/// must use the inclusive range 1..6 for each list. The two lists are independent, so
			/// any first name can pair with any second name.
			/// </summary>
			public static string FIRST_NAME_1	// string to access "CREW/FIRST_NAME_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/FIRST_NAME_1"); }
			}
			public static string FIRST_NAME_2	// string to access "CREW/FIRST_NAME_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/FIRST_NAME_2"); }
			}
			public static string FIRST_NAME_3	// string to access "CREW/FIRST_NAME_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/FIRST_NAME_3"); }
			}
			public static string FIRST_NAME_4	// string to access "CREW/FIRST_NAME_4"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/FIRST_NAME_4"); }
			}
			public static string FIRST_NAME_5	// string to access "CREW/FIRST_NAME_5"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/FIRST_NAME_5"); }
			}
			public static string FIRST_NAME_6	// string to access "CREW/FIRST_NAME_6"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/FIRST_NAME_6"); }
			}
			/// <summary>
			/// "MANAGMENT" is spelled this way in both the property name and the key. The key must
			/// stay character-for-character equal to the term in the source.
			/// </summary>
			public static string OPEN_CREW_MANAGMENT_SCREEN	// string to access "CREW/OPEN_CREW_MANAGMENT_SCREEN"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/OPEN_CREW_MANAGMENT_SCREEN"); }
			}
			/// <summary>
			/// SECOND_NAME has the same count as FIRST_NAME. Extending one list without the other
			/// changes how many name pairs are possible. For example, 6 × 6 gives 36 pairs, while 7
			/// × 6 gives 42.
			/// </summary>
			public static string SECOND_NAME_1	// string to access "CREW/SECOND_NAME_1"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/SECOND_NAME_1"); }
			}
			public static string SECOND_NAME_2	// string to access "CREW/SECOND_NAME_2"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/SECOND_NAME_2"); }
			}
			public static string SECOND_NAME_3	// string to access "CREW/SECOND_NAME_3"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/SECOND_NAME_3"); }
			}
			public static string SECOND_NAME_4	// string to access "CREW/SECOND_NAME_4"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/SECOND_NAME_4"); }
			}
			public static string SECOND_NAME_5	// string to access "CREW/SECOND_NAME_5"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/SECOND_NAME_5"); }
			}
			public static string SECOND_NAME_6	// string to access "CREW/SECOND_NAME_6"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/SECOND_NAME_6"); }
			}
			/// <summary>
			/// This is the label text only. The salary amount is formatted and placed elsewhere.
			/// </summary>
			public static string UI_SALARY	// string to access "CREW/UI_SALARY"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/UI_SALARY"); }
			}
			/// <summary>
			/// Used as the crew window's title, separate from the header terms on the crew screen
			/// panels.
			/// </summary>
			public static string UI_WINDOW_LABEL	// string to access "CREW/UI_WINDOW_LABEL"
			{
				get	{ return LocalizationManager.GetTranslation("CREW/UI_WINDOW_LABEL"); }
			}
		}
		/// <summary>
		/// Most devices come as a _NAME and _DESCRIPTION pair under the same stem.
		/// ASSORTMENT_UPPER_DOOR_DECKHOUSE has only a _NAME here, so code that always asks for both
		/// would find no description property for it.
		/// </summary>
		public static class DEVICES
		{
			public static string ASSORTMENT_DOOR_DECKHOUSE_DESCRIPTION	// string to access "DEVICES/ASSORTMENT_DOOR_DECKHOUSE_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/ASSORTMENT_DOOR_DECKHOUSE_DESCRIPTION"); }
			}
			public static string ASSORTMENT_DOOR_DECKHOUSE_NAME	// string to access "DEVICES/ASSORTMENT_DOOR_DECKHOUSE_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/ASSORTMENT_DOOR_DECKHOUSE_NAME"); }
			}
			public static string ASSORTMENT_DOOR_STORAGE_DESCRIPTION	// string to access "DEVICES/ASSORTMENT_DOOR_STORAGE_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/ASSORTMENT_DOOR_STORAGE_DESCRIPTION"); }
			}
			public static string ASSORTMENT_DOOR_STORAGE_NAME	// string to access "DEVICES/ASSORTMENT_DOOR_STORAGE_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/ASSORTMENT_DOOR_STORAGE_NAME"); }
			}
			/// <summary>
			/// This device has no _DESCRIPTION counterpart in this class, unlike the deckhouse and
			/// storage doors above it.
			/// </summary>
			public static string ASSORTMENT_UPPER_DOOR_DECKHOUSE_NAME	// string to access "DEVICES/ASSORTMENT_UPPER_DOOR_DECKHOUSE_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/ASSORTMENT_UPPER_DOOR_DECKHOUSE_NAME"); }
			}
			public static string COILER_DESCRIPTION	// string to access "DEVICES/COILER_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/COILER_DESCRIPTION"); }
			}
			public static string COILER_NAME	// string to access "DEVICES/COILER_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/COILER_NAME"); }
			}
			public static string CRANE_DESCRIPTION	// string to access "DEVICES/CRANE_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/CRANE_DESCRIPTION"); }
			}
			public static string CRANE_NAME	// string to access "DEVICES/CRANE_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/CRANE_NAME"); }
			}
			public static string FRIDGE_DESCRIPTION	// string to access "DEVICES/FRIDGE_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/FRIDGE_DESCRIPTION"); }
			}
			public static string FRIDGE_NAME	// string to access "DEVICES/FRIDGE_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/FRIDGE_NAME"); }
			}
			public static string HATCH_DESCRIPTION	// string to access "DEVICES/HATCH_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/HATCH_DESCRIPTION"); }
			}
			public static string HATCH_NAME	// string to access "DEVICES/HATCH_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/HATCH_NAME"); }
			}
			public static string LAUNCHER_DESCRIPTION	// string to access "DEVICES/LAUNCHER_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/LAUNCHER_DESCRIPTION"); }
			}
			public static string LAUNCHER_NAME	// string to access "DEVICES/LAUNCHER_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/LAUNCHER_NAME"); }
			}
			public static string LIGHT_SWITCH_DESCRIPTION	// string to access "DEVICES/LIGHT_SWITCH_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/LIGHT_SWITCH_DESCRIPTION"); }
			}
			public static string LIGHT_SWITCH_NAME	// string to access "DEVICES/LIGHT_SWITCH_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/LIGHT_SWITCH_NAME"); }
			}
			public static string MEAT_GRINDER_DESCRIPTION	// string to access "DEVICES/MEAT_GRINDER_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/MEAT_GRINDER_DESCRIPTION"); }
			}
			public static string MEAT_GRINDER_NAME	// string to access "DEVICES/MEAT_GRINDER_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/MEAT_GRINDER_NAME"); }
			}
			public static string METAL_BASKET_DESCRIPTION	// string to access "DEVICES/METAL_BASKET_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/METAL_BASKET_DESCRIPTION"); }
			}
			public static string METAL_BASKET_NAME	// string to access "DEVICES/METAL_BASKET_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/METAL_BASKET_NAME"); }
			}
			public static string POT_DOOR_DESCRIPTION	// string to access "DEVICES/POT_DOOR_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/POT_DOOR_DESCRIPTION"); }
			}
			public static string POT_DOOR_NAME	// string to access "DEVICES/POT_DOOR_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/POT_DOOR_NAME"); }
			}
			public static string SORTING_TABLE_DESCRIPTION	// string to access "DEVICES/SORTING_TABLE_DESCRIPTION"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/SORTING_TABLE_DESCRIPTION"); }
			}
			public static string SORTING_TABLE_NAME	// string to access "DEVICES/SORTING_TABLE_NAME"
			{
				get	{ return LocalizationManager.GetTranslation("DEVICES/SORTING_TABLE_NAME"); }
			}
		}
		public static partial class HARBOUR
		{
			/// <summary>
			/// HARBOUR is declared partial, like ScriptLocalization itself. Members listed under
			/// the same class name in other declarations of this namespace are merged into it, so a
			/// name used here must not be repeated there.
			/// </summary>
			public static string BUILDING_FINES_OFFICE	// string to access "HARBOUR/BUILDING_FINES_OFFICE"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_FINES_OFFICE"); }
			}
			public static string BUILDING_GAS_STATION	// string to access "HARBOUR/BUILDING_GAS_STATION"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_GAS_STATION"); }
			}
			public static string BUILDING_PROCESSING_PLANT	// string to access "HARBOUR/BUILDING_PROCESSING_PLANT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_PROCESSING_PLANT"); }
			}
			public static string BUILDING_RECRUITMENT_OFFICE	// string to access "HARBOUR/BUILDING_RECRUITMENT_OFFICE"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_RECRUITMENT_OFFICE"); }
			}
			public static string BUILDING_SHOP	// string to access "HARBOUR/BUILDING_SHOP"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_SHOP"); }
			}
			public static string BUILDING_SKILLS	// string to access "HARBOUR/BUILDING_SKILLS"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_SKILLS"); }
			}
			public static string BUILDING_UPGRADES	// string to access "HARBOUR/BUILDING_UPGRADES"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_UPGRADES"); }
			}
			public static string BUILDING_VESSEL	// string to access "HARBOUR/BUILDING_VESSEL"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/BUILDING_VESSEL"); }
			}
			public static string FINES_BUTTON_PAY	// string to access "HARBOUR/FINES_BUTTON_PAY"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/FINES_BUTTON_PAY"); }
			}
			public static string FINES_HEADER	// string to access "HARBOUR/FINES_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/FINES_HEADER"); }
			}
			/// <summary>
			/// Shown when the fines list is empty, in place of the entries and the pay button text.
			/// </summary>
			public static string FINES_NO_FINES_TEXT	// string to access "HARBOUR/FINES_NO_FINES_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/FINES_NO_FINES_TEXT"); }
			}
			public static string FINES_PAID_SUCCESSFULLY	// string to access "HARBOUR/FINES_PAID_SUCCESSFULLY"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/FINES_PAID_SUCCESSFULLY"); }
			}
			/// <summary>
			/// Text for fuel capacity and unit price comes back as whatever the translation holds.
			/// Any number shown with it is added by the caller, not by this getter.
			/// </summary>
			public static string GAS_STATION_CAPACITY_TEXT	// string to access "HARBOUR/GAS_STATION_CAPACITY_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/GAS_STATION_CAPACITY_TEXT"); }
			}
			public static string GAS_STATION_HEADER	// string to access "HARBOUR/GAS_STATION_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/GAS_STATION_HEADER"); }
			}
			public static string GAS_STATION_PRICE_PER_UNIT_TEXT	// string to access "HARBOUR/GAS_STATION_PRICE_PER_UNIT_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/GAS_STATION_PRICE_PER_UNIT_TEXT"); }
			}
			/// <summary>
			/// Meant for a hire attempt that would go beyond the crew size limit. The limit value
			/// itself is not stored here.
			/// </summary>
			public static string HIRE_CREW_SIZE_LIMIT_REACHED	// string to access "HARBOUR/HIRE_CREW_SIZE_LIMIT_REACHED"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/HIRE_CREW_SIZE_LIMIT_REACHED"); }
			}
			public static string HIRE_HIRED_SUCCESSFULLY	// string to access "HARBOUR/HIRE_HIRED_SUCCESSFULLY"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/HIRE_HIRED_SUCCESSFULLY"); }
			}
			/// <summary>
			/// PER_GALLON/PER_LITER and PER_POUND/PER_KILO come in pairs for two unit systems. The
			/// caller picks one from each pair; this class makes no choice between them.
			/// </summary>
			public static string PER_GALLON_TEXT	// string to access "HARBOUR/PER_GALLON_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PER_GALLON_TEXT"); }
			}
			public static string PER_KILO_TEXT	// string to access "HARBOUR/PER_KILO_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PER_KILO_TEXT"); }
			}
			public static string PER_LITER_TEXT	// string to access "HARBOUR/PER_LITER_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PER_LITER_TEXT"); }
			}
			public static string PER_POUND_TEXT	// string to access "HARBOUR/PER_POUND_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PER_POUND_TEXT"); }
			}
			public static string PROCESSING_CRABS_TEXT	// string to access "HARBOUR/PROCESSING_CRABS_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PROCESSING_CRABS_TEXT"); }
			}
			/// <summary>
			/// PROCESSING_FINE_NOTE_TEXT and PROCESSING_FINE_TEXT are separate terms on the
			/// processing screen. They are distinct from FINES_HEADER and the other FINES_ terms
			/// used by the fines office.
			/// </summary>
			public static string PROCESSING_FINE_NOTE_TEXT	// string to access "HARBOUR/PROCESSING_FINE_NOTE_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PROCESSING_FINE_NOTE_TEXT"); }
			}
			public static string PROCESSING_FINE_TEXT	// string to access "HARBOUR/PROCESSING_FINE_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PROCESSING_FINE_TEXT"); }
			}
			public static string PROCESSING_HEADER	// string to access "HARBOUR/PROCESSING_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PROCESSING_HEADER"); }
			}
			public static string PROCESSING_PRICING_PER_UNIT_TEXT	// string to access "HARBOUR/PROCESSING_PRICING_PER_UNIT_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PROCESSING_PRICING_PER_UNIT_TEXT"); }
			}
			public static string PROCESSING_PRICING_TEXT	// string to access "HARBOUR/PROCESSING_PRICING_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/PROCESSING_PRICING_TEXT"); }
			}
			/// <summary>
			/// SHOPS_ is plural here while the other shop keys use SHOP_. The key must stay as
			/// spelled.
			/// </summary>
			public static string SHOPS_BASKET_TOTAL_TEXT	// string to access "HARBOUR/SHOPS_BASKET_TOTAL_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SHOPS_BASKET_TOTAL_TEXT"); }
			}
			public static string SHOP_COST_TEXT	// string to access "HARBOUR/SHOP_COST_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SHOP_COST_TEXT"); }
			}
			public static string SHOP_HEADER	// string to access "HARBOUR/SHOP_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SHOP_HEADER"); }
			}
			public static string SHOP_ITEM_NOT_AVAILABLE_TEXT	// string to access "HARBOUR/SHOP_ITEM_NOT_AVAILABLE_TEXT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SHOP_ITEM_NOT_AVAILABLE_TEXT"); }
			}
			public static string SKILLS_BUTTON_BUY	// string to access "HARBOUR/SKILLS_BUTTON_BUY"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SKILLS_BUTTON_BUY"); }
			}
			/// <summary>
			/// This is the text asking the player to confirm a skill purchase. The price or skill
			/// name, if shown, is joined in by the caller.
			/// </summary>
			public static string SKILLS_CONFIRMATION_MESSAGE	// string to access "HARBOUR/SKILLS_CONFIRMATION_MESSAGE"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SKILLS_CONFIRMATION_MESSAGE"); }
			}
			public static string SKILLS_HEADER	// string to access "HARBOUR/SKILLS_HEADER"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SKILLS_HEADER"); }
			}
			/// <summary>
			/// The three SKILLS_TAB_ terms name the tabs on the skills screen. Their order of
			/// declaration here is alphabetical and does not set the order of the tabs.
			/// </summary>
			public static string SKILLS_TAB_EQUIPMENT	// string to access "HARBOUR/SKILLS_TAB_EQUIPMENT"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SKILLS_TAB_EQUIPMENT"); }
			}
			public static string SKILLS_TAB_KNOW_HOW	// string to access "HARBOUR/SKILLS_TAB_KNOW_HOW"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SKILLS_TAB_KNOW_HOW"); }
			}
			public static string SKILLS_TAB_RESOURCEFULNESS	// string to access "HARBOUR/SKILLS_TAB_RESOURCEFULNESS"
			{
				get	{ return LocalizationManager.GetTranslation("HARBOUR/SKILLS_TAB_RESOURCEFULNESS"); }
			}
		}

		/// <summary>
		/// Terms with no category prefix have no slash in their key. Any member placed here reads a
		/// term from the root of the term list, not from a nested class, so its key must match the
		/// term name exactly.
		/// </summary>
		public static string GunnyRewritten	// string to access "GunnyRewritten"
		{
			get	{ return LocalizationManager.GetTranslation("GunnyRewritten"); }
		}
		/// <summary>
		/// The key reads "Monsterrat" as the term name stands. Changing the spelling of the
		/// property or the key alone breaks the link between them, because the lookup is by exact
		/// string.
		/// </summary>
		public static string MonsterratRegular	// string to access "MonsterratRegular"
		{
			get	{ return LocalizationManager.GetTranslation("MonsterratRegular"); }
		}
		public static string MonsterratSemiBold	// string to access "MonsterratSemiBold"
		{
			get	{ return LocalizationManager.GetTranslation("MonsterratSemiBold"); }
		}
		/// <summary>
		/// Settings is a root-level term like the font entries around it. Being placed among them
		/// says nothing about what it is.
		/// </summary>
		public static string Settings	// string to access "Settings"
		{
			get	{ return LocalizationManager.GetTranslation("Settings"); }
		}
		/// <summary>
		/// YantramanaBlack and YantramanaBold are separate root terms. Each one returns its own
		/// translation and they do not share a fallback.
		/// </summary>
		public static string YantramanaBlack	// string to access "YantramanaBlack"
		{
			get	{ return LocalizationManager.GetTranslation("YantramanaBlack"); }
		}
		public static string YantramanaBold	// string to access "YantramanaBold"
		{
			get	{ return LocalizationManager.GetTranslation("YantramanaBold"); }
		}
    }
}
