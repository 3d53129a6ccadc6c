/*
 * Maps fixed localization terms to typed static properties, so game code can fetch translated text
 * by member name instead of by a raw key string. Each getter builds its key by joining its nested
 * class name and its own name with a slash. It passes that key to
 * LocalizationManager.GetTranslation with the same trailing arguments as every other getter here,
 * and returns whatever that call yields. Nothing is stored or cached, so each read is an
 * independent call that reflects the manager's state at that moment. The terms fall into three
 * groups: tablet screen labels, interaction tooltips and tutorial manual text.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Groups the terms whose keys start with "TABLET/". A caller writes
        /// ScriptLocalization.TABLET.MAP_SCREEN_HEADER, and the compiler checks that member name. A
        /// misspelled property name therefore fails at build time, while a misspelled key string
        /// inside a getter only shows up when the text is read. Members are kept in alphabetical
        /// order by name, and placing a new entry in that order keeps the group easy to compare
        /// against the term list.
        /// </summary>
        public static class TABLET
        {
            /// <summary>
            /// This is a getter rather than a static readonly field for a reason. A field would be
            /// filled once, when the class is initialized, and later results from the manager would
            /// never reach it. Here every access calls the manager again. A caller that copies the
            /// returned string into its own field or a UI element still holds the text it got until
            /// it reads this property again.
            /// </summary>
            public static string CAMERA_SCREEN_HEADER
            {
                get
                {
                    // The key comes from the group and property names: TABLET plus
                    // CAMERA_SCREEN_HEADER gives "TABLET/CAMERA_SCREEN_HEADER". Renaming the
                    // property does not change this string, and editing the string does not rename
                    // the property. Change both together, or the property will fetch a different
                    // term than its name says. The trailing arguments are identical in every
                    // getter of this class and the other two groups, so copying this line as a
                    // template keeps them consistent.
                    return LocalizationManager.GetTranslation("TABLET/CAMERA_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Like every getter here, this one has no parameters and no setter. Its text can only
            /// be changed through the localization data under the matching term, not from code.
            /// </summary>
            public static string CAPTAIN_SKILLS_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/CAPTAIN_SKILLS_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string CREW_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/CREW_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string CURRENT_MISSION_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/CURRENT_MISSION_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The FINES_SCREEN labels share a prefix that only groups them by name. Each is a
            /// separate term and a separate call, so a translation present for one says nothing
            /// about the others.
            /// </summary>
            public static string FINES_SCREEN_FINES_TO_PAY_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/FINES_SCREEN_FINES_TO_PAY_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string FINES_SCREEN_OVERALL_FINES_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/FINES_SCREEN_OVERALL_FINES_LABEL", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// PAID and UNPAID differ only by two letters inside the key string. If this getter is
            /// copied and the key is edited carelessly, the paid label could return the unpaid text
            /// or the reverse, and the compiler cannot catch it because both are just string
            /// literals.
            /// </summary>
            public static string FINES_SCREEN_PAID_FINE_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/FINES_SCREEN_PAID_FINE_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string FINES_SCREEN_UNPAID_FINE_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/FINES_SCREEN_UNPAID_FINE_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string HIRING_CREW_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/HIRING_CREW_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string INVENTORY_BUTTON
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/INVENTORY_BUTTON", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The leaderboard entries mix buttons, screen and table headers, and short titles.
            /// Each suffix (BUTTON_ALL_SEASONS, HEADER_SEASONS, TITLE_SHORT) is part of the key
            /// itself, so it selects a distinct term rather than a variant of one term.
            /// </summary>
            public static string LEADERBOARDS_BUTTON_ALL_SEASONS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_BUTTON_ALL_SEASONS", true, 0, true, false, null, null);
                }
            }

            public static string LEADERBOARDS_CAPTAIN_TITLE_SHORT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_CAPTAIN_TITLE_SHORT", true, 0, true, false, null, null);
                }
            }

            public static string LEADERBOARDS_HEADER_SEASONS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_HEADER_SEASONS", true, 0, true, false, null, null);
                }
            }

            public static string LEADERBOARDS_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// "TABLET/LEADERBOARDS_SEASON" and "TABLET/LEADERBOARDS_HEADER_SEASONS" share words
            /// but are unrelated keys. A singular/plural slip while editing either string would
            /// point it at the other entry's spelling, or at a term that the data does not contain
            /// under that exact text.
            /// </summary>
            public static string LEADERBOARDS_SEASON
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_SEASON", true, 0, true, false, null, null);
                }
            }

            public static string LEADERBOARDS_TABLE_CAPTAIN_VESSEL_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_TABLE_CAPTAIN_VESSEL_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string LEADERBOARDS_TABLE_RANK_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/LEADERBOARDS_TABLE_RANK_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// This key lives under "TABLET/", so it is a different term from anything in the
            /// TUTORIAL group that mentions a manual. The two can hold different text, and changing
            /// one does not affect the other.
            /// </summary>
            public static string MANUAL_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/MANUAL_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string MAP_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/MAP_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string NOTIFICATIONS_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/NOTIFICATIONS_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// UPGRADES_AVAILABLE_LABEL and UPGRADES_FILTER_AVAILABLE_LABEL, below, are two
            /// separate keys. This getter looks up only its own key and has no fallback to the
            /// FILTER variant, or the reverse.
            /// </summary>
            public static string UPGRADES_AVAILABLE_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_AVAILABLE_LABEL", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The FILTER entries form their own set of available, locked and owned. Each member of
            /// that set has a same-named non-FILTER label listed after it in sort order, but none
            /// of them reads the other.
            /// </summary>
            public static string UPGRADES_FILTER_AVAILABLE_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_FILTER_AVAILABLE_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string UPGRADES_FILTER_LOCKED_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_FILTER_LOCKED_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string UPGRADES_FILTER_OWNED_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_FILTER_OWNED_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string UPGRADES_LOCKED_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_LOCKED_LABEL", true, 0, true, false, null, null);
                }
            }

            public static string UPGRADES_OWNED_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_OWNED_LABEL", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Unlike available, locked and owned, TOO_EXPENSIVE has no FILTER counterpart among
            /// these members. Code that builds a filter list from these properties has no filter
            /// text for this state to use.
            /// </summary>
            public static string UPGRADES_TOO_EXPENSIVE_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/UPGRADES_TOO_EXPENSIVE_LABEL", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The VESSEL_INVENTORY_FILTER entries cover baits, buoys, pots and warehouse. Each is
            /// a fixed property, so code that chooses a filter label from a value must map that
            /// value to the right property itself. There is no lookup here that takes a filter name
            /// as an argument.
            /// </summary>
            public static string VESSEL_INVENTORY_FILTER_BAITS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_INVENTORY_FILTER_BAITS", true, 0, true, false, null, null);
                }
            }

            public static string VESSEL_INVENTORY_FILTER_BUOYS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_INVENTORY_FILTER_BUOYS", true, 0, true, false, null, null);
                }
            }

            public static string VESSEL_INVENTORY_FILTER_POTS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_INVENTORY_FILTER_POTS", true, 0, true, false, null, null);
                }
            }

            public static string VESSEL_INVENTORY_FILTER_WAREHOUSE
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_INVENTORY_FILTER_WAREHOUSE", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// VESSEL_INVENTORY_SCREEN_HEADER and VESSEL_SCREEN_HEADER, just below, are separate
            /// keys, even though the shorter name is contained in the longer one. Sort order puts
            /// INVENTORY first because "I" sorts before "S".
            /// </summary>
            public static string VESSEL_INVENTORY_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_INVENTORY_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            public static string VESSEL_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// VESSEL_UPGRADES_BUTTON and VESSEL_UPGRADES_SCREEN_HEADER are two terms, so a button
            /// label and a screen title can carry different wording. Each getter returns only its
            /// own term.
            /// </summary>
            public static string VESSEL_UPGRADES_BUTTON
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_UPGRADES_BUTTON", true, 0, true, false, null, null);
                }
            }

            public static string VESSEL_UPGRADES_SCREEN_HEADER
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/VESSEL_UPGRADES_SCREEN_HEADER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// This is the last TABLET entry; its key is "TABLET/YOUR_CREW_LABEL". Any new TABLET
            /// term whose name sorts after YOUR_CREW_LABEL goes below it to keep the alphabetical
            /// order.
            /// </summary>
            public static string YOUR_CREW_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("TABLET/YOUR_CREW_LABEL", true, 0, true, false, null, null);
                }
            }
        }

        /// <summary>
        /// Groups the terms whose keys start with "TOOLTIPS/". The compiler does not tie that
        /// prefix to this class name: it is repeated by hand in each key string. Renaming the class
        /// leaves every key unchanged, and editing a single key's prefix moves only that getter to
        /// another group in the data.
        /// </summary>
        public static class TOOLTIPS
        {
            /// <summary>
            /// Worked key: TOOLTIPS plus ATTACH_CAGE_TO_WINCH_HOOK_TEXT gives
            /// "TOOLTIPS/ATTACH_CAGE_TO_WINCH_HOOK_TEXT". Most names in this group end in _TEXT,
            /// and that suffix is part of the key, so it cannot be dropped from the string without
            /// pointing at a different term.
            /// </summary>
            public static string ATTACH_CAGE_TO_WINCH_HOOK_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/ATTACH_CAGE_TO_WINCH_HOOK_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string CRANE_PICKUP_CAGE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/CRANE_PICKUP_CAGE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string GET_BAIT_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/GET_BAIT_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// LADDER_DOWN_USING_TEXT and LADDER_USING_TEXT, just below, are separate terms. DOWN
            /// sorts first because "D" comes before "U".
            /// </summary>
            public static string LADDER_DOWN_USING_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LADDER_DOWN_USING_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LADDER_USING_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LADDER_USING_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_BUOYS_BASKET_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_BUOYS_BASKET_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// LOOK_AT_CLOSED_POT_TEXT and LOOK_AT_OPEN_POT_TEXT belong together in meaning, but
            /// alphabetical order puts them far apart. Check both when editing pot tooltips.
            /// </summary>
            public static string LOOK_AT_CLOSED_POT_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_CLOSED_POT_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_COILER_BUTTON_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_COILER_BUTTON_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_CRANE_BUTTON_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_CRANE_BUTTON_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_FRIDGE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_FRIDGE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_GRAPPLING_HOOK_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_GRAPPLING_HOOK_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_GRINDER_HOLDING_BAIT_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_GRINDER_HOLDING_BAIT_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// LOOK_AT_HATCH has no _TEXT suffix, unlike most of its neighbours. The key uses the
            /// name exactly as it stands. Adding _TEXT to only the property name keeps the old key,
            /// while adding it to only the key string points the lookup at a differently named
            /// term.
            /// </summary>
            public static string LOOK_AT_HATCH
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_HATCH", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_LAUNCHER_BUTTON_THROW_OUT_CRABS_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_LAUNCHER_BUTTON_THROW_OUT_CRABS_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_LYING_ITEMS_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_LYING_ITEMS_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_OPEN_POT_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_OPEN_POT_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The MOUNTED variant inserts a word before _TEXT, so both place-for-bait keys start
            /// with the same characters. A text search for the shorter key also matches this one,
            /// which matters when renaming terms by search and replace.
            /// </summary>
            public static string LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_MOUNTED_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_MOUNTED_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_PLACE_FOR_BAIT_HOLDING_BAIT_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// INSIDE and OUTSIDE, in this entry and the next, differ only in the first three
            /// letters of that word within otherwise identical keys. A mismatch between the
            /// property name and its key would swap the two tooltips without any build error.
            /// </summary>
            public static string LOOK_AT_PLACE_FOR_BUOY_INSIDE_HOLDING_BUOY_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_PLACE_FOR_BUOY_INSIDE_HOLDING_BUOY_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_PLACE_FOR_BUOY_OUTSIDE_HOLDING_BUOY_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_PLACE_FOR_BUOY_OUTSIDE_HOLDING_BUOY_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_SORTING_TABLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_SORTING_TABLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_TABLE_BUTTON_BACKWARD_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_TABLE_BUTTON_BACKWARD_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_TABLE_BUTTON_FORWARD_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_TABLE_BUTTON_FORWARD_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// BAD_PILE and GOOD_PILE are sibling keys that sort next to each other. Each getter
            /// returns only its own term, so a missing translation in one is not covered by the
            /// other.
            /// </summary>
            public static string LOOK_AT_TABLE_CRAB_BAD_PILE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_TABLE_CRAB_BAD_PILE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_TABLE_CRAB_GOOD_PILE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_TABLE_CRAB_GOOD_PILE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_WAREHOUSE_DOOR_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_WAREHOUSE_DOOR_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_WHEELHOUSE_DOOR_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_WHEELHOUSE_DOOR_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_WHEELHOUSE_TABLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_WHEELHOUSE_TABLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The winch hook has three terms: BUTTON_DOWN, BUTTON_UP and the plain
            /// LOOK_AT_WINCH_HOOK_TEXT below. Sort order puts the plain one last because "_T"
            /// follows "_B".
            /// </summary>
            public static string LOOK_AT_WINCH_HOOK_BUTTON_DOWN_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_WINCH_HOOK_BUTTON_DOWN_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_WINCH_HOOK_BUTTON_UP_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_WINCH_HOOK_BUTTON_UP_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string LOOK_AT_WINCH_HOOK_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOOK_AT_WINCH_HOOK_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// LOWER_LAUNCHER_TEXT and RISE_LAUNCHER_TEXT are a pair in meaning but sit apart
            /// because of alphabetical order. The launcher's throw-out tooltip is a third, separate
            /// key under LOOK_AT_.
            /// </summary>
            public static string LOWER_LAUNCHER_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/LOWER_LAUNCHER_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string PLACE_CAGE_ON_RAMP_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/PLACE_CAGE_ON_RAMP_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Like LOOK_AT_HATCH, this name has no _TEXT suffix. The key repeats the name exactly,
            /// so the suffix rule seen in neighbouring entries does not apply here.
            /// </summary>
            public static string PLACE_HOOK_IN_SLOT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/PLACE_HOOK_IN_SLOT", true, 0, true, false, null, null);
                }
            }

            public static string PUT_AWAY_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/PUT_AWAY_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string REPAIR_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/REPAIR_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string RISE_LAUNCHER_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/RISE_LAUNCHER_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// "TOOLTIPS/TO_USE" is the shortest key in this group and has no _TEXT suffix. It is a
            /// separate term like the rest, with no link in this code to the other tooltips.
            /// </summary>
            public static string TO_USE
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/TO_USE", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The WHILE_ entries cover sorting crabs, using the crane and using the hook. Each is
            /// a plain lookup, and nothing here decides which one applies at a given moment.
            /// </summary>
            public static string WHILE_SORTING_CRABS_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/WHILE_SORTING_CRABS_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string WHILE_USING_CRANE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/WHILE_USING_CRANE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string WHILE_USING_HOOK_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TOOLTIPS/WHILE_USING_HOOK_TEXT", true, 0, true, false, null, null);
                }
            }
        }

        public static partial class TUTORIAL
        {
            /// <summary>
            /// This is the first entry of the group whose keys start with "TUTORIAL/". Most topics
            /// come as a triple: ROW_1, ROW_2 and TITLE_TEXT, ordered rows first because "R" sorts
            /// before "T". Nothing links the three members of a triple. Each is an independent
            /// lookup, so a screen that shows a topic must read all three properties itself.
            /// </summary>
            public static string MANUAL_BAIT_PREPARATION_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_BAIT_PREPARATION_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_BAIT_PREPARATION_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_BAIT_PREPARATION_ROW_2", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Worked key: TUTORIAL plus MANUAL_BAIT_PREPARATION_TITLE_TEXT gives
            /// "TUTORIAL/MANUAL_BAIT_PREPARATION_TITLE_TEXT". The word MANUAL is part of every name
            /// in this group and so part of every key; it is not added by the code.
            /// </summary>
            public static string MANUAL_BAIT_PREPARATION_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_BAIT_PREPARATION_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CRAB_SORTING_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CRAB_SORTING_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CRAB_SORTING_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CRAB_SORTING_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CRAB_SORTING_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CRAB_SORTING_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The MANUAL_CREW_ entries do not follow the row-and-title pattern. Each, such as
            /// AVATARS, HIRING, MODES or SWAP, is a single term with its own key.
            /// </summary>
            public static string MANUAL_CREW_AVATARS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_AVATARS", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The chapter number is part of the key string, from CHAPTER_1 to CHAPTER_4. Code that
            /// picks a chapter by number cannot index into these properties and must name each
            /// property explicitly.
            /// </summary>
            public static string MANUAL_CREW_CHAPTER_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_CHAPTER_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_CHAPTER_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_CHAPTER_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_CHAPTER_3
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_CHAPTER_3", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_CHAPTER_4
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_CHAPTER_4", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_HIRING
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_HIRING", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_MODES
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_MODES", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_ORDERS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_ORDERS", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_SUBTASKS
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_SUBTASKS", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_CREW_SWAP
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_SWAP", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// MANUAL_CREW_TABLET is a TUTORIAL term. It is unrelated to the TABLET group's keys,
            /// which begin "TABLET/" instead of "TUTORIAL/".
            /// </summary>
            public static string MANUAL_CREW_TABLET
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_CREW_TABLET", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// FAST_TRAVEL_AND_POTS follows the usual triple of ROW_1, ROW_2 and TITLE_TEXT. The
            /// words joined by AND are one key segment, not two separate topics.
            /// </summary>
            public static string MANUAL_FAST_TRAVEL_AND_POTS_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FAST_TRAVEL_AND_POTS_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FAST_TRAVEL_AND_POTS_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FAST_TRAVEL_AND_POTS_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FAST_TRAVEL_AND_POTS_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FAST_TRAVEL_AND_POTS_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FIND_SPOT_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FIND_SPOT_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FIND_SPOT_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FIND_SPOT_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FIND_SPOT_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FIND_SPOT_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The MANUAL_FINES keys sit under "TUTORIAL/", so they are distinct from the TABLET
            /// group's FINES_SCREEN labels, even though both talk about fines.
            /// </summary>
            public static string MANUAL_FINES_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FINES_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FINES_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FINES_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_FINES_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_FINES_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HATCH_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HATCH_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HATCH_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HATCH_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HATCH_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HATCH_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HOOK_AND_PULL_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HOOK_AND_PULL_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HOOK_AND_PULL_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HOOK_AND_PULL_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HOOK_AND_PULL_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HOOK_AND_PULL_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// MANUAL_HUD and the MANUAL_MAP and MANUAL_MINIMAP entries after it are three separate
            /// topics. MAP sorts before MINIMAP because "A" comes before "I".
            /// </summary>
            public static string MANUAL_HUD_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HUD_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HUD_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HUD_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_HUD_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_HUD_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_LAUNCHING_POT_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_LAUNCHING_POT_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_LAUNCHING_POT_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_LAUNCHING_POT_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_LAUNCHING_POT_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_LAUNCHING_POT_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_MAP_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_MAP_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_MAP_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_MAP_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_MAP_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_MAP_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_MINIMAP_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_MINIMAP_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_MINIMAP_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_MINIMAP_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_MINIMAP_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_MINIMAP_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// MANUAL_PAGE_TITLE_TEXT stands alone, with no ROW_1 or ROW_2 partners. It sorts
            /// between MINIMAP and PORT_FACILITIES, so it can be mistaken for part of a
            /// neighbouring triple.
            /// </summary>
            public static string MANUAL_PAGE_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_PAGE_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_PORT_FACILITIES_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_PORT_FACILITIES_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_PORT_FACILITIES_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_PORT_FACILITIES_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_PORT_FACILITIES_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_PORT_FACILITIES_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// POT_PREPARATION and BAIT_PREPARATION, earlier in this group, share a suffix but are
            /// separate triples with separate keys.
            /// </summary>
            public static string MANUAL_POT_PREPARATION_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_POT_PREPARATION_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_POT_PREPARATION_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_POT_PREPARATION_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_POT_PREPARATION_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_POT_PREPARATION_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// REELING_POT and LAUNCHING_POT, earlier in this group, are separate topics. Each has
            /// its own two rows and title, and each is fetched independently.
            /// </summary>
            public static string MANUAL_REELING_POT_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_REELING_POT_ROW_1", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_REELING_POT_ROW_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_REELING_POT_ROW_2", true, 0, true, false, null, null);
                }
            }

            public static string MANUAL_REELING_POT_TITLE_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_REELING_POT_TITLE_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Worked key: TUTORIAL plus MANUAL_RULES_CRAB_SEX_ROW_1 gives
            /// "TUTORIAL/MANUAL_RULES_CRAB_SEX_ROW_1". This getter behaves like every other one:
            /// each read makes a new call with the same trailing arguments.
            /// </summary>
            public static string MANUAL_RULES_CRAB_SEX_ROW_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("TUTORIAL/MANUAL_RULES_CRAB_SEX_ROW_1", true, 0, true, false, null, null);
                }
            }
        }
    }
}
