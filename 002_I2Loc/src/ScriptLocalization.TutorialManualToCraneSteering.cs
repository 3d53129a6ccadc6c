/*
 * Exposes tutorial and in-game manual texts as read-only static string properties nested under
 * ScriptLocalization.TUTORIAL. Each getter passes a fixed term key, the category "TUTORIAL/" plus
 * the property's own name, to LocalizationManager.GetTranslation and returns its result. No field
 * or cache is kept, so every read runs a fresh lookup, and the text follows whatever language
 * LocalizationManager is using at that moment. Callers get compile-time names instead of typing
 * key strings, and properties are listed in alphabetical order of their keys.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Localization terms from Tutorial
        /// </summary>
        public static partial class TUTORIAL
        {
            /// <summary>
            /// The key is a string literal, not built from the property name, so renaming the
            /// property leaves the looked-up term unchanged, while editing the literal points it at
            /// a different term. For example, reading MANUAL_RULES_CRAB_SEX_ROW_2 calls
            /// GetTranslation with "TUTORIAL/MANUAL_RULES_CRAB_SEX_ROW_2".
            /// </summary>
            public static string MANUAL_RULES_CRAB_SEX_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_RULES_CRAB_SEX_ROW_2"); } }
            /// <summary>
            /// Manual pages in this list come as a ROW_1, ROW_2 and TITLE_TEXT set per topic, and
            /// this title belongs with the crab sex rows.
            /// </summary>
            public static string MANUAL_RULES_CRAB_SEX_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_RULES_CRAB_SEX_TITLE_TEXT"); } }
            /// <summary>
            /// The crab size page follows the same three-key set; a UI that fills a page from these
            /// needs all three to exist as terms.
            /// </summary>
            public static string MANUAL_RULES_CRAB_SIZE_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_RULES_CRAB_SIZE_ROW_1"); } }
            public static string MANUAL_RULES_CRAB_SIZE_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_RULES_CRAB_SIZE_ROW_2"); } }
            public static string MANUAL_RULES_CRAB_SIZE_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_RULES_CRAB_SIZE_TITLE_TEXT"); } }
            /// <summary>
            /// Reading this property twice can return different strings if the active language
            /// changes between the reads, because nothing here stores the first result.
            /// </summary>
            public static string MANUAL_SELLING_CRABS_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_SELLING_CRABS_ROW_1"); } }
            public static string MANUAL_SELLING_CRABS_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_SELLING_CRABS_ROW_2"); } }
            /// <summary>
            /// The title key for the selling page ends in TITLE_TEXT, matching its two rows above.
            /// </summary>
            public static string MANUAL_SELLING_CRABS_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_SELLING_CRABS_TITLE_TEXT"); } }
            /// <summary>
            /// The skip time page starts here, and it keeps the ROW_1, ROW_2, TITLE_TEXT set.
            /// </summary>
            public static string MANUAL_SKIP_TIME_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_SKIP_TIME_ROW_1"); } }
            public static string MANUAL_SKIP_TIME_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_SKIP_TIME_ROW_2"); } }
            public static string MANUAL_SKIP_TIME_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_SKIP_TIME_TITLE_TEXT"); } }
            /// <summary>
            /// The throwing crabs page has its own three keys, separate from the throwing overboard
            /// page that follows.
            /// </summary>
            public static string MANUAL_THROWING_CRABS_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_THROWING_CRABS_ROW_1"); } }
            public static string MANUAL_THROWING_CRABS_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_THROWING_CRABS_ROW_2"); } }
            public static string MANUAL_THROWING_CRABS_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_THROWING_CRABS_TITLE_TEXT"); } }
            /// <summary>
            /// The overboard page comes next in alphabetical order because "OVERBOARD" sorts after
            /// "CRABS" once both share the "MANUAL_THROWING_" prefix.
            /// </summary>
            public static string MANUAL_THROWING_OVERBOARD_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_THROWING_OVERBOARD_ROW_1"); } }
            public static string MANUAL_THROWING_OVERBOARD_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_THROWING_OVERBOARD_ROW_2"); } }
            public static string MANUAL_THROWING_OVERBOARD_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_THROWING_OVERBOARD_TITLE_TEXT"); } }
            /// <summary>
            /// The time page sorts after the throwing pages because "TI" comes after "TH".
            /// </summary>
            public static string MANUAL_TIME_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_TIME_ROW_1"); } }
            public static string MANUAL_TIME_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_TIME_ROW_2"); } }
            /// <summary>
            /// Both the property name and the key end in TITLE_TEX rather than TITLE_TEXT, so code
            /// looking up the time page title must use this exact name, and the literal must match
            /// the term exactly as stored.
            /// </summary>
            public static string MANUAL_TIME_TITLE_TEX { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_TIME_TITLE_TEX"); } }
            /// <summary>
            /// The welcome page keys begin here and keep the same row and title layout as the other
            /// manual pages.
            /// </summary>
            public static string MANUAL_WELCOME_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_WELCOME_ROW_1"); } }
            public static string MANUAL_WELCOME_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_WELCOME_ROW_2"); } }
            public static string MANUAL_WELCOME_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_WELCOME_TITLE_TEXT"); } }
            /// <summary>
            /// The winch page is the last manual entry, since "WINCH" sorts after "WELCOME".
            /// </summary>
            public static string MANUAL_WINCH_USING_ROW_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_WINCH_USING_ROW_1"); } }
            public static string MANUAL_WINCH_USING_ROW_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_WINCH_USING_ROW_2"); } }
            public static string MANUAL_WINCH_USING_TITLE_TEXT { get { return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_WINCH_USING_TITLE_TEXT"); } }
            /// <summary>
            /// Crew management keys start here. The bare TUTORIAL_CREW_MANAGEMENT key sorts first,
            /// ahead of every longer key that shares its prefix.
            /// </summary>
            public static string TUTORIAL_CREW_MANAGEMENT { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT"); } }
            /// <summary>
            /// The assign task texts are numbered 1 to 3 in their keys, and each number is its own
            /// term.
            /// </summary>
            public static string TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_1"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_2"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_3 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_ASSIGN_TASK_3"); } }
            /// <summary>
            /// The _DESC keys in this group pair with the key of the same stem, such as
            /// BOTTOM_PANEL_INFO, and each is a separate lookup.
            /// </summary>
            public static string TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO_DESC { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_BOTTOM_PANEL_INFO_DESC"); } }
            /// <summary>
            /// The INFO entries run 1 to 3, each followed by its _DESC partner, so a new INFO_4
            /// pair would slot in after INFO_3_DESC to keep the order.
            /// </summary>
            public static string TUTORIAL_CREW_MANAGEMENT_INFO_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_1"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_INFO_1_DESC { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_1_DESC"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_INFO_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_2"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_INFO_2_DESC { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_2_DESC"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_INFO_3 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_3"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_INFO_3_DESC { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_INFO_3_DESC"); } }
            /// <summary>
            /// LEAVE_TABLET, OPEN, SWAP and SWITCH_WORKFLOW follow in alphabetical key order, not
            /// in the order a player meets them.
            /// </summary>
            public static string TUTORIAL_CREW_MANAGEMENT_LEAVE_TABLET { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_LEAVE_TABLET"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_OPEN { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_OPEN"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_SWAP { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_SWAP"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_SWITCH_WORKFLOW { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_SWITCH_WORKFLOW"); } }
            /// <summary>
            /// UNASSIGN and its description close the crew management group.
            /// </summary>
            public static string TUTORIAL_CREW_MANAGEMENT_UNASSIGN { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_UNASSIGN"); } }
            public static string TUTORIAL_CREW_MANAGEMENT_UNASSIGN_DESC { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_CREW_MANAGEMENT_UNASSIGN_DESC"); } }
            /// <summary>
            /// The look-at-crewman text and its description form a pair, in the same way as the
            /// crew management INFO keys.
            /// </summary>
            public static string TUTORIAL_LOOK_AT_CREWMAN { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_LOOK_AT_CREWMAN"); } }
            public static string TUTORIAL_LOOK_AT_CREWMAN_DESC { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_LOOK_AT_CREWMAN_DESC"); } }
            /// <summary>
            /// The skip label sits between the crew keys and the step keys only because of its
            /// alphabetical position.
            /// </summary>
            public static string TUTORIAL_SKIP_LABEL { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_SKIP_LABEL"); } }
            /// <summary>
            /// Step keys follow a TUTORIAL_STEP_&lt;step&gt;_&lt;part&gt; pattern, where one part
            /// is usually DESCRIPTION and the others name the actions shown for that step; this
            /// step has OPEN_HATCH, THROW_CRABS and USE_CONTAINER.
            /// </summary>
            public static string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_OPEN_HATCH { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_OPEN_HATCH"); } }
            public static string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_THROW_CRABS { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_THROW_CRABS"); } }
            public static string TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_USE_CONTAINER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ADD_GOOD_CRABS_INTO_HOLD_USE_CONTAINER"); } }
            /// <summary>
            /// Within a step, parts are ordered alphabetically too, so ADD_MARKERS comes before
            /// DESCRIPTION here.
            /// </summary>
            public static string TUTORIAL_STEP_ADD_ROUTE_MARKERS_ADD_MARKERS { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ADD_ROUTE_MARKERS_ADD_MARKERS"); } }
            public static string TUTORIAL_STEP_ADD_ROUTE_MARKERS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ADD_ROUTE_MARKERS_DESCRIPTION"); } }
            /// <summary>
            /// The coiler step has two texts, a description and END_MINIGAME, each fetched
            /// separately on every read.
            /// </summary>
            public static string TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_END_MINIGAME { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ATTACH_ROPE_TO_COILER_END_MINIGAME"); } }
            /// <summary>
            /// This key reads BASE_BAP where its neighbours read BASE_MAP, and it sorts before them
            /// for that reason; the literal has to stay as it is for the lookup to find the stored
            /// term.
            /// </summary>
            public static string TUTORIAL_STEP_BASE_BAP_SEABED_INFO { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_BAP_SEABED_INFO"); } }
            /// <summary>
            /// The base map step holds the most keys of any step here, covering filter checks, map
            /// click, depth, seabed and temperature headers and info texts.
            /// </summary>
            public static string TUTORIAL_STEP_BASE_MAP_CHECK_SEABED_FILTER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_CHECK_SEABED_FILTER"); } }
            public static string TUTORIAL_STEP_BASE_MAP_CHECK_TEMPERATURE_FILTER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_CHECK_TEMPERATURE_FILTER"); } }
            /// <summary>
            /// CLICK_ON_MAP sorts after the two CHECK_ keys because "CL" comes after "CH".
            /// </summary>
            public static string TUTORIAL_STEP_BASE_MAP_CLICK_ON_MAP { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_CLICK_ON_MAP"); } }
            public static string TUTORIAL_STEP_BASE_MAP_DEPTH_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_DEPTH_DESCRIPTION"); } }
            /// <summary>
            /// Depth has DESCRIPTION, HEADER and INFO as three separate terms; the seabed and
            /// temperature texts further down use HEADER and INFO keys.
            /// </summary>
            public static string TUTORIAL_STEP_BASE_MAP_DEPTH_HEADER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_DEPTH_HEADER"); } }
            public static string TUTORIAL_STEP_BASE_MAP_DEPTH_INFO { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_DEPTH_INFO"); } }
            public static string TUTORIAL_STEP_BASE_MAP_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_BASE_MAP_OPEN { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_OPEN"); } }
            /// <summary>
            /// The seabed header key uses SEABED_HEADER, while its info key is the
            /// BASE_BAP_SEABED_INFO entry listed earlier.
            /// </summary>
            public static string TUTORIAL_STEP_BASE_MAP_SEABED_HEADER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_SEABED_HEADER"); } }
            /// <summary>
            /// Temperature keys shorten the word to TEMP, unlike the CHECK_TEMPERATURE_FILTER key
            /// above, so the two spellings point to different terms.
            /// </summary>
            public static string TUTORIAL_STEP_BASE_MAP_TEMP_HEADER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_TEMP_HEADER"); } }
            public static string TUTORIAL_STEP_BASE_MAP_TEMP_INFO { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BASE_MAP_TEMP_INFO"); } }
            /// <summary>
            /// The buy fuel step repeats its step name as its action part, giving the doubled
            /// BUY_FUEL_BUY_FUEL in the key.
            /// </summary>
            public static string TUTORIAL_STEP_BUY_FUEL_BUY_FUEL { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_FUEL_BUY_FUEL"); } }
            public static string TUTORIAL_STEP_BUY_FUEL_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_FUEL_DESCRIPTION"); } }
            /// <summary>
            /// The full tank step uses the same doubling, BUY_FULL_TANK_BUY_FULL_TANK, next to its
            /// DESCRIPTION.
            /// </summary>
            public static string TUTORIAL_STEP_BUY_FULL_TANK_BUY_FULL_TANK { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_FULL_TANK_BUY_FULL_TANK"); } }
            public static string TUTORIAL_STEP_BUY_FULL_TANK_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_FULL_TANK_DESCRIPTION"); } }
            /// <summary>
            /// The more items step has one text per item: BL420, HOOK and POT_REPAIR_KIT, plus the
            /// step description sorted between them.
            /// </summary>
            public static string TUTORIAL_STEP_BUY_MORE_ITEMS_BL420 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_BL420"); } }
            public static string TUTORIAL_STEP_BUY_MORE_ITEMS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_BUY_MORE_ITEMS_HOOK { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_HOOK"); } }
            public static string TUTORIAL_STEP_BUY_MORE_ITEMS_POT_REPAIR_KIT { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_MORE_ITEMS_POT_REPAIR_KIT"); } }
            /// <summary>
            /// The shop discount skill step again doubles its action in the key and pairs it with a
            /// description.
            /// </summary>
            public static string TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_BUY_DISCOUNT_SKILL { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_BUY_DISCOUNT_SKILL"); } }
            public static string TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_SHOP_DISCOUNT_SKILL_DESCRIPTION"); } }
            /// <summary>
            /// Starting item texts cover BAIT, BUOYS and POTS, with the step DESCRIPTION sorted in
            /// alphabetically between BUOYS and POTS.
            /// </summary>
            public static string TUTORIAL_STEP_BUY_STARTING_ITEMS_BAIT { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_BAIT"); } }
            public static string TUTORIAL_STEP_BUY_STARTING_ITEMS_BUOYS { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_BUOYS"); } }
            public static string TUTORIAL_STEP_BUY_STARTING_ITEMS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_BUY_STARTING_ITEMS_POTS { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_BUY_STARTING_ITEMS_POTS"); } }
            /// <summary>
            /// The crab pot catching step pairs CATCH_POT with its description.
            /// </summary>
            public static string TUTORIAL_STEP_CATCH_CRAB_POT_CATCH_POT { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CATCH_CRAB_POT_CATCH_POT"); } }
            public static string TUTORIAL_STEP_CATCH_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CATCH_CRAB_POT_DESCRIPTION"); } }
            /// <summary>
            /// The game state step has a description plus three action texts: entering hook mode,
            /// going to the grappling area and taking the hook.
            /// </summary>
            public static string TUTORIAL_STEP_CHANGE_GAME_STATE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CHANGE_GAME_STATE_ENTER_HOOK_MODE { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_ENTER_HOOK_MODE"); } }
            public static string TUTORIAL_STEP_CHANGE_GAME_STATE_GO_TO_GRAPPLING_AREA { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_GO_TO_GRAPPLING_AREA"); } }
            public static string TUTORIAL_STEP_CHANGE_GAME_STATE_TAKE_HOOK { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_GAME_STATE_TAKE_HOOK"); } }
            /// <summary>
            /// CHANGE_GEAR_TO is a separate term from the gear step description, and the getter
            /// returns it exactly as the lookup gives it.
            /// </summary>
            public static string TUTORIAL_STEP_CHANGE_GEAR_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_GEAR_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CHANGE_GEAR_TO { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_GEAR_TO"); } }
            /// <summary>
            /// The winch hook position step pairs its description with LOWER_WINCH.
            /// </summary>
            public static string TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_LOWER_WINCH { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHANGE_WINCH_HOOK_POSITION_LOWER_WINCH"); } }
            /// <summary>
            /// The crab check step keeps GENDER and MATURITY as separate keys beside one
            /// description.
            /// </summary>
            public static string TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_GENDER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_GENDER"); } }
            public static string TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_MATURITY { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_CRAB_GENDER_AND_MATURITY_MATURITY"); } }
            /// <summary>
            /// The launcher step lists CHECK_DURABILITY before DESCRIPTION because of alphabetical
            /// order.
            /// </summary>
            public static string TUTORIAL_STEP_CHECK_LAUNCHER_CHECK_DURABILITY { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_LAUNCHER_CHECK_DURABILITY"); } }
            public static string TUTORIAL_STEP_CHECK_LAUNCHER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_LAUNCHER_DESCRIPTION"); } }
            /// <summary>
            /// Numbered parts such as _1 sort before DESCRIPTION, so a step's first action key
            /// comes ahead of its description in this list.
            /// </summary>
            public static string TUTORIAL_STEP_CHECK_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_POT_1"); } }
            public static string TUTORIAL_STEP_CHECK_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CHECK_POT_DESCRIPTION"); } }
            /// <summary>
            /// The classify step pairs its description with SORT_CRABS.
            /// </summary>
            public static string TUTORIAL_STEP_CLASSIFY_CRABS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLASSIFY_CRABS_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CLASSIFY_CRABS_SORT_CRABS { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLASSIFY_CRABS_SORT_CRABS"); } }
            /// <summary>
            /// Four closing steps follow in key order: crab pot, hatch, pot and pot door, each with
            /// a numbered action text and a description.
            /// </summary>
            public static string TUTORIAL_STEP_CLOSE_CRAB_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_CRAB_POT_1"); } }
            public static string TUTORIAL_STEP_CLOSE_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_CRAB_POT_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CLOSE_HATCH_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_HATCH_1"); } }
            public static string TUTORIAL_STEP_CLOSE_HATCH_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_HATCH_DESCRIPTION"); } }
            /// <summary>
            /// CLOSE_POT and CLOSE_POT_DOOR are distinct steps whose keys share a prefix, so the
            /// shorter one sorts first.
            /// </summary>
            public static string TUTORIAL_STEP_CLOSE_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_POT_1"); } }
            public static string TUTORIAL_STEP_CLOSE_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_POT_DESCRIPTION"); } }
            public static string TUTORIAL_STEP_CLOSE_POT_DOOR_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_POT_DOOR_1"); } }
            public static string TUTORIAL_STEP_CLOSE_POT_DOOR_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_CLOSE_POT_DOOR_DESCRIPTION"); } }
            /// <summary>
            /// The drop container step keeps the same numbered action and description pair.
            /// </summary>
            public static string TUTORIAL_STEP_DROP_CONTAINER_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_DROP_CONTAINER_1"); } }
            public static string TUTORIAL_STEP_DROP_CONTAINER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_DROP_CONTAINER_DESCRIPTION"); } }
            /// <summary>
            /// The crane steering step is split into a first text and a second part with its own
            /// _2_1 and _2_DESCRIPTION keys.
            /// </summary>
            public static string TUTORIAL_STEP_ENTER_CRANE_STEERING_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_1"); } }
            /// <summary>
            /// The _2_1 key starts the second part of the crane steering step, and _2_DESCRIPTION,
            /// the last key in this class, goes with it.
            /// </summary>
            public static string TUTORIAL_STEP_ENTER_CRANE_STEERING_2_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_2_1"); } }
            public static string TUTORIAL_STEP_ENTER_CRANE_STEERING_2_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_2_DESCRIPTION"); } }
        }
    }
}
