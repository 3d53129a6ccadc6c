/*
 * Exposes UI, violation and world-map texts as static read-only properties. Each property passes a
 * fixed term key of the form Category/NAME to LocalizationManager.GetTranslation. Nothing is
 * cached, so every read runs the lookup again, and reading a property inside a loop repeats that
 * call each time. All properties pass the same trailing arguments, so they differ only in the key
 * they request.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class UI
		{
			/// <summary>
			/// The key string, not the property name, decides which term is requested: renaming the
			/// property leaves the lookup unchanged, while editing the string changes the term
			/// fetched.
			/// </summary>
			public static string UI_POPUP_OVERWRITE_TEXT => LocalizationManager.GetTranslation("UI/UI_POPUP_OVERWRITE_TEXT", true, 0, true, false, null, null);

			public static string UI_POPUP_SAVE_SUCCESS_HEADER => LocalizationManager.GetTranslation("UI/UI_POPUP_SAVE_SUCCESS_HEADER", true, 0, true, false, null, null);

			public static string UI_POPUP_SAVE_SUCCESS_TEXT => LocalizationManager.GetTranslation("UI/UI_POPUP_SAVE_SUCCESS_TEXT", true, 0, true, false, null, null);

			public static string UI_QUIT_TO_MAIN_MENU_CONFIRMATION_TEXT => LocalizationManager.GetTranslation("UI/UI_QUIT_TO_MAIN_MENU_CONFIRMATION_TEXT", true, 0, true, false, null, null);

			/// <summary>
			/// The rest terms are three independent lookups, so a caller that combines them into
			/// one line makes three GetTranslation calls per read.
			/// </summary>
			public static string UI_REST_HOURS_TEXT => LocalizationManager.GetTranslation("UI/UI_REST_HOURS_TEXT", true, 0, true, false, null, null);

			public static string UI_REST_REST_FOR => LocalizationManager.GetTranslation("UI/UI_REST_REST_FOR", true, 0, true, false, null, null);

			public static string UI_REST_UNTIL_TEXT => LocalizationManager.GetTranslation("UI/UI_REST_UNTIL_TEXT", true, 0, true, false, null, null);

			/// <summary>
			/// Career and mission save types each have their own label term, so a further save type
			/// would need its own property and key.
			/// </summary>
			public static string UI_SAVE_FILE_TYPE_CAREER_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_FILE_TYPE_CAREER_LABEL", true, 0, true, false, null, null);

			public static string UI_SAVE_FILE_TYPE_MISSION_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_FILE_TYPE_MISSION_LABEL", true, 0, true, false, null, null);

			public static string UI_SAVE_GAME_CAPTAIN_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_GAME_CAPTAIN_LABEL", true, 0, true, false, null, null);

			/// <summary>
			/// Only the label text is translated here; the date, game time, mission and name values
			/// shown beside these labels are not part of these lookups.
			/// </summary>
			public static string UI_SAVE_GAME_DATE_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_GAME_DATE_LABEL", true, 0, true, false, null, null);

			public static string UI_SAVE_GAME_GAME_TIME_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_GAME_GAME_TIME_LABEL", true, 0, true, false, null, null);

			public static string UI_SAVE_GAME_MISSION_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_GAME_MISSION_LABEL", true, 0, true, false, null, null);

			public static string UI_SAVE_GAME_NAME_LABEL => LocalizationManager.GetTranslation("UI/UI_SAVE_GAME_NAME_LABEL", true, 0, true, false, null, null);

			public static string UI_SAVE_GAME_WINDOW_HEADER => LocalizationManager.GetTranslation("UI/UI_SAVE_GAME_WINDOW_HEADER", true, 0, true, false, null, null);

			/// <summary>
			/// Suffix and label terms are fetched separately, so any joining with numbers is done
			/// by the caller, not here.
			/// </summary>
			public static string UI_SEASON_DAYS_SUFFIX => LocalizationManager.GetTranslation("UI/UI_SEASON_DAYS_SUFFIX", true, 0, true, false, null, null);

			public static string UI_SEASON_END_MESSAGE_BOX_HEADER => LocalizationManager.GetTranslation("UI/UI_SEASON_END_MESSAGE_BOX_HEADER", true, 0, true, false, null, null);

			public static string UI_SEASON_END_MESSAGE_BOX_INFO => LocalizationManager.GetTranslation("UI/UI_SEASON_END_MESSAGE_BOX_INFO", true, 0, true, false, null, null);

			public static string UI_SEASON_LENGTH_LABEL => LocalizationManager.GetTranslation("UI/UI_SEASON_LENGTH_LABEL", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_ALL_SEASONS_TEXT => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_ALL_SEASONS_TEXT", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_CAUGHT_CRABS_LABEL => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_CAUGHT_CRABS_LABEL", true, 0, true, false, null, null);

			/// <summary>
			/// The number in the name is part of the key itself, so a further cheer-up message
			/// needs its own property with its own numbered key.
			/// </summary>
			public static string UI_SEASON_SUMMARY_CHEER_UP_MESSAGE_01_TEXT => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_CHEER_UP_MESSAGE_01_TEXT", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_CONTINUE_BUTTON => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_CONTINUE_BUTTON", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_CURRENT_SEASON_TEXT => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_CURRENT_SEASON_TEXT", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_EARNED_MONEY_LABEL => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_EARNED_MONEY_LABEL", true, 0, true, false, null, null);

			/// <summary>
			/// Note that FINISHED_TEXT and FINISH_BUTTON are separate terms whose names differ by a
			/// few letters; using the wrong property shows the other text without any error.
			/// </summary>
			public static string UI_SEASON_SUMMARY_FINISHED_TEXT => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_FINISHED_TEXT", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_FINISH_BUTTON => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_FINISH_BUTTON", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_HEADER_TEXT => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_HEADER_TEXT", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_SCORE_LABEL => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_SCORE_LABEL", true, 0, true, false, null, null);

			public static string UI_SEASON_SUMMARY_TOTAL_FINES_LABEL => LocalizationManager.GetTranslation("UI/UI_SEASON_SUMMARY_TOTAL_FINES_LABEL", true, 0, true, false, null, null);

			/// <summary>
			/// Hours and minutes suffixes for time compression are two separate terms from the
			/// short time texts further down, even though both describe time units.
			/// </summary>
			public static string UI_SEASON_TIME_COMPRESSION_HOURS_SUFFIX => LocalizationManager.GetTranslation("UI/UI_SEASON_TIME_COMPRESSION_HOURS_SUFFIX", true, 0, true, false, null, null);

			public static string UI_SEASON_TIME_COMPRESSION_LABEL => LocalizationManager.GetTranslation("UI/UI_SEASON_TIME_COMPRESSION_LABEL", true, 0, true, false, null, null);

			public static string UI_SEASON_TIME_COMPRESSION_MINUTES_SUFFIX => LocalizationManager.GetTranslation("UI/UI_SEASON_TIME_COMPRESSION_MINUTES_SUFFIX", true, 0, true, false, null, null);

			public static string UI_SETTINGS_BUTTON_AUDIO => LocalizationManager.GetTranslation("UI/UI_SETTINGS_BUTTON_AUDIO", true, 0, true, false, null, null);

			public static string UI_START_NEW_SEASON_TEXT => LocalizationManager.GetTranslation("UI/UI_START_NEW_SEASON_TEXT", true, 0, true, false, null, null);

			public static string UI_START_SEASON_TEXT => LocalizationManager.GetTranslation("UI/UI_START_SEASON_TEXT", true, 0, true, false, null, null);

			/// <summary>
			/// Each storage kind has its own header term rather than one header with a parameter,
			/// so a new storage kind requires a new property and key.
			/// </summary>
			public static string UI_STORAGE_WINDOW_BUOY_BASKET_HEADER => LocalizationManager.GetTranslation("UI/UI_STORAGE_WINDOW_BUOY_BASKET_HEADER", true, 0, true, false, null, null);

			public static string UI_STORAGE_WINDOW_FRIDGE_HEADER => LocalizationManager.GetTranslation("UI/UI_STORAGE_WINDOW_FRIDGE_HEADER", true, 0, true, false, null, null);

			public static string UI_STORAGE_WINDOW_WAREHOUSE_HEADER => LocalizationManager.GetTranslation("UI/UI_STORAGE_WINDOW_WAREHOUSE_HEADER", true, 0, true, false, null, null);

			/// <summary>
			/// The short day, hour and minute texts are plain lookups with no count passed in, so
			/// any plural handling is not done by these properties.
			/// </summary>
			public static string UI_TIME_DAYS_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_TIME_DAYS_SHORT_TEXT", true, 0, true, false, null, null);

			public static string UI_TIME_HOURS_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_TIME_HOURS_SHORT_TEXT", true, 0, true, false, null, null);

			public static string UI_TIME_MINS_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_TIME_MINS_SHORT_TEXT", true, 0, true, false, null, null);

			public static string UI_TUTORIAL_CONTINUE_BUTTON_TEXT => LocalizationManager.GetTranslation("UI/UI_TUTORIAL_CONTINUE_BUTTON_TEXT", true, 0, true, false, null, null);

			public static string UI_TUTORIAL_START_CONFIRMATION_TEXT => LocalizationManager.GetTranslation("UI/UI_TUTORIAL_START_CONFIRMATION_TEXT", true, 0, true, false, null, null);

			/// <summary>
			/// Every unit abbreviation is its own term, so choosing between gallons and liters or
			/// kilos and pounds is left to the caller.
			/// </summary>
			public static string UI_UNIT_GALLON_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_UNIT_GALLON_SHORT_TEXT", true, 0, true, false, null, null);

			public static string UI_UNIT_KILO_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_UNIT_KILO_SHORT_TEXT", true, 0, true, false, null, null);

			public static string UI_UNIT_LITER_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_UNIT_LITER_SHORT_TEXT", true, 0, true, false, null, null);

			public static string UI_UNIT_POUND_SHORT_TEXT => LocalizationManager.GetTranslation("UI/UI_UNIT_POUND_SHORT_TEXT", true, 0, true, false, null, null);

			/// <summary>
			/// These two keep the UI/ prefix in their key although the property names lack the UI_
			/// prefix, which shows that the key comes from the category and not from the name.
			/// </summary>
			public static string WELCOME_WINDOW_CONTENT_TEXT => LocalizationManager.GetTranslation("UI/WELCOME_WINDOW_CONTENT_TEXT", true, 0, true, false, null, null);

			public static string WELCOME_WINDOW_TITLE_LABEL => LocalizationManager.GetTranslation("UI/WELCOME_WINDOW_TITLE_LABEL", true, 0, true, false, null, null);
		}

		/// <summary>
		/// Each violation has a NAME term and a DESCRIPTION term with a shared stem, read
		/// independently, so adding a violation means adding both properties with matching keys.
		/// </summary>
		public static class VIOLATIONS
		{
			public static string ABANDONED_POT_DESCRIPTION_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/ABANDONED_POT_DESCRIPTION_TEXT", true, 0, true, false, null, null);

			public static string ABANDONED_POT_NAME_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/ABANDONED_POT_NAME_TEXT", true, 0, true, false, null, null);

			public static string INAPPROPRIATE_CRABS_DESCRIPTION_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/INAPPROPRIATE_CRABS_DESCRIPTION_TEXT", true, 0, true, false, null, null);

			public static string INAPPROPRIATE_CRABS_NAME_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/INAPPROPRIATE_CRABS_NAME_TEXT", true, 0, true, false, null, null);

			public static string LOST_CRAB_POT_DESCRIPTION_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/LOST_CRAB_POT_DESCRIPTION_TEXT", true, 0, true, false, null, null);

			public static string LOST_CRAB_POT_NAME_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/LOST_CRAB_POT_NAME_TEXT", true, 0, true, false, null, null);

			public static string OFF_SEASON_CATCHING_DESCRIPTION_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/OFF_SEASON_CATCHING_DESCRIPTION_TEXT", true, 0, true, false, null, null);

			public static string OFF_SEASON_CATCHING_NAME_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/OFF_SEASON_CATCHING_NAME_TEXT", true, 0, true, false, null, null);

			public static string SHIP_TOWING_DESCRIPTION_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/SHIP_TOWING_DESCRIPTION_TEXT", true, 0, true, false, null, null);

			public static string SHIP_TOWING_NAME_TEXT => LocalizationManager.GetTranslation("VIOLATIONS/SHIP_TOWING_NAME_TEXT", true, 0, true, false, null, null);
		}

		/// <summary>
		/// Keys in this group use the WORLDMAP/ prefix, matching the class name in the same way the
		/// other two groups do.
		/// </summary>
		public static class WORLDMAP
		{
			public static string FAST_TRAVEL_CATCHING_CAPTION_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_CATCHING_CAPTION_TEXT", true, 0, true, false, null, null);

			public static string FAST_TRAVEL_CONFIRMATION_CAPTION_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_CONFIRMATION_CAPTION_TEXT", true, 0, true, false, null, null);

			public static string FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_CONFIRMATION_MESSAGE_TEXT", true, 0, true, false, null, null);

			/// <summary>
			/// The port and pot confirmation messages are distinct terms whose keys differ by one
			/// letter, so picking the wrong property quietly shows the other message.
			/// </summary>
			public static string FAST_TRAVEL_CONFIRMATION_PORT_MESSAGE_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_CONFIRMATION_PORT_MESSAGE_TEXT", true, 0, true, false, null, null);

			public static string FAST_TRAVEL_CONFIRMATION_POT_MESSAGE_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_CONFIRMATION_POT_MESSAGE_TEXT", true, 0, true, false, null, null);

			public static string FAST_TRAVEL_NOT_ENOUGH_FUEL_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_NOT_ENOUGH_FUEL_TEXT", true, 0, true, false, null, null);

			public static string FAST_TRAVEL_TO_PORT_CAPTION_TEXT => LocalizationManager.GetTranslation("WORLDMAP/FAST_TRAVEL_TO_PORT_CAPTION_TEXT", true, 0, true, false, null, null);

			public static string MAP_DEPTH => LocalizationManager.GetTranslation("WORLDMAP/MAP_DEPTH", true, 0, true, false, null, null);

			public static string MAP_FISHING_CONDITIONS => LocalizationManager.GetTranslation("WORLDMAP/MAP_FISHING_CONDITIONS", true, 0, true, false, null, null);

			public static string MAP_HEADER => LocalizationManager.GetTranslation("WORLDMAP/MAP_HEADER", true, 0, true, false, null, null);

			public static string MAP_SEABED => LocalizationManager.GetTranslation("WORLDMAP/MAP_SEABED", true, 0, true, false, null, null);

			/// <summary>
			/// The three seabed kinds are separate terms next to the MAP_SEABED caption, and a
			/// seabed kind without a property here has no accessor.
			/// </summary>
			public static string MAP_SEABED_MUDDY => LocalizationManager.GetTranslation("WORLDMAP/MAP_SEABED_MUDDY", true, 0, true, false, null, null);

			public static string MAP_SEABED_ROCKY => LocalizationManager.GetTranslation("WORLDMAP/MAP_SEABED_ROCKY", true, 0, true, false, null, null);

			public static string MAP_SEABED_SANDY => LocalizationManager.GetTranslation("WORLDMAP/MAP_SEABED_SANDY", true, 0, true, false, null, null);

			public static string MAP_TEMPERATURE => LocalizationManager.GetTranslation("WORLDMAP/MAP_TEMPERATURE", true, 0, true, false, null, null);

			/// <summary>
			/// Like every property above, this one returns whatever GetTranslation yields for the
			/// key at the moment it is read.
			/// </summary>
			public static string POT_INDICATOR_TIME => LocalizationManager.GetTranslation("WORLDMAP/POT_INDICATOR_TIME", true, 0, true, false, null, null);
		}
	}
}
