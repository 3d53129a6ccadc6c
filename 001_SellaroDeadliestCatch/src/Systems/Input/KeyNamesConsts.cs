/*
 * Turns a KeyCode or an input identifier string into a short label. A key code other than None is
 * looked up in the key code map, and a non-empty identifier in the identifier map. Anything
 * without an entry falls back to the enum name or to the identifier itself. Both maps are private
 * and only read, and the extension method forwards to the two-argument overload.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    /// <summary>
    /// Used for displaying button prompts over actions in game (UI/Rewired actions)
    /// </summary>
    public static class KeyNamesConsts
    {
        /// <summary>
        /// Left-side modifiers get the plain label and right-side ones an R prefix, so LeftShift
        /// shows Shift and RightShift shows R Shift. Keys missing here, such as the function keys,
        /// fall back to the enum name.
        /// </summary>
        private static readonly Dictionary<KeyCode, string> _KeyCodesMap = new Dictionary<KeyCode, string>
        {
            { KeyCode.Backspace, "Bck Sp" },
            { KeyCode.Delete, "Del" },
            { KeyCode.Tab, "Tab" },
            { KeyCode.Clear, "Clr" },
            { KeyCode.Return, "Enter" },
            { KeyCode.Pause, "Pause" },
            { KeyCode.Escape, "Esc" },
            { KeyCode.Space, "Space" },
            { KeyCode.Keypad0, "Num 0" },
            { KeyCode.Keypad1, "Num 1" },
            { KeyCode.Keypad2, "Num 2" },
            { KeyCode.Keypad3, "Num 3" },
            { KeyCode.Keypad4, "Num 4" },
            { KeyCode.Keypad5, "Num 5" },
            { KeyCode.Keypad6, "Num 6" },
            { KeyCode.Keypad7, "Num 7" },
            { KeyCode.Keypad8, "Num 8" },
            { KeyCode.Keypad9, "Num 9" },
            { KeyCode.KeypadPeriod, "Num ." },
            { KeyCode.KeypadDivide, "Num /" },
            { KeyCode.KeypadMultiply, "Num *" },
            { KeyCode.KeypadMinus, "Num -" },
            { KeyCode.KeypadPlus, "Num +" },
            { KeyCode.KeypadEnter, "Num ⏎" },
            { KeyCode.KeypadEquals, "Num =" },
            { KeyCode.UpArrow, "Up" },
            { KeyCode.DownArrow, "Down" },
            { KeyCode.LeftArrow, "Left" },
            { KeyCode.RightArrow, "Right" },
            { KeyCode.Insert, "Ins" },
            { KeyCode.Home, "Home" },
            { KeyCode.End, "End" },
            { KeyCode.PageUp, "PgUp" },
            { KeyCode.PageDown, "PgDn" },
            { KeyCode.Alpha0, "0" },
            { KeyCode.Alpha1, "1" },
            { KeyCode.Alpha2, "2" },
            { KeyCode.Alpha3, "3" },
            { KeyCode.Alpha4, "4" },
            { KeyCode.Alpha5, "5" },
            { KeyCode.Alpha6, "6" },
            { KeyCode.Alpha7, "7" },
            { KeyCode.Alpha8, "8" },
            { KeyCode.Alpha9, "9" },
            { KeyCode.Exclaim, "!" },
            { KeyCode.Hash, "#" },
            { KeyCode.Dollar, "$" },
            { KeyCode.Percent, "%" },
            { KeyCode.Ampersand, "&" },
            { KeyCode.Quote, "\"" },
            { KeyCode.LeftParen, "(" },
            { KeyCode.RightParen, ")" },
            { KeyCode.Asterisk, "*" },
            { KeyCode.Plus, "+" },
            { KeyCode.Comma, "," },
            { KeyCode.Minus, "-" },
            { KeyCode.Period, "." },
            { KeyCode.Slash, "/" },
            { KeyCode.Colon, ":" },
            { KeyCode.Semicolon, ";" },
            { KeyCode.Less, "<" },
            { KeyCode.Equals, "=" },
            { KeyCode.Greater, ">" },
            { KeyCode.Question, "?" },
            { KeyCode.At, "@" },
            { KeyCode.LeftBracket, "[" },
            { KeyCode.Backslash, "\\" },
            { KeyCode.RightBracket, "]" },
            { KeyCode.Caret, "^" },
            { KeyCode.Underscore, "_" },
            { KeyCode.BackQuote, "`" },
            { KeyCode.LeftCurlyBracket, "{" },
            { KeyCode.Pipe, "|" },
            { KeyCode.RightCurlyBracket, "}" },
            { KeyCode.Tilde, "~" },
            { KeyCode.Numlock, "Num Lk" },
            { KeyCode.CapsLock, "Caps L" },
            { KeyCode.ScrollLock, "Scr Lk" },
            { KeyCode.RightShift, "R Shift" },
            { KeyCode.LeftShift, "Shift" },
            { KeyCode.RightControl, "R Ctrl" },
            { KeyCode.LeftControl, "Ctrl" },
            { KeyCode.RightAlt, "R Alt" },
            { KeyCode.LeftAlt, "Alt" },
            { KeyCode.LeftCommand, "⌘" },
            { KeyCode.LeftWindows, "⊞" },
            { KeyCode.RightCommand, "R ⌘" },
            { KeyCode.RightWindows, "R ⊞" },
            { KeyCode.AltGr, "AltGr" },
            { KeyCode.Help, "Help" },
            { KeyCode.Print, "Prt Sc" },
            { KeyCode.SysReq, "SysRq" },
            { KeyCode.Menu, "Menu" },
            { KeyCode.Mouse0, "LMB" },
            { KeyCode.Mouse1, "RMB" },
            { KeyCode.Mouse2, "MMB" },
        };

        /// <summary>
        /// Keyed by full mouse button names. The lookup is exact and case-sensitive, so other
        /// spellings pass through unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> _IdentifiersMap = new Dictionary<string, string>
        {
            { "Left Mouse Button", "LMB" },
            { "Middle Mouse Button", "MMB" },
            { "Right Mouse Button", "RMB" },
            { "Mouse Button 3", "Scroll" },
        };

        public static string ResolveName(KeyCode keyCode, string identifierName)
        {
            // The key code wins when both are given, and only KeyCode.None falls through to the
            // identifier. When both are absent, the result is the string None.
            if (keyCode != KeyCode.None)
                return ResolveName(keyCode);
            else if (!string.IsNullOrEmpty(identifierName))
                return ResolveName(identifierName);
            else
                return KeyCode.None.ToString();
        }

        public static string ResolveName(KeyCode keyCode)
        {
            if (_KeyCodesMap.TryGetValue(keyCode, out string resolvedName))
                return resolvedName;

            // Unmapped codes use the enum name, so KeyCode.F5 yields F5.
            return keyCode.ToString();
        }

        /// <summary>
        /// A null argument throws, because Dictionary lookups reject null keys. The two-argument
        /// overload screens out null and empty strings before calling this.
        /// </summary>
        public static string ResolveName(string identifierName)
        {
            if (_IdentifiersMap.TryGetValue(identifierName, out string resolvedName))
                return resolvedName;

            // Unknown identifiers are returned unchanged.
            return identifierName;
        }

        /// <summary>
        /// Lets callers write keyCode.GetResolvedName(identifier) with the same precedence as the
        /// two-argument ResolveName.
        /// </summary>
        public static string GetResolvedName(this KeyCode keyCode, string identifierName)
        {
            return ResolveName(keyCode, identifierName);
        }
    }    
}
