/*
 * Turns fixed translation keys into static string properties, grouped by nested class, so calling
 * code reads a named property instead of typing a key string. Every getter passes one literal key
 * of the form "GROUP/NAME" to LocalizationManager.GetTranslation with the same six trailing
 * arguments, and returns whatever that call gives back. None of these classes has a field, so
 * nothing is stored between reads. Each access runs a new lookup and reflects what
 * LocalizationManager returns at that moment. Property names and keys match letter for letter
 * except for three keypad entries whose keys hold symbol characters.
 */
using System.Runtime.CompilerServices;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class ITEMS
		{
			/// <summary>
			/// The key is "ITEMS/" plus the property name. Only the string literal reaches
			/// GetTranslation, so renaming this property leaves the text it returns unchanged,
			/// while editing the literal changes which entry is read.
			/// </summary>
			public static string SHOP_POT_REPAIR_KIT_NAME
			{
				// There is no backing field, so two reads can return different strings if
				// GetTranslation's result changes between them. A caller that keeps the returned
				// string holds the text as it was at the time of that read.
				get
				{
					// The trailing arguments true, 0, true, false, null, null are the same in
					// every getter of this file. Changing them here alone would make this one
					// entry behave differently from all its neighbours.
					return LocalizationManager.GetTranslation("ITEMS/SHOP_POT_REPAIR_KIT_NAME", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Shop items come as pairs sharing a stem, such as SHOP_SARDINES_BAIT_BLOCK_ followed
			/// by DESCRIPTION or NAME. Each half is its own key, so a new shop item needs both
			/// properties, with literals that match their names.
			/// </summary>
			public static string SHOP_SARDINES_BAIT_BLOCK_DESCRIPTION
			{
				get
				{
					return LocalizationManager.GetTranslation("ITEMS/SHOP_SARDINES_BAIT_BLOCK_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			public static string SHOP_SARDINES_BAIT_BLOCK_NAME
			{
				get
				{
					// This is the NAME half of the sardines pair, read from
					// "ITEMS/SHOP_SARDINES_BAIT_BLOCK_NAME". It is independent of the description
					// entry above it.
					return LocalizationManager.GetTranslation("ITEMS/SHOP_SARDINES_BAIT_BLOCK_NAME", true, 0, true, false, null, null);
				}
			}

			public static string SHOP_SAURY_BAIT_BLOCK_DESCRIPTION
			{
				get
				{
					// The same pattern applies here: "ITEMS/SHOP_SAURY_BAIT_BLOCK_DESCRIPTION" is
					// the class name, a slash, and the property name spelled exactly.
					return LocalizationManager.GetTranslation("ITEMS/SHOP_SAURY_BAIT_BLOCK_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			public static string SHOP_SAURY_BAIT_BLOCK_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("ITEMS/SHOP_SAURY_BAIT_BLOCK_NAME", true, 0, true, false, null, null);
				}
			}

			public static string WINCH_HOOK_DESCRIPTION
			{
				get
				{
					// Unlike the entries above, this stem has no SHOP_ prefix. The key still
					// mirrors the property name exactly, "ITEMS/WINCH_HOOK_DESCRIPTION", with its
					// NAME partner directly below.
					return LocalizationManager.GetTranslation("ITEMS/WINCH_HOOK_DESCRIPTION", true, 0, true, false, null, null);
				}
			}

			public static string WINCH_HOOK_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("ITEMS/WINCH_HOOK_NAME", true, 0, true, false, null, null);
				}
			}
		}

		/// <summary>
		/// This class is not declared partial, so all of its members sit in this declaration. Its
		/// entries cover letters, navigation keys, modifier keys and mouse buttons, all under the
		/// "KEYBOARD/" prefix.
		/// </summary>
		public static class KEYBOARD
		{
			public static string A
			{
				get
				{
					// A single-letter property maps to a single-letter key, so A reads
					// "KEYBOARD/A". Each letter from A through Z has one such property in this
					// class, following the same form.
					return LocalizationManager.GetTranslation("KEYBOARD/A", true, 0, true, false, null, null);
				}
			}

			public static string B
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/B", true, 0, true, false, null, null);
				}
			}

			public static string BACKSPACE
			{
				get
				{
					// BACKSPACE and BACK_QUOTE differ only after "BACK". The underscore in
					// BACK_QUOTE is part of the literal, so the stored term must carry it too for
					// the lookup to match.
					return LocalizationManager.GetTranslation("KEYBOARD/BACKSPACE", true, 0, true, false, null, null);
				}
			}

			public static string BACK_QUOTE
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/BACK_QUOTE", true, 0, true, false, null, null);
				}
			}

			public static string C
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/C", true, 0, true, false, null, null);
				}
			}

			public static string CAPS_LOCK
			{
				get
				{
					// CAPS_LOCK is written with an underscore, while NUMLOCK further down is not.
					// When adding a similar entry, copy the exact spelling the translation data
					// uses rather than following either pattern.
					return LocalizationManager.GetTranslation("KEYBOARD/CAPS_LOCK", true, 0, true, false, null, null);
				}
			}

			public static string CLEAR
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/CLEAR", true, 0, true, false, null, null);
				}
			}

			public static string D
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/D", true, 0, true, false, null, null);
				}
			}

			public static string DELETE
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/DELETE", true, 0, true, false, null, null);
				}
			}

			public static string DOWN_ARROW
			{
				get
				{
					// The arrow keys follow DIRECTION_ARROW naming. DOWN_ARROW, LEFT_ARROW,
					// RIGHT_ARROW and UP_ARROW each read their own key.
					return LocalizationManager.GetTranslation("KEYBOARD/DOWN_ARROW", true, 0, true, false, null, null);
				}
			}

			public static string E
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/E", true, 0, true, false, null, null);
				}
			}

			public static string END
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/END", true, 0, true, false, null, null);
				}
			}

			public static string F
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/F", true, 0, true, false, null, null);
				}
			}

			public static string G
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/G", true, 0, true, false, null, null);
				}
			}

			public static string H
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/H", true, 0, true, false, null, null);
				}
			}

			public static string HOME
			{
				get
				{
					// HOME and END are separate entries, as are PAGE_UP and PAGE_DOWN below. No
					// getter derives one label from another.
					return LocalizationManager.GetTranslation("KEYBOARD/HOME", true, 0, true, false, null, null);
				}
			}

			public static string I
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/I", true, 0, true, false, null, null);
				}
			}

			public static string INSERT
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/INSERT", true, 0, true, false, null, null);
				}
			}

			public static string J
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/J", true, 0, true, false, null, null);
				}
			}

			public static string K
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/K", true, 0, true, false, null, null);
				}
			}

			public static string KEYPAD___1
			{
				get
				{
					// The key "KEYBOARD/KEYPAD_*" contains an asterisk, which a C# identifier
					// cannot hold, so the property carries a numeric suffix instead. Here the key
					// cannot be rebuilt by adding the property name to the prefix.
					return LocalizationManager.GetTranslation("KEYBOARD/KEYPAD_*", true, 0, true, false, null, null);
				}
			}

			public static string KEYPAD___2
			{
				get
				{
					// Suffix 2 maps to "+", so KEYPAD___2 reads "KEYBOARD/KEYPAD_+". The suffix
					// numbers carry no meaning of their own; callers must check the literal to
					// know which symbol label they get.
					return LocalizationManager.GetTranslation("KEYBOARD/KEYPAD_+", true, 0, true, false, null, null);
				}
			}

			public static string KEYPAD___3
			{
				get
				{
					// KEYPAD___3 reads "KEYBOARD/KEYPAD_-". A further symbol key would need
					// another suffix and a literal written by hand, since the name cannot hold the
					// symbol.
					return LocalizationManager.GetTranslation("KEYBOARD/KEYPAD_-", true, 0, true, false, null, null);
				}
			}

			public static string KEYPAD_BACK_QUOTE
			{
				get
				{
					// Here the key again matches the name, "KEYBOARD/KEYPAD_BACK_QUOTE". It is a
					// separate entry from the plain BACK_QUOTE above, so the two can carry
					// different labels.
					return LocalizationManager.GetTranslation("KEYBOARD/KEYPAD_BACK_QUOTE", true, 0, true, false, null, null);
				}
			}

			public static string KEYPAD_ENTER
			{
				get
				{
					// KEYPAD_ENTER and RETURN, further down, are different keys. Code that shows a
					// label for either key has to pick the matching property.
					return LocalizationManager.GetTranslation("KEYBOARD/KEYPAD_ENTER", true, 0, true, false, null, null);
				}
			}

			public static string L
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/L", true, 0, true, false, null, null);
				}
			}

			public static string LEFT_ALT
			{
				get
				{
					// Modifier keys come in left and right pairs, each with its own key: LEFT_ALT
					// and RIGHT_ALT, LEFT_CONTROL and RIGHT_CONTROL, LEFT_SHIFT and RIGHT_SHIFT.
					return LocalizationManager.GetTranslation("KEYBOARD/LEFT_ALT", true, 0, true, false, null, null);
				}
			}

			public static string LEFT_ARROW
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/LEFT_ARROW", true, 0, true, false, null, null);
				}
			}

			public static string LEFT_CONTROL
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/LEFT_CONTROL", true, 0, true, false, null, null);
				}
			}

			public static string LEFT_MOUSE_BUTTON
			{
				get
				{
					// Mouse buttons share the "KEYBOARD/" prefix. This class holds
					// LEFT_MOUSE_BUTTON, RIGHT_MOUSE_BUTTON, and numbered buttons 3 through 5.
					return LocalizationManager.GetTranslation("KEYBOARD/LEFT_MOUSE_BUTTON", true, 0, true, false, null, null);
				}
			}

			public static string LEFT_SHIFT
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/LEFT_SHIFT", true, 0, true, false, null, null);
				}
			}

			public static string M
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/M", true, 0, true, false, null, null);
				}
			}

			public static string MOUSE_BUTTON_3
			{
				get
				{
					// The digit is part of the key text, "KEYBOARD/MOUSE_BUTTON_3". The numbered
					// buttons run 3, 4, 5, alongside the left and right buttons, which have names
					// instead of numbers.
					return LocalizationManager.GetTranslation("KEYBOARD/MOUSE_BUTTON_3", true, 0, true, false, null, null);
				}
			}

			public static string MOUSE_BUTTON_4
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/MOUSE_BUTTON_4", true, 0, true, false, null, null);
				}
			}

			public static string MOUSE_BUTTON_5
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/MOUSE_BUTTON_5", true, 0, true, false, null, null);
				}
			}

			public static string N
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/N", true, 0, true, false, null, null);
				}
			}

			public static string NUMLOCK
			{
				get
				{
					// This key is spelled NUMLOCK with no underscore. The lookup uses this exact
					// text.
					return LocalizationManager.GetTranslation("KEYBOARD/NUMLOCK", true, 0, true, false, null, null);
				}
			}

			public static string O
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/O", true, 0, true, false, null, null);
				}
			}

			public static string P
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/P", true, 0, true, false, null, null);
				}
			}

			public static string PAGE_DOWN
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/PAGE_DOWN", true, 0, true, false, null, null);
				}
			}

			public static string PAGE_UP
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/PAGE_UP", true, 0, true, false, null, null);
				}
			}

			public static string PAUSE
			{
				get
				{
					// PAUSE reads "KEYBOARD/PAUSE". Like every getter here, it does no checks of
					// its own and returns GetTranslation's result unchanged.
					return LocalizationManager.GetTranslation("KEYBOARD/PAUSE", true, 0, true, false, null, null);
				}
			}

			public static string Q
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/Q", true, 0, true, false, null, null);
				}
			}

			public static string R
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/R", true, 0, true, false, null, null);
				}
			}

			public static string RETURN
			{
				get
				{
					// RETURN is distinct from KEYPAD_ENTER, so the main key and the keypad key can
					// get separate labels.
					return LocalizationManager.GetTranslation("KEYBOARD/RETURN", true, 0, true, false, null, null);
				}
			}

			public static string RIGHT_ALT
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/RIGHT_ALT", true, 0, true, false, null, null);
				}
			}

			public static string RIGHT_ARROW
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/RIGHT_ARROW", true, 0, true, false, null, null);
				}
			}

			public static string RIGHT_CONTROL
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/RIGHT_CONTROL", true, 0, true, false, null, null);
				}
			}

			public static string RIGHT_MOUSE_BUTTON
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/RIGHT_MOUSE_BUTTON", true, 0, true, false, null, null);
				}
			}

			public static string RIGHT_SHIFT
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/RIGHT_SHIFT", true, 0, true, false, null, null);
				}
			}

			public static string S
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/S", true, 0, true, false, null, null);
				}
			}

			public static string SPACE
			{
				get
				{
					// SPACE and TAB, just below, follow the plain rule: prefix, slash, property
					// name.
					return LocalizationManager.GetTranslation("KEYBOARD/SPACE", true, 0, true, false, null, null);
				}
			}

			public static string T
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/T", true, 0, true, false, null, null);
				}
			}

			public static string TAB
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/TAB", true, 0, true, false, null, null);
				}
			}

			public static string U
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/U", true, 0, true, false, null, null);
				}
			}

			public static string UP_ARROW
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/UP_ARROW", true, 0, true, false, null, null);
				}
			}

			public static string V
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/V", true, 0, true, false, null, null);
				}
			}

			public static string W
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/W", true, 0, true, false, null, null);
				}
			}

			public static string X
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/X", true, 0, true, false, null, null);
				}
			}

			public static string Y
			{
				get
				{
					return LocalizationManager.GetTranslation("KEYBOARD/Y", true, 0, true, false, null, null);
				}
			}

			public static string Z
			{
				get
				{
					// Z closes the letter run. The key, "KEYBOARD/Z", is built the same way as for
					// A.
					return LocalizationManager.GetTranslation("KEYBOARD/Z", true, 0, true, false, null, null);
				}
			}
		}

		/// <summary>
		/// Both the key prefix and each property name begin with this class's name, so every key
		/// repeats that word: the class name, a slash, then the full property name.
		/// </summary>
		public static class KICKSTARTER
		{
			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_01_TEXT
			{
				get
				{
					// Message numbers are zero-padded to two digits, 01 through 09. The padding is
					// part of the key, so a literal written with _1_ would not match _01_.
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_01_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_02_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_02_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_03_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_03_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_04_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_04_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_05_TEXT
			{
				get
				{
					// Entry 05 in the same series uses the same layout: prefix, property name, and
					// the _TEXT suffix.
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_05_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_06_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_06_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_07_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_07_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_08_TEXT
			{
				get
				{
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_08_TEXT", true, 0, true, false, null, null);
				}
			}

			public static string KICKSTARTER_MESSAGE_IN_A_BOTTLE_09_TEXT
			{
				get
				{
					// Entry 09 is the last in this class. A tenth entry would take the form
					// ..._10_TEXT, keeping the two-digit width.
					return LocalizationManager.GetTranslation("KICKSTARTER/KICKSTARTER_MESSAGE_IN_A_BOTTLE_09_TEXT", true, 0, true, false, null, null);
				}
			}
		}

		/// <summary>
		/// Keys here are "NOTIFICATIONS/" plus the property name. Several of them end in
		/// _BEFORE_CRANE_PICK_UP or _WHEN_CRANE_PICK_UP; each is a separate lookup, so the caller
		/// decides which message fits the situation.
		/// </summary>
		public static class NOTIFICATIONS
		{
			public static string ACTION_UNAVAILABLE_IN_TUTORIAL
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/ACTION_UNAVAILABLE_IN_TUTORIAL", true, 0, true, false, null, null);
				}
			}

			public static string ATTACH_ROPE
			{
				get
				{
					// ATTACH_ROPE reads "NOTIFICATIONS/ATTACH_ROPE". The getter takes no
					// parameters, so any varying detail has to come from the translated text
					// itself or from the caller.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/ATTACH_ROPE", true, 0, true, false, null, null);
				}
			}

			public static string CANT_DROP_ITEM_HERE
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CANT_DROP_ITEM_HERE", true, 0, true, false, null, null);
				}
			}

			public static string CANT_LOWER_LAUNCHER
			{
				get
				{
					// CANT_LOWER_LAUNCHER and CANT_RISE_LAUNCHER below are separate keys. Their
					// spelling must match the stored terms exactly.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CANT_LOWER_LAUNCHER", true, 0, true, false, null, null);
				}
			}

			public static string CANT_PICK_UP_CRABS_WITHOUT_CONTAINER
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CANT_PICK_UP_CRABS_WITHOUT_CONTAINER", true, 0, true, false, null, null);
				}
			}

			public static string CANT_PUT_THERE
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CANT_PUT_THERE", true, 0, true, false, null, null);
				}
			}

			public static string CANT_RISE_LAUNCHER
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CANT_RISE_LAUNCHER", true, 0, true, false, null, null);
				}
			}

			public static string CLICKED_MAP
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CLICKED_MAP", true, 0, true, false, null, null);
				}
			}

			public static string CLOSE_POT_BEFORE_CRANE_PICK_UP
			{
				get
				{
					// This is the first of the crane pick-up preconditions. Each condition has its
					// own key, so the caller can name the specific state that blocks the pick-up.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CLOSE_POT_BEFORE_CRANE_PICK_UP", true, 0, true, false, null, null);
				}
			}

			public static string CLOSE_TABLE_BEFORE_LOWER_LAUNCHER
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/CLOSE_TABLE_BEFORE_LOWER_LAUNCHER", true, 0, true, false, null, null);
				}
			}

			public static string GRAPPLING_HOOK_DAMAGED
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/GRAPPLING_HOOK_DAMAGED", true, 0, true, false, null, null);
				}
			}

			public static string ITEM_OUT_OF_VESSEL
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/ITEM_OUT_OF_VESSEL", true, 0, true, false, null, null);
				}
			}

			public static string LAUNCHER_IS_BLOCKED
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/LAUNCHER_IS_BLOCKED", true, 0, true, false, null, null);
				}
			}

			public static string LIFT_LAUNCHER
			{
				get
				{
					// LIFT_LAUNCHER and LIFT_LAUNCHER_MOVE_TABLE share a prefix but are whole,
					// separate literals. Each reads only its own entry.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/LIFT_LAUNCHER", true, 0, true, false, null, null);
				}
			}

			public static string LIFT_LAUNCHER_MOVE_TABLE
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/LIFT_LAUNCHER_MOVE_TABLE", true, 0, true, false, null, null);
				}
			}

			public static string LOWER_LAUNCHER
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/LOWER_LAUNCHER", true, 0, true, false, null, null);
				}
			}

			public static string MOVE_CRANE_AWAY_FROM_LAUNCHER
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/MOVE_CRANE_AWAY_FROM_LAUNCHER", true, 0, true, false, null, null);
				}
			}

			public static string MOVE_TABLE_BACKWARD
			{
				get
				{
					// MOVE_TABLE_BACKWARD and MOVE_TABLE_FORWARD form a pair. The caller has to
					// choose the one that matches the direction.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/MOVE_TABLE_BACKWARD", true, 0, true, false, null, null);
				}
			}

			public static string MOVE_TABLE_FORWARD
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/MOVE_TABLE_FORWARD", true, 0, true, false, null, null);
				}
			}

			public static string NOT_ENOUGH_BAIT_AVAILABLE
			{
				get
				{
					// The wording of this key differs from the item keys:
					// NOT_ENOUGH_BAIT_AVAILABLE lives under the "NOTIFICATIONS/" prefix, not
					// "ITEMS/".
					return LocalizationManager.GetTranslation("NOTIFICATIONS/NOT_ENOUGH_BAIT_AVAILABLE", true, 0, true, false, null, null);
				}
			}

			public static string NO_HOOK_IN_SLOT
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/NO_HOOK_IN_SLOT", true, 0, true, false, null, null);
				}
			}

			public static string OPEN_POT
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/OPEN_POT", true, 0, true, false, null, null);
				}
			}

			public static string POT_ON_COILER_WHEN_CRANE_PICK_UP
			{
				get
				{
					// POT_ON_COILER_WHEN_CRANE_PICK_UP and POT_ON_WINCH_WHEN_CRANE_PICK_UP below
					// differ only in the middle word. Each reads its own entry.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/POT_ON_COILER_WHEN_CRANE_PICK_UP", true, 0, true, false, null, null);
				}
			}

			public static string POT_ON_WINCH_WHEN_CRANE_PICK_UP
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/POT_ON_WINCH_WHEN_CRANE_PICK_UP", true, 0, true, false, null, null);
				}
			}

			public static string PUT_CRAB_POT_FIRST
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/PUT_CRAB_POT_FIRST", true, 0, true, false, null, null);
				}
			}

			public static string REMOVE_BAIT_FROM_POT_BEFORE_CRANE_PICK_UP
			{
				get
				{
					// There are three REMOVE_*_FROM_POT_BEFORE_CRANE_PICK_UP keys, for bait, buoy
					// and crabs. Each has its own entry, so all three can show different text.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/REMOVE_BAIT_FROM_POT_BEFORE_CRANE_PICK_UP", true, 0, true, false, null, null);
				}
			}

			public static string REMOVE_BUOY_FROM_POT_BEFORE_CRANE_PICK_UP
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/REMOVE_BUOY_FROM_POT_BEFORE_CRANE_PICK_UP", true, 0, true, false, null, null);
				}
			}

			public static string REMOVE_CRABS_FROM_POT_BEFORE_CRANE_PICK_UP
			{
				get
				{
					return LocalizationManager.GetTranslation("NOTIFICATIONS/REMOVE_CRABS_FROM_POT_BEFORE_CRANE_PICK_UP", true, 0, true, false, null, null);
				}
			}

			public static string SORTING_TABLE_IS_OVERLOADED
			{
				get
				{
					// SORTING_TABLE_IS_OVERLOADED reads
					// "NOTIFICATIONS/SORTING_TABLE_IS_OVERLOADED", following the plain
					// prefix-plus-name rule.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/SORTING_TABLE_IS_OVERLOADED", true, 0, true, false, null, null);
				}
			}

			public static string TABLE_IS_BEING_OPENED
			{
				get
				{
					// TABLE_IS_BEING_OPENED is the last notification entry. It follows the same
					// form as every other key in this class.
					return LocalizationManager.GetTranslation("NOTIFICATIONS/TABLE_IS_BEING_OPENED", true, 0, true, false, null, null);
				}
			}
		}

		/// <summary>
		/// This class holds eighteen participants, numbered 01 through 18, each with a CAPTAIN_NAME
		/// and a VESSEL_NAME key, for 36 properties in all. Because the names come through
		/// GetTranslation, they are looked up like any other text.
		/// </summary>
		public static class PARTICIPANTS
		{
			public static string PARTICIPANT_01_CAPTAIN_NAME
			{
				get
				{
					// Keys combine a two-digit index with a field:
					// "PARTICIPANTS/PARTICIPANT_01_CAPTAIN_NAME" here, and ..._01_VESSEL_NAME
					// next. The pair shares the index 01.
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_01_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_01_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_01_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_02_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_02_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_02_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_02_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_03_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_03_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_03_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_03_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_04_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_04_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_04_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_04_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_05_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_05_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_05_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_05_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_06_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_06_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_06_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_06_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_07_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_07_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_07_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_07_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_08_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_08_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_08_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_08_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_09_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_09_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_09_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_09_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_10_CAPTAIN_NAME
			{
				get
				{
					// From 10 onward the index already has two digits, so no padding appears. The
					// key is "PARTICIPANTS/PARTICIPANT_10_CAPTAIN_NAME".
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_10_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_10_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_10_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_11_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_11_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_11_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_11_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_12_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_12_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_12_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_12_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_13_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_13_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_13_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_13_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_14_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_14_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_14_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_14_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_15_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_15_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_15_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_15_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_16_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_16_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_16_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_16_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_17_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_17_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_17_VESSEL_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_17_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_18_CAPTAIN_NAME
			{
				get
				{
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_18_CAPTAIN_NAME", true, 0, true, false, null, null);
				}
			}

			public static string PARTICIPANT_18_VESSEL_NAME
			{
				get
				{
					// Participant 18's vessel name is the last entry in this class. Its key keeps
					// the same layout as entry 01.
					return LocalizationManager.GetTranslation("PARTICIPANTS/PARTICIPANT_18_VESSEL_NAME", true, 0, true, false, null, null);
				}
			}
		}

		public static partial class SETTINGS
		{
			public static string SETTINGS_BINDING_BUTTON
			{
				get
				{
					// Settings keys are "SETTINGS/" plus the property name. This class is partial,
					// so its members can be spread over more than one declaration of the same
					// class.
					return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_BINDING_BUTTON", true, 0, true, false, null, null);
				}
			}

			public static string SETTINGS_CONFLICT_POPUP_DESC
			{
				get
				{
					// SETTINGS_CONFLICT_POPUP_DESC and SETTINGS_CONFLICT_POPUP_TITLE are separate
					// entries. A popup that shows both has to read both properties.
					return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_CONFLICT_POPUP_DESC", true, 0, true, false, null, null);
				}
			}

			public static string SETTINGS_CONFLICT_POPUP_TITLE
			{
				get
				{
					return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_CONFLICT_POPUP_TITLE", true, 0, true, false, null, null);
				}
			}

			public static string SETTINGS_DISPLAYMODE_BORDERLESS_FULLSCREEN
			{
				get
				{
					// Display-mode labels are separate keys per mode. This one reads
					// "SETTINGS/SETTINGS_DISPLAYMODE_BORDERLESS_FULLSCREEN", distinct from the
					// plain FULLSCREEN entry below.
					return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_DISPLAYMODE_BORDERLESS_FULLSCREEN", true, 0, true, false, null, null);
				}
			}

			public static string SETTINGS_DISPLAYMODE_FULLSCREEN
			{
				get
				{
					// This last getter follows the file's rule unchanged: a literal key, the same
					// six trailing arguments, and GetTranslation's result returned without
					// alteration.
					return LocalizationManager.GetTranslation("SETTINGS/SETTINGS_DISPLAYMODE_FULLSCREEN", true, 0, true, false, null, null);
				}
			}
		}
	}
}
