// The start: does the engine's part (builds the project and the scenes the game loads, runs the loop, reads typed input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.UserInterface;
using Stubs.Engine;
using Stubs.Input;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Text commands read by Main become input, widget edits or method calls. After most commands,
    /// Step runs one fixed frame and prints which windows, panels and held item changed. Start must
    /// run before any command, because it loads the input definitions and the first scene that the
    /// commands act on.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Thirty frames per simulated second. "wait 1" runs 30 frames.
        /// </summary>
        private const float _FrameTime = 1f / 30f;

        /// <summary>
        /// The visibility last printed for each screen. Show compares against it so that it prints
        /// only changes.
        /// </summary>
        private static readonly Dictionary<IUIScreen, bool> _Screens = new Dictionary<IUIScreen, bool>();

        /// <summary>
        /// Type of the item last reported in the hand. Null means the hand was reported empty.
        /// </summary>
        private static string _Held;

        /// <summary>
        /// 001_SellaroDeadliestCatch/data, above the program's folder.
        /// </summary>
        internal static string DataFolder
        {
            get
            {
                var directory = new DirectoryInfo(AppContext.BaseDirectory);
                // Climbs one parent at a time from the program's folder until a folder holds
                // 001_SellaroDeadliestCatch/data. The search is repeated on every read of the
                // property.
                while (!Directory.Exists(Path.Combine(directory.FullName, "001_SellaroDeadliestCatch", "data")))
                {
                    directory = directory.Parent;
                }
                return Path.Combine(directory.FullName, "001_SellaroDeadliestCatch", "data");
            }
        }

        /// <summary>
        /// Reads commands from standard input until quit, the end of input, or the game quits.
        /// </summary>
        public static void Main()
        {
            Start();
            string line;
            // QuitRequested is tested before the next line is read. If a command makes the game
            // quit, the loop ends without waiting for more input.
            while (!PlayerLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
            {
                // Blank lines and lines starting with # are skipped, and no frame runs for them.
                // Execute returns false only for quit, which ends the loop.
                if (!string.IsNullOrWhiteSpace(line) && !line.TrimStart().StartsWith("#") && !Execute(line.Trim()))
                {
                    break;
                }
            }
            if (PlayerLoop.QuitRequested)
            {
                Console.Out.WriteLine("[host] the game quit");
            }
            // After the loop, the shared static hooks go back to their defaults: no ray cast hook,
            // mouse at the origin, normal time scale, input reset, no scene population and an
            // empty build list. A later run in the same process then starts from scratch.
            PlayerLoop.Shutdown();
            PhysicsQueries.Raycast = null;
            InputState.MousePosition = Vector3.zero;
            Time.timeScale = 1f;
            HostInput.Reset();
            Scenes.Populate = null;
            Scenes.BuildList = new string[0];
            Console.Out.Flush();
        }

        private static void Start()
        {
            // Screen and hand tracking start empty. The first Step therefore reports whatever is
            // visible or held at that point.
            _Screens.Clear();
            _Held = null;
            // A new player process: the save system registers its MessagePack resolvers again (the same ones).
            typeof(MessagePack.Resolvers.CompositeResolver).GetField("isFreezed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            AppSettings.StreamingAssetsPath = Path.Combine(DataFolder, "StreamingAssets");
            // Input definitions are loaded before the first scene is created.
            InputDefinitions.Define();
            Scenes.BuildList = Composition.BuildList;
            // Each loaded scene is announced. Only scenes listed in Composition.Scenes get their
            // objects composed.
            Scenes.Populate = scene =>
            {
                Console.Out.WriteLine("[scene] " + scene.name + " loaded");
                if (Composition.Scenes.TryGetValue(scene.name, out var objects))
                {
                    Composition.Compose(objects);
                }
            };
            // ComposeProject is handed to DeferAwake before the first scene exists.
            PlayerLoop.DeferAwake(Composition.ComposeProject);
            // The first build list entry becomes the loaded scene. One frame then runs, so the
            // opening windows and hand are printed before any command.
            Scenes.CreateLoaded(Composition.BuildList[0]);
            Step();
        }

        /// <summary>
        /// One command; false to stop.
        /// </summary>
        private static bool Execute(string line)
        {
            Console.Out.WriteLine("> " + line);
            // A null separator array splits on any whitespace. RemoveEmptyEntries makes "press
            // Jump" two words.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : null;
            // rest is the line from the third word to the end, with its inner spacing kept. For
            // example, "set Name Big  Boat" gives rest "Big  Boat". The search starts after the
            // argument.
            string rest = words.Length > 2 ? line.Substring(line.IndexOf(words[2], line.IndexOf(argument, StringComparison.Ordinal) + argument.Length, StringComparison.Ordinal)) : null;
            float number = 0f;
            // The number comes from the third word when there are three or more words, and from
            // the second otherwise. "wait 2.5" gives 2.5 and "axis Move -1" gives -1. The
            // invariant culture means a dot is the decimal mark.
            bool hasNumber = words.Length > 2 ? float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                : words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            switch (words[0])
            {
                // Each case checks its word count in a when clause. A command with the wrong count
                // falls to default, which prints "unknown command" and runs no frame.
                case "quit" when words.Length == 1:
                    return false;
                case "wait" when words.Length == 2 && hasNumber:
                    // The number of frames is the seconds divided by the frame time, rounded.
                    // "wait 0.5" gives 15 frames and "wait 0.01" gives 0. The loop stops early if
                    // the game quits, and no extra Step follows.
                    for (int frame = 0; frame < Mathf.RoundToInt(number / _FrameTime) && !PlayerLoop.QuitRequested; frame++)
                    {
                        Step();
                    }
                    return true;
                case "press" when words.Length == 2:
                    // Report prints "unknown action" when HostInput returns false. The break then
                    // falls through to the single Step after the switch.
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
                case "drag" when words.Length == 3 || words.Contains("onto"):
                    // Two forms: "drag A B", or names with spaces joined by " onto ". For example,
                    // "drag Net Bag onto Deck Crate" gives "Net Bag" and "Deck Crate".
                    string[] objects = words.Length == 3 ? new[] { argument, words[2] } : line.Substring(line.IndexOf(argument, StringComparison.Ordinal)).Split(" onto ", 2);
                    Report(Pointer.Drag(objects[0].Trim(), objects[1].Trim()), "object", objects[0].Trim() + " or " + objects[1].Trim());
                    break;
                case "key" when words.Length == 2:
                    Key(argument);
                    break;
                case "set" when words.Length >= 3:
                    // The edit is queued for the next Update. The Step after the switch then runs
                    // that frame.
                    DuringFrame(() => Set(argument, rest));
                    break;
                case "text" when words.Length == 2:
                    Text(argument);
                    // Returns before Step, so printing texts never advances the game.
                    return true;
                // This form applies only when the argument names an active MonoBehaviour by type
                // or object name. For example, "click Shop Buy 2" calls Buy with "2". Otherwise
                // the next case treats the rest of the line as a label, as in "click Start Game".
                case "click" when words.Length >= 3 && Object.FindObjectsOfType<MonoBehaviour>().Any(c => c.GetType().Name == argument || c.name == argument):
                    DuringFrame(() => Click(argument, words[2], words.Skip(3).ToArray()));
                    break;
                case "click" when words.Length >= 2:
                    string label = line.Substring(line.IndexOf(argument, StringComparison.Ordinal));
                    // A Button or Toggle matched by name or text comes first. When none matches,
                    // the event-system click from Pointer is tried.
                    DuringFrame(() => Report(ClickButton(label) || Pointer.Click(label), "button", label));
                    break;
                case "point" when words.Length == 4 || words.Length == 5:
                    DuringFrame(() => Point(argument, words.Skip(2).ToArray()));
                    break;
                case "use" when words.Length == 2 || words.Length == 3:
                    // The action defaults to Click. The command returns without the trailing Step,
                    // because Use runs its own frames.
                    Use(argument, words.Length == 3 ? words[2] : nameof(InputConstants.Action.Click));
                    return true;
                case "mouse" when words.Length == 3 && hasNumber:
                    InputState.MousePosition = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), number, 0f);
                    break;
                case "look" when words.Length <= 2:
                    // "look" with no name sets the hook to null, because LookAt returns null for
                    // it, and reports nothing.
                    PhysicsQueries.Raycast = LookAt(argument);
                    Report(argument == null || PhysicsQueries.Raycast != null, "object to look at", argument);
                    break;
                default:
                    Console.Out.WriteLine("unknown command: " + line);
                    return true;
            }
            Step();
            return true;
        }

        /// <summary>
        /// Runs the action in the next frame's Update, as the event system delivers clicks and edits.
        /// </summary>
        private static void DuringFrame(Action action)
        {
            // once removes itself before it runs the action, so the action runs in exactly one
            // Update even if it throws. once is first set to null so that the lambda can refer to
            // its own variable.
            Action once = null;
            once = () =>
            {
                PlayerLoop.Update -= once;
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            };
            PlayerLoop.Update += once;
        }

        private static void Report(bool known, string kind, string name)
        {
            if (!known)
            {
                Console.Out.WriteLine("unknown " + kind + ": " + name);
            }
        }

        /// <summary>
        /// Calls a public method of a live component (named by its type, or by its object where several match), as a
        /// button or UnityEvent wired to it would.
        /// </summary>
        private static void Click(string componentName, string methodName, string[] arguments)
        {
            // Matches by type name or object name, and keeps only active, enabled components.
            var components = Object.FindObjectsOfType<MonoBehaviour>().Where(c => (c.GetType().Name == componentName || c.name == componentName) && c.isActiveAndEnabled).ToList();
            // Over the matching components in order, takes the first public instance method with
            // this name and argument count. Overloads are told apart only by how many parameters
            // they take.
            var method = components.Select(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == arguments.Length)).FirstOrDefault(m => m != null);
            // The receiver is the first matching component that is an instance of the method's
            // declaring type. This matters when an object-name match mixes component types.
            var component = components.FirstOrDefault(c => method != null && method.DeclaringType.IsInstanceOfType(c));
            if (component == null)
            {
                Console.Out.WriteLine(components.Count == 0 ? "unknown component: " + componentName : "unknown method: " + componentName + "." + methodName);
                return;
            }
            try
            {
                var parameters = method.GetParameters();
                // Each word is converted for its parameter. Enums are parsed by name, ignoring
                // case; anything else goes through Convert.ChangeType with the invariant culture.
                // For example, "2" becomes an int 2 and "0.5" becomes a float 0.5. A failed
                // conversion is logged below.
                method.Invoke(component, arguments.Select((a, i) => parameters[i].ParameterType.IsEnum
                    ? Enum.Parse(parameters[i].ParameterType, a, true)
                    : Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
            }
            catch (Exception exception)
            {
                // Invoke wraps the method's own exception in TargetInvocationException, so the
                // inner one is logged instead.
                Debug.LogException(exception is TargetInvocationException ? exception.InnerException : exception);
            }
        }

        /// <summary>
        /// Clicks a live button or toggle by its object name, else the one that shows the text (e.g. a row of a list).
        /// </summary>
        private static bool ClickButton(string name)
        {
            var selectables = Object.FindObjectsOfType<Selectable>().Where(s => s is Button || s is Toggle).ToList();
            // A match on the object name wins over a match on the shown text. The text comparison
            // trims the text and ignores case.
            var target = selectables.FirstOrDefault(s => s.name == name)
                ?? selectables.FirstOrDefault(s => Texts(s.gameObject).Any(t => string.Equals(t?.Trim(), name, StringComparison.OrdinalIgnoreCase)));
            // Returns false when nothing matched.
            return target is Button button ? button.Click() : target is Toggle toggle && toggle.Click();
        }

        /// <summary>
        /// Presses and releases a keyboard key (a KeyCode name), as the engine's input reads it.
        /// </summary>
        private static void Key(string name)
        {
            // The key name is case-insensitive, so "space" becomes KeyCode.Space.
            if (!Enum.TryParse(name, true, out KeyCode key))
            {
                Console.Out.WriteLine("unknown key: " + name);
                return;
            }
            // The key is down for exactly one frame. The Step after the switch in Execute then
            // runs a frame with it up.
            InputState.SetKey(key, true);
            Step();
            InputState.SetKey(key, false);
        }

        /// <summary>
        /// Sets a live widget's value by its object name as a user would, so its events are raised: a slider's number,
        /// a toggle's true/false, a dropdown's option (by its text or index), an input field's text.
        /// </summary>
        private static void Set(string objectName, string value)
        {
            // The first interactable Selectable on a live object with this name, or on its clone.
            var widget = Live(objectName).SelectMany(o => o.GetComponents<Selectable>()).FirstOrDefault(s => s.IsInteractable());
            int Option(IEnumerable<string> options)
            {
                // The option's text is matched case-insensitively; failing that, the value is read
                // as an index. With options Low and High, "high" gives 1 and "0" gives 0. Any
                // other word throws the FormatException caught below.
                int index = options.ToList().FindIndex(o => string.Equals(o, value, StringComparison.OrdinalIgnoreCase));
                return index >= 0 ? index : int.Parse(value, CultureInfo.InvariantCulture);
            }
            try
            {
                // Each case sets the widget through its value property rather than silently, so
                // the widget's change events fire as they would for a user.
                switch (widget)
                {
                    case Slider slider:
                        slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case Toggle toggle:
                        toggle.isOn = bool.Parse(value);
                        break;
                    case Dropdown dropdown:
                        dropdown.value = Option(dropdown.options.Select(o => o.text));
                        break;
                    case TMP_Dropdown dropdown:
                        dropdown.value = Option(dropdown.options.Select(o => o.text));
                        break;
                    case TMP_InputField field:
                        field.text = value;
                        break;
                    default:
                        // Reached when no interactable widget was found, or when its type is none
                        // of those above.
                        Console.Out.WriteLine("no widget to set: " + objectName);
                        break;
                }
            }
            catch (FormatException)
            {
                Console.Out.WriteLine("not a value for " + objectName + ": " + value);
            }
        }

        /// <summary>
        /// Prints what the active text widgets under the named object show: texts, dropdown captions, toggle marks.
        /// </summary>
        private static void Text(string objectName)
        {
            var objects = Live(objectName).ToList();
            if (objects.Count == 0)
            {
                // After the message the loop still runs, over no objects.
                Console.Out.WriteLine("unknown object: " + objectName);
            }
            foreach (string text in objects.SelectMany(Texts).Where(t => !string.IsNullOrWhiteSpace(t)))
            {
                Console.Out.WriteLine("  " + text.Trim());
            }
        }

        /// <summary>
        /// Looks at the root and its active descendants, and keeps only enabled behaviours. A
        /// dropdown caption is read only when the selected index is in range. Other components
        /// yield null, which the callers skip.
        /// </summary>
        private static IEnumerable<string> Texts(GameObject root) =>
            root.GetComponentsInChildren<Component>().Where(c => c is Behaviour b && b.isActiveAndEnabled).Select(c => c switch
            {
                TMP_Text text => text.text,
                TMP_InputField field => field.text,
                Dropdown dropdown => dropdown.options.Count > dropdown.value ? dropdown.options[dropdown.value].text : null,
                TMP_Dropdown dropdown => dropdown.options.Count > dropdown.value ? dropdown.options[dropdown.value].text : null,
                Toggle toggle => toggle.name + (toggle.isOn ? " [x]" : " [ ]"),
                _ => null,
            });

        /// <summary>
        /// Unity names an instantiated object after its prefab with a "(Clone)" suffix, so both
        /// forms match. Only objects active in the hierarchy are returned.
        /// </summary>
        private static IEnumerable<GameObject> Live(string name) =>
            Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => (o.name == name || o.name == name + "(Clone)") && o.activeInHierarchy);

        /// <summary>
        /// Clicks the pointer (Left by default) at the screen position on the live object's pointer click handlers.
        /// </summary>
        private static void Point(string objectName, string[] arguments)
        {
            var target = GameObject.Find(objectName);
            // Only handlers on the found object itself are used. Nothing is looked up on its
            // parents.
            var handlers = target != null ? target.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>() : new UnityEngine.EventSystems.IPointerClickHandler[0];
            // The report does not stop the method: the event data is still built, and any handlers
            // found are called.
            Report(handlers.Length > 0, "pointer target", objectName);
            var eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current)
            {
                position = new Vector2(float.Parse(arguments[0], CultureInfo.InvariantCulture), float.Parse(arguments[1], CultureInfo.InvariantCulture)),
                button = arguments.Length > 2 ? Enum.Parse<UnityEngine.EventSystems.PointerEventData.InputButton>(arguments[2], true) : default,
            };
            foreach (var handler in handlers)
            {
                handler.OnPointerClick(eventData);
            }
        }

        /// <summary>
        /// Looks at the object (every ray cast hits its collider) and presses the action (Click with the mouse button).
        /// </summary>
        private static void Use(string objectName, string actionName)
        {
            var target = GameObject.Find(objectName);
            var collider = target != null ? target.GetComponentInChildren<Collider>() : null;
            if (collider == null || HostInput.FindAction(actionName) == null)
            {
                // The message names the first check that failed: the object, then its collider,
                // then the action.
                Console.Out.WriteLine(target == null ? "unknown object: " + objectName : collider == null ? "nothing to look at on " + objectName : "unknown action: " + actionName);
                return;
            }
            // Three frames run in order. In the first, the target is looked at. In the second, the
            // action is pressed, and Mouse0 is down only when the action is Click. In the third,
            // Mouse0 is released. The previous ray cast hook is then restored.
            var previous = PhysicsQueries.Raycast;
            PhysicsQueries.Raycast = LookAt(objectName);
            Step();
            HostInput.Press(actionName);
            // The Click action is the left mouse button: it goes down and up with the pointer on the object.
            InputState.SetKey(KeyCode.Mouse0, actionName == nameof(InputConstants.Action.Click));
            Step();
            InputState.SetKey(KeyCode.Mouse0, false);
            Step();
            PhysicsQueries.Raycast = previous;
        }

        /// <summary>
        /// Ray casts that hit the named object's collider (null: none, or no name).
        /// </summary>
        private static Func<Ray, float, int, RaycastHit[]> LookAt(string objectName)
        {
            // Returns null for no name, an unknown object, or an object without a collider.
            var collider = objectName != null ? GameObject.Find(objectName)?.GetComponentInChildren<Collider>() : null;
            if (collider == null)
            {
                return null;
            }
            // Of several objects of one name, the one nearest to the eye.
            var colliders = objectName.Contains('/') ? new[] { collider } : Live(objectName).Select(o => o.GetComponentInChildren<Collider>()).Where(c => c != null).ToArray();
            // The hook ignores distance and mask. It keeps colliders that still exist at call time
            // and returns one hit, on the collider whose position is nearest the ray's origin. The
            // hit is built from that position, the reversed ray direction and 1.
            return (ray, distance, mask) => colliders.Where(c => c != null).OrderBy(c => Vector3.Distance(ray.origin, c.transform.position)).Take(1)
                .Select(c => new RaycastHit(c, c.transform.position, -ray.direction, 1f)).ToArray();
        }

        /// <summary>
        /// One frame, then the windows and panels that opened or closed.
        /// </summary>
        private static void Step()
        {
            PlayerLoop.Step(_FrameTime);
            // Hidden, then shown, as soon as it is not or is visible: its transitions end a frame later.
            foreach (var screen in Object.FindObjectsOfType<MonoBehaviour>(true).OfType<IUIScreen>().Where(s => s.ScreenId != null).OrderBy(s => s.IsVisible))
            {
                Show(screen, screen.IsVisible);
            }
            // What the player holds, as the player would see it in the hand.
            var hand = Object.FindObjectsOfType<Zenject.SceneContext>().Select(c => c.Container.TryResolve<PlayerInteractionHand>()).FirstOrDefault(h => h != null);
            string held = hand?.CurrentItem?.Type.ToString();
            if (held != _Held)
            {
                Console.Out.WriteLine("[hand] " + (held ?? "empty"));
                _Held = held;
            }
        }

        private static void Show(IUIScreen screen, bool visible)
        {
            // A screen seen for the first time is printed only if it is visible. After that, it is
            // printed only when its visibility differs from what was last printed.
            if (_Screens.TryGetValue(screen, out bool was) ? was == visible : !visible)
            {
                return;
            }
            _Screens[screen] = visible;
            // IWindow screens print as opened or closed. All other screens print as panels, shown
            // or hidden.
            Console.Out.WriteLine(screen is IWindow
                ? "[window] " + screen.ScreenId + (visible ? " opened" : " closed")
                : "[panel] " + screen.ScreenId + (visible ? " shown" : " hidden"));
        }
    }
}
