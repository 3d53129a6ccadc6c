// The start: does the engine's part (builds the project and the scenes the game loads, runs the loop, reads typed input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.UserInterface;
using Stubs.Engine;
using Stubs.Input;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Program
    {
        private const float _FrameTime = 1f / 30f;

        private static readonly Dictionary<IUIScreen, bool> _Screens = new Dictionary<IUIScreen, bool>();

        /// <summary>
        /// Reads commands from standard input until quit, the end of input, or the game quits.
        /// </summary>
        public static void Main()
        {
            Start();
            string line;
            while (!PlayerLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
            {
                if (!string.IsNullOrWhiteSpace(line) && !line.TrimStart().StartsWith("#") && !Execute(line.Trim()))
                {
                    break;
                }
            }
            if (PlayerLoop.QuitRequested)
            {
                Console.Out.WriteLine("[host] the game quit");
            }
            PlayerLoop.Shutdown();
            Scenes.Populate = null;
            Scenes.BuildList = new string[0];
            Console.Out.Flush();
        }

        private static void Start()
        {
            _Screens.Clear();
            foreach (var category in typeof(InputConstants.Category).GetFields())
            {
                HostInput.DefineCategory((int)category.GetValue(null), category.Name);
            }
            // The constants name no action category, so every action is in Always, which stays enabled.
            foreach (var action in typeof(InputConstants.Action).GetFields())
            {
                HostInput.DefineAction((int)action.GetValue(null), action.Name, InputConstants.Category.Always);
            }
            Scenes.BuildList = Composition.BuildList;
            Scenes.Populate = scene =>
            {
                Console.Out.WriteLine("[scene] " + scene.name + " loaded");
                if (Composition.Scenes.TryGetValue(scene.name, out var objects))
                {
                    Composition.Compose(objects);
                }
            };
            PlayerLoop.DeferAwake(Composition.ComposeProject);
            Scenes.CreateLoaded(Composition.BuildList[0]);
            Step();
        }

        /// <summary>
        /// One command; false to stop.
        /// </summary>
        private static bool Execute(string line)
        {
            Console.Out.WriteLine("> " + line);
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : null;
            float number = 0f;
            bool hasNumber = words.Length > 2 ? float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                : words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            switch (words[0])
            {
                case "quit" when words.Length == 1:
                    return false;
                case "wait" when words.Length == 2 && hasNumber:
                    for (int frame = 0; frame < Mathf.RoundToInt(number / _FrameTime) && !PlayerLoop.QuitRequested; frame++)
                    {
                        Step();
                    }
                    return true;
                case "press" when words.Length == 2:
                    Report(HostInput.Press(argument), "action", argument);
                    break;
                case "hold" when words.Length == 2:
                    Report(HostInput.Hold(argument), "action", argument);
                    break;
                case "release" when words.Length == 2:
                    Report(HostInput.Release(argument), "action", argument);
                    break;
                case "axis" when words.Length == 3 && hasNumber:
                    Report(HostInput.SetAxis(argument, number), "action", argument);
                    break;
                case "click" when words.Length == 2:
                    var button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == argument);
                    Report(button != null && button.Click(), "button", argument);
                    break;
                case "click" when words.Length >= 3:
                    Click(argument, words[2], words.Skip(3).ToArray());
                    break;
                case "set" when words.Length >= 3:
                    var field = Object.FindObjectsOfType<TMPro.TMP_InputField>().FirstOrDefault(f => f.name == argument && f.isActiveAndEnabled);
                    Report(field != null, "input field", argument);
                    if (field != null)
                    {
                        field.text = string.Join(" ", words.Skip(2));
                    }
                    break;
                case "use" when words.Length == 2 || words.Length == 3:
                    Use(argument, words.Length == 3 ? words[2] : nameof(InputConstants.Action.Click));
                    return true;
                default:
                    Console.Out.WriteLine("unknown command: " + line);
                    return true;
            }
            Step();
            return true;
        }

        private static void Report(bool known, string kind, string name)
        {
            if (!known)
            {
                Console.Out.WriteLine("unknown " + kind + ": " + name);
            }
        }

        /// <summary>
        /// Calls a public method of a live component, as a button or UnityEvent wired to it would.
        /// </summary>
        private static void Click(string componentName, string methodName, string[] arguments)
        {
            var component = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == componentName && c.isActiveAndEnabled);
            var method = component?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == arguments.Length);
            if (component == null || method == null)
            {
                Console.Out.WriteLine(component == null ? "unknown component: " + componentName : "unknown method: " + componentName + "." + methodName);
                return;
            }
            try
            {
                var parameters = method.GetParameters();
                method.Invoke(component, arguments.Select((a, i) => parameters[i].ParameterType.IsEnum
                    ? Enum.Parse(parameters[i].ParameterType, a, true)
                    : Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
            }
            catch (Exception exception)
            {
                Debug.LogException(exception is TargetInvocationException ? exception.InnerException : exception);
            }
        }

        /// <summary>
        /// Looks at the object (every ray cast hits its collider) and presses the action.
        /// </summary>
        private static void Use(string objectName, string actionName)
        {
            var target = GameObject.Find(objectName);
            var collider = target != null ? target.GetComponentInChildren<Collider>() : null;
            if (collider == null || HostInput.FindAction(actionName) == null)
            {
                Console.Out.WriteLine(target == null ? "unknown object: " + objectName : collider == null ? "nothing to look at on " + objectName : "unknown action: " + actionName);
                return;
            }
            var previous = PhysicsQueries.Raycast;
            PhysicsQueries.Raycast = (ray, distance, mask) => new[] { new RaycastHit(collider, collider.transform.position, -ray.direction, 1f) };
            Step();
            HostInput.Press(actionName);
            Step();
            Step();
            PhysicsQueries.Raycast = previous;
        }

        /// <summary>
        /// One frame, then the windows and panels that opened or closed.
        /// </summary>
        private static void Step()
        {
            PlayerLoop.Step(_FrameTime);
            foreach (var screen in Object.FindObjectsOfType<MonoBehaviour>(true).OfType<IUIScreen>())
            {
                if (screen.ScreenId != null && !_Screens.ContainsKey(screen))
                {
                    _Screens[screen] = false;
                    screen.InTransitionFinished += s => Show(s, true);
                    screen.OutTransitionFinished += s => Show(s, false);
                    Show(screen, screen.IsVisible);
                }
            }
        }

        private static void Show(IUIScreen screen, bool visible)
        {
            if (_Screens.TryGetValue(screen, out bool was) && was == visible)
            {
                return;
            }
            _Screens[screen] = visible;
            Console.Out.WriteLine(screen is IWindow
                ? "[window] " + screen.ScreenId + (visible ? " opened" : " closed")
                : "[panel] " + screen.ScreenId + (visible ? " shown" : " hidden"));
        }
    }
}
