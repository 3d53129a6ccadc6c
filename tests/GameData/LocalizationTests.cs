using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using I2.Loc;
using Stubs.Localization;
using UnityEngine;
using Xunit;

namespace Tests.GameData
{
    public class LocalizationTests
    {
        /// <summary>
        /// The terms the data files (term fields, I2Key descriptions, composition rows), the game's string constants and
        /// its ScriptLocalization/ScriptTerms uses name, and the key names the controls tab builds from the default
        /// bindings, each need a row in data/Localization.csv, or a screen shows the raw key.
        /// </summary>
        [Fact]
        public void EveryTermTheDataAndTheCodeNameHasARowInTheLanguageSource()
        {
            string data = Path.GetDirectoryName(LanguageSource.Path), root = Path.GetFullPath(Path.Combine(data, "..", ".."));
            var term = new Regex(@"\\?[""']([A-Z][A-Z0-9_]*/[A-Z0-9_]*[A-Z0-9])\\?[""']");
            var named = Directory.EnumerateFiles(data, "*.json", SearchOption.AllDirectories).Append(Path.Combine(root, "host", "Composition.cs"))
                .SelectMany(file => term.Matches(File.ReadAllText(file)).Select(m => m.Groups[1].Value)).ToList();

            var code = Directory.EnumerateDirectories(root, "00*").Where(part => !part.EndsWith("002_I2Loc"))
                .SelectMany(part => Directory.EnumerateFiles(Path.Combine(part, "src"), "*.cs", SearchOption.AllDirectories))
                .SelectMany(File.ReadAllLines).Where(line => !line.TrimStart().StartsWith("//")).ToList();
            // A constant that the code extends with "+" is a key prefix, not a term.
            var prefixes = code.Select(line => Regex.Match(line, @"const string (\w+) = ""([^""]+)""")).Where(m => m.Success)
                .Where(m => code.Any(line => Regex.IsMatch(line, $@"\b{m.Groups[1].Value}\s*\+"))).Select(m => m.Groups[2].Value).ToList();
            named.AddRange(code.SelectMany(line => term.Matches(line).Select(m => m.Groups[1].Value)).Except(prefixes));
            named.AddRange(code.SelectMany(line => Regex.Matches(line, @"Script(?:Localization|Terms)\.(\w+)\.(\w+)").Select(m => m.Groups[1].Value + "/" + m.Groups[2].Value)));

            var elementName = typeof(Rewired.ReInput).Assembly.GetType("Rewired.InputSystem").GetMethod("ElementName", BindingFlags.NonPublic | BindingFlags.Static);
            string input = File.ReadAllText(Path.Combine(data, "Input", "InputDefinitions.json"));
            var elements = Regex.Matches(input, @"""(?:Negative)?Key"": ""(\w+)""").Select(m => elementName.Invoke(null, new object[] { Rewired.ControllerType.Keyboard, 0, Enum.Parse<KeyCode>(m.Groups[1].Value) }))
                .Concat(Regex.Matches(input, @"""Mouse"": (\d+)").Select(m => elementName.Invoke(null, new object[] { Rewired.ControllerType.Mouse, int.Parse(m.Groups[1].Value), KeyCode.None })));
            named.AddRange(elements.Select(element => "KEYBOARD/" + ((string)element).ToUpper().Replace(' ', '_')));

            var rows = LocalizationManager.GetTermsList();
            var missing = named.Distinct().Where(t => !rows.Contains(t)).OrderBy(t => t).ToList();
            Assert.True(missing.Count == 0, "No row for: " + string.Join(", ", missing));
        }
    }
}
