/*
 * Provides localized text for the settings screens and the skill tree as static string properties,
 * grouped into the nested classes SETTINGS and SKILLS. No getter builds text itself. Each one
 * passes a fixed key of the form "CATEGORY/TERM" to LocalizationManager.GetTranslation and returns
 * what that call yields. Every call passes the same six trailing arguments: true, 0, true, false,
 * null, null. No field stores a result, so each read performs a new lookup and the properties
 * share no state of their own. Members appear in alphabetical order of their keys, and none of
 * them must be read before another.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        public static partial class SETTINGS
        {
            /// <summary>
            /// The part of the key before the slash matches the nested class name, and the term
            /// name repeats that word. SETTINGS_DISPLAYMODE_WINDOWED therefore reads
            /// "SETTINGS/SETTINGS_DISPLAYMODE_WINDOWED", with SETTINGS appearing twice. Because
            /// this term lacks the LABEL_ segment, it sorts ahead of the display-mode label further
            /// down.
            /// </summary>
            public static string SETTINGS_DISPLAYMODE_WINDOWED
            {
                get
                {
                    // The key is a string literal, so a misspelled key still compiles, and the
                    // mismatch only shows when the lookup runs. Renaming the property leaves this
                    // literal, and so the fetched text, unchanged.
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_DISPLAYMODE_WINDOWED", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Every read calls the lookup again. A caller that keeps the returned string holds the
            /// text from the moment of that read, not whatever a later call to GetTranslation would
            /// return.
            /// </summary>
            public static string SETTINGS_EMPTY_BINDING
            {
                get
                {
                    // The six trailing arguments match those of every other getter in this class.
                    // Changing how one term is fetched means editing only its own call, and the
                    // neighbouring properties are not affected.
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_EMPTY_BINDING", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// SETTINGS_HEADER_GENERAL, SETTINGS_HEADER_KEY_BINDINGS and SETTINGS_HEADER_LABEL sit
            /// together because their keys share the "SETTINGS/SETTINGS_HEADER_" prefix. Each has
            /// its own key, so the three texts are looked up and can be translated independently.
            /// </summary>
            public static string SETTINGS_HEADER_GENERAL
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_HEADER_GENERAL", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_HEADER_KEY_BINDINGS
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_HEADER_KEY_BINDINGS", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Despite the word LABEL in its name, this is a header term. Its key
            /// "SETTINGS/SETTINGS_HEADER_LABEL" is unrelated to the SETTINGS_LABEL_ family that
            /// follows.
            /// </summary>
            public static string SETTINGS_HEADER_LABEL
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_HEADER_LABEL", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The SETTINGS_LABEL_ properties, from BRIGHTNESS through WATER, each map to one key
            /// under "SETTINGS/SETTINGS_LABEL_". For example, SETTINGS_LABEL_BRIGHTNESS reads
            /// "SETTINGS/SETTINGS_LABEL_BRIGHTNESS" and SETTINGS_LABEL_FOV reads
            /// "SETTINGS/SETTINGS_LABEL_FOV".
            /// </summary>
            public static string SETTINGS_LABEL_BRIGHTNESS
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_BRIGHTNESS", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The acceleration and deceleration labels use keys that differ in a single word.
            /// Swapping the two literals would still compile and would silently exchange the
            /// captions.
            /// </summary>
            public static string SETTINGS_LABEL_CAMERA_ACCELERATION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_CAMERA_ACCELERATION", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_CAMERA_DECELERATION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_CAMERA_DECELERATION", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// This is the caption for the display-mode setting. The value text for windowed mode
            /// is a separate key, SETTINGS_DISPLAYMODE_WINDOWED, declared first in this class
            /// because it has no LABEL_ segment.
            /// </summary>
            public static string SETTINGS_LABEL_DISPLAYMODE
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_DISPLAYMODE", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_FOV
            {
                get
                {
                    // The key literal must match this term exactly, including case.
                    // "SETTINGS/SETTINGS_LABEL_FOV" and a lower-case variant would be different
                    // strings to the lookup.
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_FOV", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Brightness and gamma are separate labels with separate keys. Alphabetical order
            /// places them apart, with BRIGHTNESS near the top of the label group and GAMMA after
            /// FOV.
            /// </summary>
            public static string SETTINGS_LABEL_GAMMA
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_GAMMA", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_INVERT_Y_AXIS
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_INVERT_Y_AXIS", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// This label and SETTINGS_LABEL_LANGUAGE are adjacent only because KEYBOARD sorts just
            /// before LANGUAGE. Neither getter depends on the other.
            /// </summary>
            public static string SETTINGS_LABEL_KEYBOARD_LAYOUT
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_KEYBOARD_LAYOUT", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_LANGUAGE
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_LANGUAGE", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The four volume labels, MASTER, MUSIC, SFX and UI, are spread through the label
            /// group because members follow alphabetical key order rather than topic. MASTER and
            /// MUSIC sit next to each other, while SFX and UI come several members later.
            /// </summary>
            public static string SETTINGS_LABEL_MASTER_VOLUME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_MASTER_VOLUME", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_MOUSE_SENSITIVITY
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_MOUSE_SENSITIVITY", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_MUSIC_VOLUME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_MUSIC_VOLUME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The quality label is one key, and the quality level names (SETTINGS_QUALITY_*) are
            /// other keys further down. A translation present for one has no effect on the lookup
            /// of the others.
            /// </summary>
            public static string SETTINGS_LABEL_QUALITY
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_QUALITY", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The label text is returned as the lookup yields it. Nothing here formats or appends
            /// a resolution value, so any value shown next to it comes from the caller.
            /// </summary>
            public static string SETTINGS_LABEL_RESOLUTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_RESOLUTION", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_SFX_VOLUME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_SFX_VOLUME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The key is "SETTINGS/SETTINGS_LABEL_TIME_COMPRESSION". Like the other labels, it
            /// returns only the caption, and no number is inserted into it by this class.
            /// </summary>
            public static string SETTINGS_LABEL_TIME_COMPRESSION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_TIME_COMPRESSION", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_UI_VOLUME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_UI_VOLUME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// This is the longest label key in the group,
            /// "SETTINGS/SETTINGS_LABEL_USE_METRIC_UNIT_SYSTEM". It is still a single literal, so
            /// any edit must keep the full term intact.
            /// </summary>
            public static string SETTINGS_LABEL_USE_METRIC_UNIT_SYSTEM
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_USE_METRIC_UNIT_SYSTEM", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_LABEL_VOLUMETRIC_CLOUDS
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_VOLUMETRIC_CLOUDS", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// VSYNC sorts after VOLUMETRIC_CLOUDS because "VS" follows "VO". WATER comes after
            /// both and closes the label group.
            /// </summary>
            public static string SETTINGS_LABEL_VSYNC
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_VSYNC", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The water label pairs with the five SETTINGS_WATER_ level terms at the end of this
            /// class, but each is fetched by its own key.
            /// </summary>
            public static string SETTINGS_LABEL_WATER
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_LABEL_WATER", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The SETTINGS_QUALITY_ terms are declared as BEAUTIFUL, CUSTOM, FANTASTIC, FAST,
            /// FASTEST, GOOD, SIMPLE. That order is alphabetical, not a ranking, so code that lists
            /// levels from lowest to highest needs its own ordering and cannot take it from
            /// declaration order.
            /// </summary>
            public static string SETTINGS_QUALITY_BEAUTIFUL
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_BEAUTIFUL", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// CUSTOM has its own key like the fixed quality names. Nothing in this class links it
            /// to any particular combination of other settings.
            /// </summary>
            public static string SETTINGS_QUALITY_CUSTOM
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_CUSTOM", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_QUALITY_FANTASTIC
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_FANTASTIC", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// FAST and FASTEST share the prefix "SETTINGS/SETTINGS_QUALITY_FAST". They are still
            /// distinct keys because the lookup compares the whole string, not a prefix.
            /// </summary>
            public static string SETTINGS_QUALITY_FAST
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_FAST", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_QUALITY_FASTEST
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_FASTEST", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_QUALITY_GOOD
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_GOOD", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// SIMPLE ends the quality group because S sorts after G. Its key is
            /// "SETTINGS/SETTINGS_QUALITY_SIMPLE".
            /// </summary>
            public static string SETTINGS_QUALITY_SIMPLE
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_QUALITY_SIMPLE", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The three SETTINGS_RESET_CONTROLS_ terms are a button caption, a popup description
            /// and a popup title, each under its own key. This class does not combine them, so any
            /// joining of title and description is done by the caller.
            /// </summary>
            public static string SETTINGS_RESET_CONTROLS_BUTTON
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_RESET_CONTROLS_BUTTON", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// DESC sorts before TITLE, so the description property is declared ahead of the title
            /// even though the two belong to the same popup.
            /// </summary>
            public static string SETTINGS_RESET_CONTROLS_POPUP_DESC
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_RESET_CONTROLS_POPUP_DESC", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_RESET_CONTROLS_POPUP_TITLE
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_RESET_CONTROLS_POPUP_TITLE", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The tab captions AUDIO, CONTROLS, GAME and GRAPHICS are in alphabetical order. That
            /// order says nothing about the order in which tabs appear on screen.
            /// </summary>
            public static string SETTINGS_TAB_AUDIO
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_TAB_AUDIO", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_TAB_CONTROLS
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_TAB_CONTROLS", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_TAB_GAME
            {
                get
                {
                    // The key is "SETTINGS/SETTINGS_TAB_GAME". GAME sorts before GRAPHICS because
                    // "GA" precedes "GR".
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_TAB_GAME", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_TAB_GRAPHICS
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_TAB_GRAPHICS", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The water levels are declared as HIGH, LOW, MEDIUM, VERY_HIGH, VERY_LOW, which is
            /// alphabetical. Read from lowest to highest, the words run VERY_LOW, LOW, MEDIUM,
            /// HIGH, VERY_HIGH, so a selector built from these properties must supply that order
            /// itself.
            /// </summary>
            public static string SETTINGS_WATER_HIGH
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_WATER_HIGH", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_WATER_LOW
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_WATER_LOW", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_WATER_MEDIUM
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_WATER_MEDIUM", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// VERY_HIGH and VERY_LOW share the "SETTINGS/SETTINGS_WATER_VERY_" prefix and are told
            /// apart only by their final word.
            /// </summary>
            public static string SETTINGS_WATER_VERY_HIGH
            {
                get
                {
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_WATER_VERY_HIGH", true, 0, true, false, null, null);
                }
            }

            public static string SETTINGS_WATER_VERY_LOW
            {
                get
                {
                    // This is the last SETTINGS member. Its key sorts after VERY_HIGH because L
                    // follows H.
                    return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_WATER_VERY_LOW", true, 0, true, false, null, null);
                }
            }
        }

        public static partial class SKILLS
        {
            /// <summary>
            /// SKILLS members use the "SKILLS/" prefix. NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT is the one
            /// term in this class whose name does not start with SKILLS_, so its key is
            /// "SKILLS/NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT" and it sorts first, since N precedes S.
            /// </summary>
            public static string NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/NOT_ENOUGH_MONEY_TO_UNLOCK_TEXT", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Skill terms come in NAME and DESCRIPTION pairs for each tier. For tier 1 of
            /// BETTER_CRABS_PRICES, the keys are
            /// "SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_DESCRIPTION" and the
            /// matching _NAME key. This family has tiers 1 and 2 only.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// DESCRIPTION sorts before NAME, so within each tier the description property is
            /// always declared first.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_BETTER_CRABS_PRICES_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The category name for CAPTAINS_CONTACTS sorts among its skills rather than at the
            /// head of the group. "CATEGORY" falls between "BETTER_" and "CHEAPER_", since "BE"
            /// &lt; "CA" &lt; "CH".
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_CATEGORY_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CATEGORY_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// CHEAPER_TOWING runs through tiers 1, 2 and 3, giving six keys. Each tier's NAME and
            /// DESCRIPTION are looked up separately, so a missing translation affects only its own
            /// key.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Tier 3 is the highest CHEAPER_TOWING tier. Its key ends "_TIER_3_DESCRIPTION", and
            /// the next property fetches the matching _NAME.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_CHEAPER_TOWING_TIER_3_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The property name ends in _DES, while the key literal ends in _DESCRIPTION. Only the
            /// literal decides which term is fetched, and a search for the full term name finds the
            /// string here, not a property of that name.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_DES
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The property name ends in _NAM, but the key ends in _NAME. The lookup uses only
            /// "SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_NAME".
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_NAM
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Tier 2 repeats the tier 1 pattern: a property ending _DES whose key ends
            /// _DESCRIPTION. Callers must use the short property name, because no property carries
            /// the full term name.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_DES
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The property ends in _NAM, the key in _NAME. This is the last of the four
            /// HIGHER_INCORRECT_CRABS_LIMIT properties, which cover tiers 1 and 2 only.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_NAM
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_HIGHER_INCORRECT_CRABS_LIMIT_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// LONGER_SEASON has no tier segment. It is a single DESCRIPTION and NAME pair with
            /// keys ending "_LONGER_SEASON_DESCRIPTION" and "_LONGER_SEASON_NAME".
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LONGER_SEASON_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// LOWER_FINES has three tiers, each a DESCRIPTION and NAME pair. It sorts after
            /// LONGER_SEASON because "LOW" follows "LON".
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The key is "SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_DESCRIPTION". The
            /// getter returns whatever text the lookup holds for it and adds no tier number of its
            /// own.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_LOWER_FINES_TIER_3_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// SHOPS_DISCOUNT is the last CAPTAINS_CONTACTS family and has tiers 1 to 3. Any
            /// percentage shown in the text is part of the translated string itself, since this
            /// getter inserts nothing.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// This is the final key under "SKILLS/SKILLS_CAPTAINS_CONTACTS_". The next member
            /// begins the CREW_MANAGEMENT group.
            /// </summary>
            public static string SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CAPTAINS_CONTACTS_SHOPS_DISCOUNT_TIER_3_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The CREW_MANAGEMENT category name comes first in its group, because "CATEGORY" sorts
            /// before "FASTER_" and "INCREASED_".
            /// </summary>
            public static string SKILLS_CREW_MANAGEMENT_CATEGORY_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_CATEGORY_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// FASTER_CREW has tiers 1 to 3 and is declared before FASTER_SORTING, since "C"
            /// precedes "S" after the shared "FASTER_" prefix.
            /// </summary>
            public static string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_CREW_TIER_3_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// FASTER_SORTING also runs through tiers 1 to 3. Its keys differ from FASTER_CREW only
            /// in the word after "FASTER_", so copying a getter between the families needs that
            /// word changed in both the name and the literal.
            /// </summary>
            public static string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_FASTER_SORTING_TIER_3_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// INCREASED_CREW is the only family in this class that reaches a fourth tier. It
            /// contributes eight keys, tiers 1 to 4 with a DESCRIPTION and NAME each.
            /// </summary>
            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_3_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Tier 4 follows the same key pattern,
            /// "SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_DESCRIPTION". The property name
            /// keeps the full word here.
            /// </summary>
            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_CREW_MANAGEMENT_INCREASED_CREW_TIER_4_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// DECKHANDS_KNOW_HOW begins with two untiered skills, AUTO_CRAB_CHECKING and
            /// BAIT_CLOSE_AT_HAND. Each is a single DESCRIPTION and NAME pair, like LONGER_SEASON.
            /// </summary>
            public static string SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_AUTO_CRAB_CHECKING_NAME", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BAIT_CLOSE_AT_HAND_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The property name ends in _DESCRIPTIO, but the key ends in _DESCRIPTION. Only the
            /// literal reaches the lookup, so the shortened name has no effect on which text is
            /// returned.
            /// </summary>
            public static string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_DESCRIPTIO
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The NAME property for tier 1 keeps the full term name, unlike the description
            /// property just above it.
            /// </summary>
            public static string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_1_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// The tier 2 description property is also cut to _DESCRIPTIO, while its key
            /// "SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_DESCRIPTION" is
            /// complete.
            /// </summary>
            public static string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_DESCRIPTIO
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_BETTER_MINIMAP_RANGE_TIER_2_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// Here the category name comes after three skill families. "AUTO", "BAIT" and "BETTER"
            /// all sort before "CATEGORY", while "FARTHER" sorts after it.
            /// </summary>
            public static string SKILLS_DECKHANDS_KNOW_HOW_CATEGORY_NAME
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_CATEGORY_NAME", true, 0, true, false, null, null);
                }
            }

            /// <summary>
            /// FARTHER_HOOK_THROWING is untiered and closes the SKILLS class, with a DESCRIPTION
            /// key followed by its NAME key.
            /// </summary>
            public static string SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_DESCRIPTION
            {
                get
                {
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_DESCRIPTION", true, 0, true, false, null, null);
                }
            }

            public static string SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_NAME
            {
                get
                {
                    // This is the last lookup in the document. Like every other getter, it passes
                    // its key with true, 0, true, false, null, null and returns the result
                    // unchanged.
                    return LocalizationManager.GetTranslation("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FARTHER_HOOK_THROWING_NAME", true, 0, true, false, null, null);
                }
            }
        }
    }
}
