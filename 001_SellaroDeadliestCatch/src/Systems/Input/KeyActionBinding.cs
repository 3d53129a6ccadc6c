/*
 * Describes one action for an input legend: its id, bound key codes and element names, display
 * name, and optional priority, hidden flag and hex color. FromDescription reads these extras from
 * a JSON object at the start of an action's description, and GetI2Key extracts only the I2Key
 * field from the same format. Equality compares action ids, while ordering compares priorities.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public struct KeyActionBinding : IEquatable<KeyActionBinding>, IComparable<KeyActionBinding>
    {
        public int ActionId { get; }
        public List<KeyCode> KeyCodes { get; }
        public List<string> IdentifierNames { get; }
        public string ActionName { get; }
        public int Priority { get; }
        public bool Hidden { get; }
        public string HexColor { get; }

        public KeyActionBinding(int actionId,
                                List<KeyCode> keyCodes,
                                List<string> identifierNames,
                                string description,
                                int priority = 0,
                                bool hidden = false,
                                string hexColor = null)
        {
            ActionId = actionId;
            ActionName = description;
            KeyCodes = keyCodes;
            IdentifierNames = identifierNames;
            Priority = priority;
            Hidden = hidden;
            HexColor = hexColor;
        }

        /// <summary>
        /// Fields mirror the JSON keys: p becomes Priority, h sets Hidden when above zero, c
        /// becomes HexColor, and I2Key replaces the display name.
        /// </summary>
        [Serializable]
        private struct Properties
        {
            public int p;
            public int h;
            public string c;
            public string I2Key;
        }

        public static string GetI2Key(string description)
        {
            // Null, empty or non-JSON descriptions return null instead of being parsed.
            if (string.IsNullOrEmpty(description)) return null;
            if (!description.StartsWith("{")) return null;
            var index = description.LastIndexOf('}');
            var properties = JsonUtility.FromJson<Properties>(description.Substring(0, index + 1));
            return properties.I2Key;
        }

        /// <summary>
        /// Expects a non-null description. Only the text up to the last closing brace is parsed as
        /// JSON, and anything after it is dropped. Example: {"p":3,"h":1} yields Priority 3 and
        /// Hidden true, with ActionName falling back to INPUT/NO_DESCRIPTION_PROVIDED when I2Key is
        /// null. A description without a leading brace becomes the ActionName unchanged, with
        /// default extras.
        /// </summary>
        public static KeyActionBinding FromDescription(int actionId,
                                                       List<KeyCode> keyCodes,
                                                       List<string> identifierNames,
                                                       string description)
        {
            if (description.StartsWith("{"))
            {
                var index = description.LastIndexOf('}');
                var properties = JsonUtility.FromJson<Properties>(description.Substring(0, index + 1));
                return new KeyActionBinding(actionId,
                                            keyCodes,
                                            identifierNames,
                                            properties.I2Key ?? "INPUT/NO_DESCRIPTION_PROVIDED",
                                            properties.p,
                                            properties.h > 0,
                                            properties.c);
            }

            return new KeyActionBinding(actionId, keyCodes, identifierNames, description);
        }

        /// <summary>
        /// Two bindings are equal when their action ids match, whatever their keys, names or
        /// priorities.
        /// </summary>
        public bool Equals(KeyActionBinding other) =>
            other.ActionId.Equals(ActionId);

        /// <summary>
        /// Sorting a list of bindings orders them by ascending Priority; equal priorities compare
        /// as 0.
        /// </summary>
        public int CompareTo(KeyActionBinding other) =>
            Priority.CompareTo(other.Priority);

        public override int GetHashCode() => ActionName.GetHashCode();
    }
}
