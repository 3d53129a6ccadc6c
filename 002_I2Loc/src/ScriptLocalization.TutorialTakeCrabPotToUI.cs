/*
 * Exposes translated text for two groups of terms, tutorial steps and general interface labels, as
 * static read-only properties nested under ScriptLocalization. Each getter passes a fixed term key
 * to LocalizationManager.GetTranslation and returns whatever string that call gives back. The key
 * is the group name, a slash and the property name. The trailing arguments after the key are the
 * same in every getter. Nothing is stored between reads, so no state is shared here, no call order
 * is required, and every read of any property makes a new lookup.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TUTORIAL
		{
			/// <summary>
			/// Tutorial getters use the prefix "TUTORIAL/" followed by the property name, so this
			/// one looks up "TUTORIAL/TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_1". The key is a
			/// separate string literal, not derived from the member name at run time. Renaming the
			/// property therefore leaves the lookup unchanged, and a typo in the literal still
			/// compiles but asks the manager for a different term.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_1
			{
				// A get-only property with no backing field, so each access is a method call that
				// runs the lookup anew. The returned text follows whatever LocalizationManager
				// answers at the moment of the read rather than a value captured on first use.
				// Code that needs the same text many times in one frame can read it once into a
				// local.
				get
				{
					// In I2 Localization's GetTranslation the arguments after the term are, in
					// order, fix right-to-left text, maximum line length for right-to-left text,
					// ignore right-to-left numbers, apply parameters, local parameters root and
					// override language. Parameter substitution is not requested here, so a caller
					// whose text holds placeholders must fill them itself or call GetTranslation
					// directly. The null override language leaves the choice of language to the
					// manager.
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The numbered key and the _DESCRIPTION key for one step are two independent terms.
			/// Each is looked up on its own, and reading one never loads or checks the other.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_CRAB_POT_FROM_SLOT_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Worked key: the literal passed is
			/// "TUTORIAL/TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_1", the group prefix
			/// followed by the exact member name. If this member is moved to another nested class,
			/// the "TUTORIAL/" part of the literal has to stay as written, or the term read
			/// changes.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The lookup is the same as its _1 sibling except for the suffix. A caller showing
			/// both a short line and a longer description for one step reads two properties and
			/// makes two calls.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_PENETRATING_OIL_FROM_WAREHOUSE_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Like every getter in this class, this property takes no argument. The key cannot
			/// vary per call, so text that differs per tool or slot is not produced here.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_REPAIR_TOOL_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_REPAIR_TOOL_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The value comes back as a plain string. Any formatting or markup inside the
			/// translation is passed through untouched by this getter.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_REPAIR_TOOL_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_REPAIR_TOOL_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The THROW_CRABS_INTO_WATER terms have no numbered suffix. The step's sub-texts are
			/// keyed by word instead: EXIT_SORTING, PICKUP_CONTAINER, THROW_CRABS and
			/// USE_CONTAINER.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The order of getters in this source is alphabetical by key, so it does not say in
			/// which order these sub-texts are shown. That order is decided by whatever code reads
			/// them.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_EXIT_SORTING
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_EXIT_SORTING", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_PICKUP_CONTAINER". Like its
			/// siblings, it reads the translation fresh on each access.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_PICKUP_CONTAINER
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_PICKUP_CONTAINER", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This key and USE_CONTAINER below share the same prefix and differ only in the last
			/// words. Picking a member by autocomplete needs care, since both compile and return
			/// valid text.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_THROW_CRABS
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_THROW_CRABS", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Same call shape as the other sub-step getters. Only the key literal differs.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_INTO_WATER_USE_CONTAINER
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_INTO_WATER_USE_CONTAINER", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// THROW_CRABS_ON_TABLE has numbered texts _1 and _2 plus a description. Each is a
			/// separate member, and no index-based accessor exists to step through them.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_ON_TABLE_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_2". The 2 is literal text in
			/// the key, not a computed index.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_ON_TABLE_2
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_2", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This is the description term for the THROW_CRABS_ON_TABLE step, read independently
			/// of the _1 and _2 texts.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_CRABS_ON_TABLE_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_CRABS_ON_TABLE_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// THROW_OUT_CRAB_POT and THROW_OUT_POT below are distinct keys with their own terms. A
			/// caller must name the exact member, because the shorter name is not a prefix match of
			/// the longer one.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_OUT_CRAB_POT_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Second numbered text of the THROW_OUT_CRAB_POT step, keyed
			/// "TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_2".
			/// </summary>
			public static string TUTORIAL_STEP_THROW_OUT_CRAB_POT_2
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_2", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Description term for THROW_OUT_CRAB_POT, read independently of the numbered texts.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_OUT_CRAB_POT_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_OUT_CRAB_POT_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "TUTORIAL/TUTORIAL_STEP_THROW_OUT_POT_1". Only the word CRAB separates it
			/// from the getter above.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_OUT_POT_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_OUT_POT_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Description term for THROW_OUT_POT, paired by name with the _1 text above but
			/// fetched separately.
			/// </summary>
			public static string TUTORIAL_STEP_THROW_OUT_POT_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_THROW_OUT_POT_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// TRAVEL_AND_CATCH_POT has thirteen numbered texts. The members are sorted as strings,
			/// so _10 through _13 sit between _1 and _2 here. The numeric order of the suffixes is
			/// still 1 to 13.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_1", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_10". The suffix has no leading
			/// zero, unlike the two-digit vessel keys in the UI group.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_10
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_10", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Eleventh numbered text, placed before _2 only by string ordering.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_11
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_11", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Twelfth numbered text, keyed "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_12".
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_12
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_12", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The highest number among the TRAVEL_AND_CATCH_POT texts here is 13.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_13
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_13", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Second text of the sequence. By string order it follows _13 in this source.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_2
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_2", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_3
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_3", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Each of these numbered getters is independent. Reading _4 does not depend on _3
			/// having been read first.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_4
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_4", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_5
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_5", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_6
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_6", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_7
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_7", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_8". Its one-digit suffix sorts
			/// after _7 as expected.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_8
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_8", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_9
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_9", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Description term for the whole TRAVEL_AND_CATCH_POT step, separate from all thirteen
			/// numbered texts.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_AND_CATCH_POT_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// TRAVEL_TO_MARKER pairs with a key ending in _DESC, not _DESCRIPTION. The literal
			/// must match the stored term exactly, so the longer suffix names a different term.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_TO_MARKER
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_TO_MARKER", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "TUTORIAL/TUTORIAL_STEP_TRAVEL_TO_MARKER_DESC" with the shortened suffix.
			/// </summary>
			public static string TUTORIAL_STEP_TRAVEL_TO_MARKER_DESC
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TRAVEL_TO_MARKER_DESC", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Numbered text for the TURN_ON_COILER step. It has the same call shape as every other
			/// tutorial getter.
			/// </summary>
			public static string TUTORIAL_STEP_TURN_ON_COILER_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TURN_ON_COILER_1", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_TURN_ON_COILER_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TURN_ON_COILER_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Numbered text for USE_SEABED_FILTER, keyed
			/// "TUTORIAL/TUTORIAL_STEP_USE_SEABED_FILTER_1".
			/// </summary>
			public static string TUTORIAL_STEP_USE_SEABED_FILTER_1
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_USE_SEABED_FILTER_1", true, 0, true, false, null, null);
				}
			}

			public static string TUTORIAL_STEP_USE_SEABED_FILTER_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_USE_SEABED_FILTER_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The final tutorial getter, a description term for USE_TEMP_FILTER, built the same
			/// way as the others.
			/// </summary>
			public static string TUTORIAL_STEP_USE_TEMP_FILTER_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_USE_TEMP_FILTER_DESCRIPTION", true, 0, true, false, null, null);
				}
			}
		}

		public static partial class UI
		{
			/// <summary>
			/// UI getters use the prefix "UI/". Because this member name does not start with UI_,
			/// its key is "UI/APPLICATION_VERSION_LABEL_VALUE_TEXT". Most later members do start
			/// with UI_, so the segment repeats, as in "UI/UI_BUTTON_OK".
			/// </summary>
			public static string APPLICATION_VERSION_LABEL_VALUE_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/APPLICATION_VERSION_LABEL_VALUE_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string APPLICATION_VERSION_WATERMARK_MENU_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/APPLICATION_VERSION_WATERMARK_MENU_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The _EARLY_ACCESS variant is its own term. Choosing between it and the plain
			/// watermark text is left to the caller.
			/// </summary>
			public static string APPLICATION_VERSION_WATERMARK_MENU_TEXT_EARLY_ACCESS
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/APPLICATION_VERSION_WATERMARK_MENU_TEXT_EARLY_ACCESS", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// DEMO_-prefixed keys are separate terms from their non-demo counterparts. For
			/// example, "UI/DEMO_APPLICATION_VERSION_LABEL_VALUE_TEXT" is not a fallback for
			/// "UI/APPLICATION_VERSION_LABEL_VALUE_TEXT".
			/// </summary>
			public static string DEMO_APPLICATION_VERSION_LABEL_VALUE_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/DEMO_APPLICATION_VERSION_LABEL_VALUE_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string DEMO_APPLICATION_VERSION_WATERMARK_MENU_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/DEMO_APPLICATION_VERSION_WATERMARK_MENU_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string DEMO_UI_BACK_TO_MENU_BUTTON
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/DEMO_UI_BACK_TO_MENU_BUTTON", true, 0, true, false, null, null);
				}
			}

			public static string DEMO_UI_SEASON_SUMMARY_FINISHED_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/DEMO_UI_SEASON_SUMMARY_FINISHED_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "UI/DEMO_UI_SEASON_SUMMARY_TEXT". The FINISHED and THANK_YOU variants
			/// around it are independent terms.
			/// </summary>
			public static string DEMO_UI_SEASON_SUMMARY_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/DEMO_UI_SEASON_SUMMARY_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string DEMO_UI_SEASON_SUMMARY_THANK_YOU_MESSAGE_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/DEMO_UI_SEASON_SUMMARY_THANK_YOU_MESSAGE_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Keyed "UI/RESOURCES_PANEL_SEASON_ENDS_PREFACE". Any text placed after it is joined
			/// by the caller, not by this getter.
			/// </summary>
			public static string RESOURCES_PANEL_SEASON_ENDS_PREFACE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/RESOURCES_PANEL_SEASON_ENDS_PREFACE", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Generic button captions start here. Each is a separate term, so two buttons sharing
			/// a caption read the same member.
			/// </summary>
			public static string UI_BUTTON_ACCEPT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_ACCEPT", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_BACK
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_BACK", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_CANCEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_CANCEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_CLOSE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_CLOSE", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This key ends in _LABEL while OK, BACK and CANCEL above do not. The suffix is part
			/// of the stored term and must be kept.
			/// </summary>
			public static string UI_BUTTON_CONFIRM_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_CONFIRM_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_CONTINUE_GAME
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_CONTINUE_GAME", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_FINISH_SEASON_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_FINISH_SEASON_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_HIRE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_HIRE", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_LETGO
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_LETGO", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// UI_BUTTON_LOAD_LABEL and UI_MENU_BUTTON_LOAD_GAME later in this class are different
			/// keys and may hold different text.
			/// </summary>
			public static string UI_BUTTON_LOAD_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_LOAD_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_NEW_GAME_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_NEW_GAME_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_OK
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_OK", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_RESET
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_RESET", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Likewise distinct from UI_MENU_BUTTON_SAVE_GAME further down.
			/// </summary>
			public static string UI_BUTTON_SAVE_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_SAVE_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_BUTTON_WAIT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_BUTTON_WAIT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Career setup labels. The font, outline and underlay members are plain label terms,
			/// and no style value is read or applied here.
			/// </summary>
			public static string UI_CAREER_CAPTAIN_NAME_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_CAPTAIN_NAME_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_FONT_COLOR_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_FONT_COLOR_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_FONT_TYPE_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_FONT_TYPE_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_OUTLINE_COLOR_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_OUTLINE_COLOR_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_OUTLINE_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_OUTLINE_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_OUTLINE_THICKNESS_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_OUTLINE_THICKNESS_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_UNDERLAY_COLOR_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_UNDERLAY_COLOR_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_UNDERLAY_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_UNDERLAY_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_UNDERLAY_SOFTNESS_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_UNDERLAY_SOFTNESS_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_UNDERLAY_STRENGTH_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_UNDERLAY_STRENGTH_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_VESSEL_NAME_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_VESSEL_NAME_LABEL", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Looks up "UI/UI_CAREER_VESSEL_TYPE_01_NAME_TEXT". The two-digit 01 is literal text,
			/// so a key built as TYPE_1 would name another term.
			/// </summary>
			public static string UI_CAREER_VESSEL_TYPE_01_NAME_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_VESSEL_TYPE_01_NAME_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Second vessel type name, keyed with 02. It mirrors the 01 getter above.
			/// </summary>
			public static string UI_CAREER_VESSEL_TYPE_02_NAME_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_VESSEL_TYPE_02_NAME_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_CAREER_VESSEL_TYPE_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CAREER_VESSEL_TYPE_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CONTROLS_PANEL_EXPAND_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CONTROLS_PANEL_EXPAND_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_CONTROLS_PANEL_HEADER_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_CONTROLS_PANEL_HEADER_LABEL", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// End-of-season warning terms. The header, message and option texts are all fetched
			/// independently, so a dialog built from them makes one lookup per member read.
			/// </summary>
			public static string UI_END_OF_SEASON_WARNING_BACK_TO_PORT_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_BACK_TO_PORT_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_CANT_GO_BACK_MESSAGE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_CANT_GO_BACK_MESSAGE", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_CONTINUE_TRAVEL_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_CONTINUE_TRAVEL_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_FAST_TRAVEL_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_FAST_TRAVEL_HEADER", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_HEADER", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_MESSAGE_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_MESSAGE_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_ONE_MORE_MOMENT_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_ONE_MORE_MOMENT_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// RESTING_HEADER and REST_IN_PORT_MESSAGE below use different word stems, REST and
			/// RESTING. Each is matched literally.
			/// </summary>
			public static string UI_END_OF_SEASON_WARNING_RESTING_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_RESTING_HEADER", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_REST_IN_PORT_MESSAGE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_REST_IN_PORT_MESSAGE", true, 0, true, false, null, null);
				}
			}

			public static string UI_END_OF_SEASON_WARNING_REST_MESSAGE_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_END_OF_SEASON_WARNING_REST_MESSAGE_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_FINISH_SEASON_CONFIRMATION_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_FINISH_SEASON_CONFIRMATION_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_GENERIC_CONFIRMATION_WINDOW_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_GENERIC_CONFIRMATION_WINDOW_HEADER", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Grappling hook texts: three recover labels and a warning title and text, each its
			/// own term.
			/// </summary>
			public static string UI_GRAPPLING_HOOK_RECOVER_HOLD_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_GRAPPLING_HOOK_RECOVER_HOLD_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_GRAPPLING_HOOK_RECOVER_PULL_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_GRAPPLING_HOOK_RECOVER_PULL_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_GRAPPLING_HOOK_RECOVER_ROPE_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_GRAPPLING_HOOK_RECOVER_ROPE_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_GRAPPLING_HOOK_WARNING_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_GRAPPLING_HOOK_WARNING_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_GRAPPLING_HOOK_WARNING_TITLE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_GRAPPLING_HOOK_WARNING_TITLE", true, 0, true, false, null, null);
				}
			}

			public static string UI_HEADER_REST
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_HEADER_REST", true, 0, true, false, null, null);
				}
			}

			public static string UI_LEAVE_GAME_CONFIRMATION_WINDOW_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_LEAVE_GAME_CONFIRMATION_WINDOW_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Toggle labels for the load window, keyed "UI/UI_LOAD_GAME_TOGGLE_ALL_LABEL" and so
			/// on. The toggle behaviour itself is not here.
			/// </summary>
			public static string UI_LOAD_GAME_TOGGLE_ALL_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_LOAD_GAME_TOGGLE_ALL_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_LOAD_GAME_TOGGLE_CAREERS_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_LOAD_GAME_TOGGLE_CAREERS_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_LOAD_GAME_TOGGLE_MISSIONS_LABEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_LOAD_GAME_TOGGLE_MISSIONS_LABEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_LOAD_GAME_WINDOW_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_LOAD_GAME_WINDOW_HEADER", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Main menu button captions, all under "UI/UI_MENU_BUTTON_" and looked up the same way
			/// as every other UI getter.
			/// </summary>
			public static string UI_MENU_BUTTON_CAREER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_CAREER", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_CONTINUE
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_CONTINUE", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_CREDITS
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_CREDITS", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_EXIT_GAME
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_EXIT_GAME", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_FREEPLAY
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_FREEPLAY", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_LOAD_GAME
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_LOAD_GAME", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_REPORT_BUG
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_REPORT_BUG", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_SAVE_GAME
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_SAVE_GAME", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_SETTINGS
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_SETTINGS", true, 0, true, false, null, null);
				}
			}

			public static string UI_MENU_BUTTON_TUTORIAL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MENU_BUTTON_TUTORIAL", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Keyed "UI/UI_MESSAGE_OUT_OF_FUEL". When it is shown is decided elsewhere.
			/// </summary>
			public static string UI_MESSAGE_OUT_OF_FUEL
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_MESSAGE_OUT_OF_FUEL", true, 0, true, false, null, null);
				}
			}

			public static string UI_NEW_SAVE_FILE_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_NEW_SAVE_FILE_HEADER", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Uses a two-digit suffix like the vessel type keys:
			/// "UI/UI_NEW_SEASON_CHEER_UP_MESSAGE_01_TEXT".
			/// </summary>
			public static string UI_NEW_SEASON_CHEER_UP_MESSAGE_01_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_NEW_SEASON_CHEER_UP_MESSAGE_01_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_NEW_SEASON_HELLO_INFO_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_NEW_SEASON_HELLO_INFO_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_NEW_SEASON_INFO_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_NEW_SEASON_INFO_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_NEW_SEASON_LABEL_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_NEW_SEASON_LABEL_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string UI_NEW_SEASON_RANKING_INFO_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_NEW_SEASON_RANKING_INFO_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Keyed "UI/UI_OLD_SAVE_WARNING_TEXT". It returns only the text, with no check of any
			/// save made here.
			/// </summary>
			public static string UI_OLD_SAVE_WARNING_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_OLD_SAVE_WARNING_TEXT", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Last UI getter, keyed "UI/UI_POPUP_OVERWRITE_HEADER". Like all the others, it reads
			/// the translation fresh on every access.
			/// </summary>
			public static string UI_POPUP_OVERWRITE_HEADER
			{
				get
				{
					return LocalizationManager.GetTranslation("UI/UI_POPUP_OVERWRITE_HEADER", true, 0, true, false, null, null);
				}
			}
		}
	}
}
