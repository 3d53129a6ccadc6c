/*
 * Exposes tutorial text as static read-only string properties. Each getter passes a fixed term key
 * to LocalizationManager.GetTranslation and returns the result. Nothing is cached here, so every
 * read does a fresh lookup and returns text for whatever language is active at that moment. Both
 * TUTORIAL and ScriptLocalization are partial, so these members merge with others declared
 * elsewhere under the same nested path. Callers reach them as ScriptLocalization.TUTORIAL.<Name>.
 */
using UnityEngine;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
		public static partial class TUTORIAL
		{
			/// <summary>
			/// Shows the pattern every property in this class follows. The key is "TUTORIAL/" plus
			/// the property's own name, written as a separate string literal. Renaming the property
			/// does not rename the term, and the compiler cannot check that the key exists in the
			/// localization data. A mistyped key still compiles and returns whatever GetTranslation
			/// yields for an unknown term. All properties here pass the same five trailing
			/// arguments (true, 0, true, false, null, null), so editing them on one line changes
			/// only that one lookup.
			/// </summary>
			public static string TUTORIAL_STEP_ENTER_CRANE_STEERING_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_CRANE_STEERING_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// Members are sorted alphabetically by name, not in the order the tutorial runs. Their
			/// position says nothing about step order, which must be tracked elsewhere. For
			/// example, ENTER_SORTING_MODE sits between ENTER_CRANE_STEERING and ENTER_STEERING
			/// only because of spelling.
			/// </summary>
			public static string TUTORIAL_STEP_ENTER_SORTING_MODE_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_SORTING_MODE_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_ENTER_SORTING_MODE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_SORTING_MODE_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// Each property has only a getter, so assigning to it is a compile error. To change
			/// the displayed text, edit the term in the localization data, not this class.
			/// </summary>
			public static string TUTORIAL_STEP_ENTER_STEERING_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_STEERING_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_ENTER_STEERING_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_ENTER_STEERING_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// Within a name, underscores are ordinary characters. Only the single "/" after
			/// TUTORIAL separates category from term. So FAST_TRAVEL_ANY_LOCATION_1 is one flat
			/// key, not a nested path.
			/// </summary>
			public static string TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_ANY_LOCATION_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// Some step groups start their numbered keys at _0, as here, while others start at _1.
			/// The digit is just part of the literal key and is not an index into a collection.
			/// Reading _0 and then _1 means two independent lookups.
			/// </summary>
			public static string TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_0 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_0", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_FAST_TRAVEL_TO_DUTCH_HARBOR_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// Because every read calls GetTranslation again, reading a property from per-frame
			/// code repeats the lookup each frame. A caller that wants to avoid that must hold the
			/// returned string itself and refresh it when the language changes.
			/// </summary>
			public static string TUTORIAL_STEP_GO_TO_CONSOLE_AREA_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GO_TO_CONSOLE_AREA_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GO_TO_CONSOLE_AREA_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GO_TO_CONSOLE_AREA_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GO_TO_LOCATION_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GO_TO_LOCATION_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GO_TO_LOCATION_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GO_TO_LOCATION_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// GRIND_HERRING_BAIT keeps the same _1 and _DESCRIPTION pairing as its neighbours.
			/// Adding a new step means adding one getter per key, with both halves spelled
			/// identically in the name and the literal.
			/// </summary>
			public static string TUTORIAL_STEP_GRIND_HERRING_BAIT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GRIND_HERRING_BAIT_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GRIND_HERRING_BAIT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GRIND_HERRING_BAIT_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// GUIDEBOOK has the largest suffix set in this group: _0, _1, _2, _DESCRIPTION,
			/// _HEADER and _INFO, each a separate term.
			/// </summary>
			public static string TUTORIAL_STEP_GUIDEBOOK_0 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_0", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GUIDEBOOK_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GUIDEBOOK_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_2", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GUIDEBOOK_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GUIDEBOOK_HEADER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_HEADER", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_GUIDEBOOK_INFO { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_GUIDEBOOK_INFO", true, 0, true, false, null, null); } }
			/// <summary>
			/// HIRE_CREWMAN_DESCRIPTION and the next property, HIRE_CREW_DESCRIPTION, are distinct
			/// keys that differ by three letters. Lookups match the whole key, so neither returns
			/// the other's text, and swapping them in a caller would not be caught at compile time.
			/// </summary>
			public static string TUTORIAL_STEP_HIRE_CREWMAN_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_HIRE_CREWMAN_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_HIRE_CREW_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_HIRE_CREW_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_LEAVE_CRANE_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_LEAVE_CRANE_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_LEAVE_CRANE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_LEAVE_CRANE_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// MOUNT_BUOY and the two MOUNT_*_BAIT_IN_CRAB_POT groups below share the MOUNT prefix
			/// but are unrelated terms. Nothing here links them beyond their names.
			/// </summary>
			public static string TUTORIAL_STEP_MOUNT_BUOY_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOUNT_BUOY_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOUNT_BUOY_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOUNT_BUOY_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOUNT_HERRING_BAIT_IN_CRAB_POT_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// The SAURY and HERRING bait keys use the same suffix layout. A caller choosing
			/// between them by bait type has to branch itself, because the class offers no
			/// parameterised lookup.
			/// </summary>
			public static string TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOUNT_SAURY_BAIT_IN_CRAB_POT_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// The five MOVE_CRAB_POT_ON_LAUNCHER keys from here to TAKE_WINCH are sub-steps named
			/// by action words rather than digits. Their alphabetical order (ATTACH_TO_POT,
			/// DESCRIPTION, DROP, PLACE_ON_LAUNCHER, TAKE_WINCH) is not a sequence.
			/// </summary>
			public static string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_ATTACH_TO_POT { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_ATTACH_TO_POT", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DROP { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_DROP", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_PLACE_ON_LAUNCHER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_PLACE_ON_LAUNCHER", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_TAKE_WINCH { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_MOVE_CRAB_POT_ON_LAUNCHER_TAKE_WINCH", true, 0, true, false, null, null); } }
			/// <summary>
			/// OPEN_BUOY_BASKET, OPEN_CRAB_POT, OPEN_FRIDGE and OPEN_MAP each pair a _1 line with a
			/// _DESCRIPTION line. That follows the most common convention in this class.
			/// </summary>
			public static string TUTORIAL_STEP_OPEN_BUOY_BASKET_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_BUOY_BASKET_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_BUOY_BASKET_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_BUOY_BASKET_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_CRAB_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_CRAB_POT_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_CRAB_POT_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_FRIDGE_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_FRIDGE_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_FRIDGE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_FRIDGE_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_MAP_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_MAP_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_OPEN_MAP_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_OPEN_MAP_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// PAY_FINES follows the same two-key layout. Its getter sends exactly
			/// "TUTORIAL/TUTORIAL_STEP_PAY_FINES_1", so the term must carry the TUTORIAL_STEP_
			/// prefix twice over: once as the category and once inside the name.
			/// </summary>
			public static string TUTORIAL_STEP_PAY_FINES_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PAY_FINES_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PAY_FINES_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PAY_FINES_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PICK_UP_GRAPPLING_HOOK_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PLACE_CRAB_POT_ON_LAUNCHER_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// PREPARE_CRAB_POT has numbered lines _0 to _2 plus a description. The separate
			/// PREPARE_CRAB_POT_TO_THROW_OUT_CRABS keys below begin with this name but are matched
			/// whole, so they never collide with it.
			/// </summary>
			public static string TUTORIAL_STEP_PREPARE_CRAB_POT_0 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_0", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PREPARE_CRAB_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PREPARE_CRAB_POT_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_2", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PREPARE_CRAB_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PREPARE_CRAB_POT_TO_THROW_OUT_CRABS_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// The PUT_BUOYS_TO_BASKET and PUT_CRAB_POT_INTO_SLOT groups name their sub-steps with
			/// action words, like the launcher group above. PUT_CRAB_POT_INTO_SLOT has four terms
			/// and PUT_BUOYS_TO_BASKET has three.
			/// </summary>
			public static string TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PICKUP { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PICKUP", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PUT_TO_BASKET { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_BUOYS_TO_BASKET_PUT_TO_BASKET", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_CLOSE_DOOR { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_CLOSE_DOOR", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_ENTER_CRANE { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_ENTER_CRANE", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_PUT_INTO_SLOT { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_PUT_CRAB_POT_INTO_SLOT_PUT_INTO_SLOT", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REACH_AREA_BY_VESSEL_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REACH_AREA_BY_VESSEL_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REACH_AREA_BY_VESSEL_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REACH_AREA_BY_VESSEL_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// READ_END_INFORMATION and READ_INFORMATION each provide DESCRIPTION, HEADER and
			/// MESSAGE terms. This suggests a three-part panel, but each is still a plain string
			/// getter with no shared formatting.
			/// </summary>
			public static string TUTORIAL_STEP_READ_END_INFORMATION_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_READ_END_INFORMATION_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_READ_END_INFORMATION_HEADER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_READ_END_INFORMATION_HEADER", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_READ_END_INFORMATION_MESSAGE { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_READ_END_INFORMATION_MESSAGE", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_READ_INFORMATION_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_READ_INFORMATION_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_READ_INFORMATION_HEADER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_READ_INFORMATION_HEADER", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_READ_INFORMATION_MESSAGE { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_READ_INFORMATION_MESSAGE", true, 0, true, false, null, null); } }
			/// <summary>
			/// REPAIR_LAUNCHER and REPAIR_POT each count _1 and _2 before the description. A caller
			/// that steps through them must name each property, since no array or count is exposed.
			/// </summary>
			public static string TUTORIAL_STEP_REPAIR_LAUNCHER_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REPAIR_LAUNCHER_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REPAIR_LAUNCHER_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REPAIR_LAUNCHER_2", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REPAIR_LAUNCHER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REPAIR_LAUNCHER_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REPAIR_POT_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REPAIR_POT_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REPAIR_POT_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REPAIR_POT_2", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_REPAIR_POT_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_REPAIR_POT_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// RESET_LAUNCHER has a description and one action key, USE_LEVER, and no numbered
			/// lines. Code that builds a "_1" key for every step would ask for a term this group
			/// does not define.
			/// </summary>
			public static string TUTORIAL_STEP_RESET_LAUNCHER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_RESET_LAUNCHER_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_RESET_LAUNCHER_USE_LEVER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_RESET_LAUNCHER_USE_LEVER", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SEGREGATE_REST_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SEGREGATE_REST_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SEGREGATE_REST_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SEGREGATE_REST_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SELL_CRABS_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SELL_CRABS_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SELL_CRABS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SELL_CRABS_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// SHOW_MAP_2 is the only SHOW_MAP term in this class. Its digit is part of the key and
			/// not an offset, so it is read like any other property.
			/// </summary>
			public static string TUTORIAL_STEP_SHOW_MAP_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SHOW_MAP_2", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SKIP_TIME_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SKIP_TIME_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SKIP_TIME_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SKIP_TIME_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// SORTING_TABLE_CLOSE and SORTING_TABLE_OPEN are sibling groups. Because of the
			/// alphabetical sort, CLOSE comes before OPEN here.
			/// </summary>
			public static string TUTORIAL_STEP_SORTING_TABLE_CLOSE_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_CLOSE_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORTING_TABLE_CLOSE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_CLOSE_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORTING_TABLE_OPEN_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_OPEN_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORTING_TABLE_OPEN_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORTING_TABLE_OPEN_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// SORT_CRABS_CLASSIFY is a whole prefix of CLASSIFY_BAD and CLASSIFY_GOOD on the next
			/// two lines. The lookup uses the complete string, so reading CLASSIFY never returns
			/// either longer term.
			/// </summary>
			public static string TUTORIAL_STEP_SORT_CRABS_CLASSIFY { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_CLASSIFY", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORT_CRABS_CLASSIFY_BAD { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_CLASSIFY_BAD", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORT_CRABS_CLASSIFY_GOOD { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_CLASSIFY_GOOD", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORT_CRABS_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// EXAMINE_DESCRIPTION sits inside the SORT_CRABS group with GENDER and MATURITY. The
			/// group mixes description-style and action-style suffixes, so callers cannot assume a
			/// fixed pattern.
			/// </summary>
			public static string TUTORIAL_STEP_SORT_CRABS_EXAMINE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_EXAMINE_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORT_CRABS_GENDER { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_GENDER", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_SORT_CRABS_MATURITY { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_SORT_CRABS_MATURITY", true, 0, true, false, null, null); } }
			/// <summary>
			/// STEERING_1 to STEERING_4 is the longest numbered run here. To choose one by a
			/// runtime number, a caller must use a switch or build
			/// "TUTORIAL/TUTORIAL_STEP_STEERING_" plus the digit and call GetTranslation directly
			/// with the same arguments.
			/// </summary>
			public static string TUTORIAL_STEP_STEERING_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_STEERING_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_STEERING_2 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_STEERING_2", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_STEERING_3 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_STEERING_3", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_STEERING_4 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_STEERING_4", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_STEERING_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_STEERING_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// TAKE_BAIT_FROM_FRIDGE and TAKE_BAIT_FROM_GRINDER share everything up to the source
			/// word. They are two separate terms, and the text for each comes only from its own
			/// entry.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_FRIDGE_DESCRIPTION", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_BAIT_FROM_GRINDER_DESCRIPTION", true, 0, true, false, null, null); } }
			/// <summary>
			/// TAKE_BUOY_FROM_BASKET is the last getter in this part of TUTORIAL. New keys inserted
			/// later should keep the alphabetical placement and the same argument list so they
			/// behave like the rest.
			/// </summary>
			public static string TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_1 { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_1", true, 0, true, false, null, null); } }
			public static string TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_DESCRIPTION { get { return LocalizationManager.GetTranslation("TUTORIAL/TUTORIAL_STEP_TAKE_BUOY_FROM_BASKET_DESCRIPTION", true, 0, true, false, null, null); } }
		}
	}
}
