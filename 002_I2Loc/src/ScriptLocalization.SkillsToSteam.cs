/*
 * Exposes localized text as static read-only properties grouped into nested classes. Each getter
 * passes one fixed "Category/Term" key to LocalizationManager.GetTranslation and returns the
 * result directly. Nothing is cached, so every read performs a fresh lookup against whatever state
 * LocalizationManager holds at that moment. A caller that keeps the returned string keeps the old
 * text after that state changes. ScriptLocalization and SKILLS are partial, so other declarations
 * may add members to them. SPLASHES and STEAM are not partial, so their whole member lists are the
 * ones written here.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
{
	public static partial class SKILLS
	{
		/// <summary>
		/// This is the first member of the SKILLS group, whose keys all start with "SKILLS/". Most
		/// property names equal the term after the slash, so a term can usually be found by its
		/// property name; the penetrating-oil descriptions below are the first exceptions. The
		/// arguments after the key are the same literals in every getter here. Changing them in one
		/// getter and not the others would let that string be looked up differently from its
		/// neighbours.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_DESCRIPTION
		{
			// The property is get-only, with no setter and no backing field, so its value comes
			// only from the call below, made again on each read.
			get
			{
				// The category prefix in the key matches the enclosing class name. Whatever
				// GetTranslation returns, including its result for a term it cannot find, is
				// handed back to the caller unchanged.
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// This pairs with the description above through a shared stem; the two keys differ only in
		/// the _NAME and _DESCRIPTION suffixes. Most skill and upgrade entries in this class follow
		/// the same pairing.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_NAME
		{
			get
			{
				// The key literal, not the property name, decides which term is fetched. A typo
				// here compiles cleanly and only shows up at lookup time.
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_FASTER_HOOK_PULLING_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// The property name is cut off at _DESCRI while the key below ends in _DESCRIPTION.
		/// Searching the localization data for this property name therefore finds no exact term;
		/// the literal below is what is looked up.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_DESCRI
		{
			get
			{
				// This key is complete even though the property name is not, so renaming the
				// property leaves the lookup untouched.
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Tiered entries follow a fixed scheme, with TIER_1, TIER_2 and TIER_3 each having a name
		/// and a description, six properties in all for penetrating oil. Here the name properties
		/// keep the full term and only the description properties are shortened.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_1_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// This is shortened the same way as tier 1: the property ends in _DESCRI and the key ends
		/// in _DESCRIPTION.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_DESCRI
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_2_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// The third tier has the same truncation, so match the three description properties to
		/// their terms by tier number.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_DESCRI
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_IMPROVED_PENETRATING_OIL_TIER_3_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// The cut is shorter here. The property stops at _DE while the key reads _DESCRIPTION, and
		/// for the fast-travel fuel tiers both the name and the description properties differ from
		/// their terms.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_DE
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// The property ends in _NA while the key ends in _NAME. Pair it with the _DE property
		/// above by tier number, not by the suffix.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_NA
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_1_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// For tier 2, the _DE property name maps to the _DESCRIPTION term.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_DE
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// For tier 2, the _NA property name maps to the _NAME term.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_NA
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_2_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// For tier 3, the _DE property name maps to the _DESCRIPTION term.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_DE
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// For tier 3, the _NA property name maps to the _NAME term; this ends the fast-travel fuel
		/// set of six.
		/// </summary>
		public static string SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_NA
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/SKILLS_DECKHANDS_KNOW_HOW_LOWER_FUEL_USAGE_FAST_TRAVEL_TIER_3_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// This is a standalone term with no name/description partner. It uses the singular SKILL_
		/// prefix while still sitting in the SKILLS category.
		/// </summary>
		public static string SKILL_UNLOCKED_TEXT
		{
			get
			{
				// The text is returned as stored. Nothing here fills in a skill name, so any
				// substitution would happen in the caller or inside GetTranslation.
				return LocalizationManager.GetTranslation ("SKILLS/SKILL_UNLOCKED_TEXT", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// From here on the SKILLS class also holds UPGRADES_ terms. Their category prefix stays
		/// "SKILLS/", so they are looked up under SKILLS and not under a separate upgrades
		/// category.
		/// </summary>
		public static string UPGRADES_BAITS_QUALITY_NOTIFICATIONS_DESCRIPTION
		{
			get
			{
				// As with every getter here, only the key literal differs from the neighbouring
				// properties.
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_BAITS_QUALITY_NOTIFICATIONS_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_BAITS_QUALITY_NOTIFICATIONS_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_BAITS_QUALITY_NOTIFICATIONS_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Untiered upgrades have one name/description pair each, and property and term match
		/// exactly.
		/// </summary>
		public static string UPGRADES_EFFICIENT_BAIT_GRINDING_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_EFFICIENT_BAIT_GRINDING_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_EFFICIENT_BAIT_GRINDING_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_EFFICIENT_BAIT_GRINDING_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_EXTRA_BUOY_BASKET_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_EXTRA_BUOY_BASKET_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_EXTRA_BUOY_BASKET_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_EXTRA_BUOY_BASKET_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_EXTRA_FRIDGE_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_EXTRA_FRIDGE_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_EXTRA_FRIDGE_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_EXTRA_FRIDGE_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_FRESH_BAITS_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_FRESH_BAITS_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_FRESH_BAITS_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_FRESH_BAITS_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_DESCRIPTION
		{
			get
			{
				// The key carries the full term, so this property name can be searched for
				// directly in the localization data.
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_HYDRAULIC_SYSTEM_NOTIFICATIONS_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_BAITS_IN_FRIDGE_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_BAITS_IN_FRIDGE_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_BAITS_IN_FRIDGE_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_BAITS_IN_FRIDGE_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_BUOYS_IN_BASKET_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_BUOYS_IN_BASKET_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_BUOYS_IN_BASKET_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_BUOYS_IN_BASKET_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// SECOND_LEVEL is part of the term itself, not a TIER_n suffix, so it does not fit the
		/// tier scheme used for the vessel and deckhand entries.
		/// </summary>
		public static string UPGRADES_MORE_POTS_SECOND_LEVEL_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_POTS_SECOND_LEVEL_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_POTS_SECOND_LEVEL_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_POTS_SECOND_LEVEL_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_POTS_SLOTS_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_POTS_SLOTS_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_MORE_POTS_SLOTS_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_MORE_POTS_SLOTS_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_SMART_COILER_DESCRIPTION
		{
			get
			{
				// This is one more untiered pair. The name property that follows uses the same
				// stem with _NAME.
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_SMART_COILER_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_SMART_COILER_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_SMART_COILER_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BETTER_GEARBOX_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BETTER_GEARBOX_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BETTER_GEARBOX_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BETTER_GEARBOX_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Vessel upgrades keep the full _DESCRIPTION suffix in their property names even with
		/// TIER_n, so property and term are identical for all six cargo-hold entries.
		/// </summary>
		public static string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_1_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_2_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_CARGO_HOLD_TIER_3_NAME", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// The fuel-tank tiers are laid out like the cargo hold: three tiers, each with a
		/// description followed by a name, and untruncated property names.
		/// </summary>
		public static string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_1_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_2_NAME", true, 0, true, false, null, null);
			}
		}
		public static string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_DESCRIPTION
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_DESCRIPTION", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// This is the last SKILLS member in this declaration. Because the class is partial,
		/// further members may come from other declarations.
		/// </summary>
		public static string UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_NAME
		{
			get
			{
				return LocalizationManager.GetTranslation ("SKILLS/UPGRADES_VESSEL_BIGGER_FUEL_TANK_TIER_3_NAME", true, 0, true, false, null, null);
			}
		}
	}

	/// <summary>
	/// This class holds a single term under the "SPLASHES/" category. Since the class is not
	/// partial, DISCOVERY is its only member.
	/// </summary>
	public static class SPLASHES
	{
		public static string DISCOVERY
		{
			get
			{
				// The same argument list as every other getter, with only the category and term
				// changed.
				return LocalizationManager.GetTranslation ("SPLASHES/DISCOVERY", true, 0, true, false, null, null);
			}
		}
	}

	/// <summary>
	/// This class groups terms under "STEAM/" and is not partial, so this is its complete member
	/// list. It has 62 properties: a foil badge, badge levels 1 to 5, card descriptions and card
	/// names 1 to 5, and 23 achievement descriptions and 23 achievement names.
	/// </summary>
	public static class STEAM
	{
		/// <summary>
		/// The foil badge has no level number, unlike the five level properties below.
		/// </summary>
		public static string STEAM_BADGE_FOIL
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_BADGE_FOIL", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Levels 1 to 5 are separate properties, not one indexed lookup. A caller turning a
		/// numeric level into text must choose the property itself; level 0 or 6 has no property
		/// here.
		/// </summary>
		public static string STEAM_BADGE_LEVEL_1
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_BADGE_LEVEL_1", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_BADGE_LEVEL_2
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_BADGE_LEVEL_2", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_BADGE_LEVEL_3
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_BADGE_LEVEL_3", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_BADGE_LEVEL_4
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_BADGE_LEVEL_4", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_BADGE_LEVEL_5
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_BADGE_LEVEL_5", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Card descriptions are numbered 1 to 5 and line up by number with STEAM_CARD_NAME_1 to
		/// STEAM_CARD_NAME_5 further down.
		/// </summary>
		public static string STEAM_CARD_DESCRIPTION_1
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_DESCRIPTION_1", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_DESCRIPTION_2
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_DESCRIPTION_2", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_DESCRIPTION_3
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_DESCRIPTION_3", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_DESCRIPTION_4
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_DESCRIPTION_4", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_DESCRIPTION_5
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_DESCRIPTION_5", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Card names reuse the numbers 1 to 5 from the descriptions above, so number n pairs
		/// STEAM_CARD_NAME_n with STEAM_CARD_DESCRIPTION_n.
		/// </summary>
		public static string STEAM_CARD_NAME_1
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_NAME_1", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_NAME_2
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_NAME_2", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_NAME_3
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_NAME_3", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_NAME_4
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_NAME_4", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_CARD_NAME_5
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_CARD_NAME_5", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// Achievement terms run from 11_0 to 11_22, giving 23 descriptions and 23 names. Members
		/// are ordered as strings sort, not as numbers: after 11_1 come 11_10 to 11_19, then 11_2,
		/// 11_20, 11_21 and 11_22, then 11_3 to 11_9. A missing number is easier to find by
		/// counting than by reading the order.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_0
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_0", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_1
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_1", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// "11_10" follows "11_1" because it starts the same and is longer. It comes before "11_2"
		/// because '1' sorts below '2' at the position after the underscore.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_10
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_10", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_11
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_11", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_12
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_12", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_13
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_13", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_14
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_14", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_15
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_15", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_16
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_16", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_17
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_17", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_18
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_18", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_19
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_19", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// For the same string-order reason, 11_2 appears only after all ten entries from 11_10 to
		/// 11_19.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_2
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_2", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_20
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_20", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_21
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_21", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_22
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_22", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// After 11_22 the sequence goes back to 11_3, and 11_3 to 11_9 complete the 23
		/// descriptions.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_3
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_3", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_4
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_4", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_5
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_5", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_6
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_6", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_7
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_7", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_8
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_8", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_DESC_11_9
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_DESC_11_9", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// The names use exactly the same suffix set and order as the descriptions. For any n,
		/// swapping DESC for NAME in the property name gives its counterpart.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_0
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_0", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_1
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_1", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// As with the descriptions, 11_10 to 11_19 come before 11_2 in this string-sorted run.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_10
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_10", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_11
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_11", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_12
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_12", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_13
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_13", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_14
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_14", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_15
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_15", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_16
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_16", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_17
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_17", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_18
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_18", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_19
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_19", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// 11_2 comes after 11_19, which matches where its description counterpart sits.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_2
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_2", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_20
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_20", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_21
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_21", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_22
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_22", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_3
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_3", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_4
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_4", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_5
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_5", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_6
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_6", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_7
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_7", true, 0, true, false, null, null);
			}
		}
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_8
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_8", true, 0, true, false, null, null);
			}
		}
		/// <summary>
		/// This is the last of the 23 name properties and the last member of STEAM.
		/// </summary>
		public static string STEAM_NEW_ACHIEVEMENT_NAME_11_9
		{
			get
			{
				return LocalizationManager.GetTranslation ("STEAM/STEAM_NEW_ACHIEVEMENT_NAME_11_9", true, 0, true, false, null, null);
			}
		}
	}
}
}
