// The start's input definitions: Rewired's actions, categories and default keys, read from the game's data.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Rewired;
using Sellaro.DeadliestCatch.Systems.Input;
using Stubs.Input;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// data/Input/InputDefinitions.json: each category and action of InputConstants by its constant's name, with the
    /// action's category, default keyboard key (NegativeKey for an axis' negative pole) or mouse element, and the
    /// descriptive names as the game parses them (JSON with an I2Key).
    /// </summary>
    internal static class InputDefinitions
    {
        /// <summary>
        /// Root of InputDefinitions.json: its categories and its actions. System.Text.Json fills
        /// these settable properties by matching the JSON property names exactly, because Define
        /// turns on no case-insensitive matching.
        /// </summary>
        private sealed class Data
        {
            public List<CategoryData> Categories { get; set; }
            public List<ActionData> Actions { get; set; }
        }

        private sealed class CategoryData
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public bool ConflictsWithAll { get; set; }
            /// <summary>
            /// Starts as an empty list, so a category that gives no ConflictsWith passes an empty
            /// array to SetConflictCategories in Define.
            /// </summary>
            public List<string> ConflictsWith { get; set; } = new List<string>();
        }

        private sealed class ActionData
        {
            public string Name { get; set; }
            public string Category { get; set; }
            /// <summary>
            /// Through the JsonStringEnumConverter in Define, the JSON may write this as the enum
            /// member's name. Button when the action omits it.
            /// </summary>
            public InputActionType Type { get; set; } = InputActionType.Button;
            public string Key { get; set; }
            public string NegativeKey { get; set; }
            /// <summary>
            /// Nullable, so an action with no mouse element can be told apart from element 0.
            /// Define binds the mouse only when this has a value.
            /// </summary>
            public int? Mouse { get; set; }
            public string Description { get; set; }
            public string Positive { get; set; }
            public string Negative { get; set; }
            /// <summary>
            /// True when the JSON omits it. It is passed unchanged to DefineAction.
            /// </summary>
            public bool UserAssignable { get; set; } = true;
        }

        public static void Define()
        {
            var options = new JsonSerializerOptions { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };
            var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(Program.DataFolder, "Input", "InputDefinitions.json")), options);
            // HostInput is reset before anything is defined. Main resets it again on shutdown, so
            // each run works from this file alone.
            HostInput.Reset();
            foreach (var category in data.Categories)
            {
                HostInput.DefineCategory(Id(typeof(InputConstants.Category), category.Name), category.Name, category.Description);
            }
            // A second pass, made only after every category is defined. Each conflict list can
            // then name any category in the file, whether it comes earlier or later.
            foreach (var category in data.Categories)
            {
                HostInput.SetConflictCategories(Id(typeof(InputConstants.Category), category.Name), category.ConflictsWithAll,
                    category.ConflictsWith.Select(c => Id(typeof(InputConstants.Category), c)).ToArray());
            }
            foreach (var action in data.Actions)
            {
                // The action's number is the value of the InputConstants.Action field with the
                // same name. An unknown name throws InvalidDataException and stops Define.
                int id = Id(typeof(InputConstants.Action), action.Name);
                HostInput.DefineAction(id, action.Name, Id(typeof(InputConstants.Category), action.Category), action.Type, action.Description,
                    action.Positive, action.Negative, action.UserAssignable);
                if (action.Key != null)
                {
                    // Enum.Parse is case-sensitive here and throws on a name that KeyCode lacks,
                    // so a misspelt key ends Define partway through the actions.
                    HostInput.BindKey(id, System.Enum.Parse<KeyCode>(action.Key));
                }
                if (action.NegativeKey != null)
                {
                    // For an axis, this second key drives the negative pole. Key, bound just
                    // above, drives the positive one.
                    HostInput.BindKey(id, System.Enum.Parse<KeyCode>(action.NegativeKey), Pole.Negative);
                }
                if (action.Mouse != null)
                {
                    HostInput.BindMouse(id, action.Mouse.Value);
                }
            }
        }

        /// <summary>
        /// Looks up a public field of the given nested constants type by exact name and reads it
        /// statically. For example, a category "X" yields the integer stored in
        /// InputConstants.Category.X. A missing field throws, and the message names the missing
        /// constant.
        /// </summary>
        private static int Id(System.Type constants, string name) =>
            (int)(constants.GetField(name)?.GetValue(null) ?? throw new InvalidDataException("InputConstants has no " + name));
    }
}
