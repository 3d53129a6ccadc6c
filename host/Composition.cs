// The start's scenes: which game objects the project and each scene hold, filled from the data files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Each scene is a list of objects: (object name, component type, field values). Field values and the data files
    /// under 001_SellaroDeadliestCatch/data/ use Unity's JSON form for values; where a field holds an object, a string
    /// names it (an object of the scene, or an asset: the data file of that name, else a blank one), an inline JSON
    /// object makes a new asset, and "$type" names the asset's type. A UnityEvent field takes "Object.Method" strings.
    /// </summary>
    internal static class Composition
    {
        public static readonly string[] BuildList =
        {
            "Assets/Scenes/00-Start.unity", "Assets/Scenes/01-Menu.unity", "Assets/Scenes/02-Gameplay.unity",
            "Assets/Scenes/03-CrabVessel.unity", "Assets/Scenes/04-DutchHarbor.unity", "Assets/Scenes/05-SplashScreens.unity",
        };

        public static readonly (string Name, string Type, string Fields)[] Project =
        {
            ("SceneLoaderInstaller", "SceneLoaderInstaller", null),
            ("SaveSystemInstaller", "SaveSystemInstaller", null),
            ("InitialValuesInstaller", "InitialValuesInstaller", null),
            ("SettingsInstaller", "SettingsInstaller", "{'_GameSettings': 'GameSettings', '_MainAudioMixer': 'MainAudioMixer'}"),
            ("GameInputInstaller", "GameInputInstaller", "{'_GameInputEventHandler': 'GameInputEventHandler'}"),
            ("ControlMapperInstaller", "ControlMapperInstaller", null),
            ("GameStateInstaller", "GameStateInstaller", "{'_GameStateManager': 'GameStateManager'}"),
            ("GameTimeScaleInstaller", "GameTimeScaleInstaller", null),
            ("SteamworksInstaller", "SteamworksInstaller", null),
            ("BugReporterInstaller", "BugReporterInstaller", null),
            ("UserInterface", "UserInterfaceControllerProject", "{'_UISettings': 'ProjectUI'}"),
        };

        public static readonly Dictionary<string, (string Name, string Type, string Fields)[]> Scenes =
            new Dictionary<string, (string, string, string)[]>
        {
            ["00-Start"] = new[]
            {
                ("SceneContext", "SceneContext", (string)null),
            },
            ["05-SplashScreens"] = new[]
            {
                ("SceneContext", "SceneContext", (string)null),
                ("EventSystem", "EventSystem", null),
                ("UserInterface", "UserInterfaceControllerSplashScreen", "{'_UISettings': 'SplashScreenUI'}"),
            },
            ["01-Menu"] = new[]
            {
                ("SceneContext", "SceneContext", (string)null),
                ("SceneStateInstaller", "SceneStateInstaller", "{'_SceneStates': 'SceneStates'}"),
                ("SceneStates", "SceneStateSettings", "{'_GameStates': ['MainMenuState']}"),
                ("EnterMainMenuState", "GameStateComponent", "{'GameState': 'MainMenuState'}"),
                ("SceneEvents", "SceneLoaderEventsHandler", "{'_OnSceneLoaded': ['EnterMainMenuState.ChangeState']}"),
                ("EventSystem", "EventSystem", null),
                ("HideUI", "HideUIComponent", null),
                ("UserInterface", "UserInterfaceControllerMainMenu", "{'_UISettings': 'MainMenuUI', '_HideUiComponent': 'HideUI'}"),
                ("MainMenuPresenter", "MainMenuWindowPresenter", "{'_UserInterfaceController': 'UserInterface'}"),
            },
        };

        private static readonly Dictionary<string, Object> _Assets = new Dictionary<string, Object>();
        private static Dictionary<string, GameObject> _Scope = new Dictionary<string, GameObject>();
        private static string _DataFolder;

        /// <summary>
        /// The project context, with the project's objects under it; assets are made anew.
        /// </summary>
        public static void ComposeProject()
        {
            _Assets.Clear();
            var project = new GameObject("ProjectContext");
            project.AddComponent<ProjectContext>();
            Compose(Project, project.transform);
        }

        /// <summary>
        /// Makes the objects (under parent, if given), fills them, and runs the context among them with the installers
        /// among them in table order.
        /// </summary>
        public static void Compose((string Name, string Type, string Fields)[] objects, Transform parent = null)
        {
            var components = new List<Component>();
            _Scope = new Dictionary<string, GameObject>();
            foreach (var entry in objects)
            {
                var gameObject = new GameObject(entry.Name);
                if (parent != null)
                {
                    gameObject.transform.SetParent(parent, false);
                }
                _Scope[entry.Name] = gameObject;
                components.Add(gameObject.AddComponent(FindType(entry.Type)));
            }
            for (int i = 0; i < objects.Length; i++)
            {
                string file = DataFile(objects[i].Type);
                if (file != null)
                {
                    Apply(components[i], File.ReadAllText(file));
                }
                if (objects[i].Fields != null)
                {
                    Apply(components[i], objects[i].Fields.Replace('\'', '"'));
                }
                AddPlaceholders(components[i]);
            }
            var context = (parent != null ? parent.GetComponent<Context>() : null) ?? components.OfType<Context>().FirstOrDefault();
            if (context != null)
            {
                context.Installers.AddRange(components.OfType<MonoInstaller>());
                (context as ProjectContext)?.Run();
                (context as SceneContext)?.Run();
            }
        }

        /// <summary>
        /// A type of the game, else of the stand-ins, by name.
        /// </summary>
        private static Type FindType(string name) =>
            new[] { typeof(Sellaro.DeadliestCatch.Systems.SceneLoading.SceneLoader).Assembly, typeof(GameObject).Assembly }
                .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name)
            ?? throw new ArgumentException("no type " + name);

        #region Data

        /// <summary>
        /// Unity's JSON into the serialized fields, then the object references it names.
        /// </summary>
        private static void Apply(object target, string json)
        {
            JsonUtility.FromJsonOverwrite(json, target);
            using var document = JsonDocument.Parse(json);
            Resolve(document.RootElement, target);
        }

        private static void Resolve(JsonElement json, object target)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                if (!json.TryGetProperty(field.Name, out JsonElement value))
                {
                    continue;
                }
                Type type = field.FieldType;
                Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
                if (IsReference(type))
                {
                    field.SetValue(target, Reference(value, type));
                }
                else if (element != null && IsReference(element) && value.ValueKind == JsonValueKind.Array)
                {
                    var items = value.EnumerateArray().Select(item => Reference(item, element)).ToList();
                    IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
                    }
                    field.SetValue(target, list);
                }
                else if (typeof(UnityEvent).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.Array)
                {
                    var unityEvent = (UnityEvent)(field.GetValue(target) ?? Activator.CreateInstance(type));
                    foreach (JsonElement call in value.EnumerateArray())
                    {
                        string[] parts = call.GetString().Split('.');
                        var receiver = _Scope[parts[0]].GetComponents<Component>().First(c => c.GetType().GetMethod(parts[1], Type.EmptyTypes) != null);
                        unityEvent.AddListener(() => receiver.GetType().GetMethod(parts[1], Type.EmptyTypes).Invoke(receiver, null));
                    }
                    field.SetValue(target, unityEvent);
                }
                else if (value.ValueKind == JsonValueKind.Object && field.GetValue(target) is object inner)
                {
                    Resolve(value, inner);
                    field.SetValue(target, inner);
                }
            }
        }

        private static bool IsReference(Type type) => typeof(Object).IsAssignableFrom(type) || type.IsInterface;

        private static object Reference(JsonElement value, Type type)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.String:
                    return Named(value.GetString(), type);
                case JsonValueKind.Object:
                    return Make(value.GetRawText(), type, null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// An object of the scene being made, else an asset: made once from its data file, or blank.
        /// </summary>
        private static object Named(string name, Type type)
        {
            if (!_Scope.TryGetValue(name, out GameObject found) && _Assets.TryGetValue(name, out Object asset))
            {
                if (!(asset is GameObject prefab))
                {
                    return asset;
                }
                found = prefab;
            }
            if (found != null)
            {
                return type == typeof(GameObject) ? found : type == typeof(Transform) ? found.transform : (object)found.GetComponent(type);
            }
            string file = DataFile(name);
            return Make(file != null ? File.ReadAllText(file) : "{}", type, name);
        }

        /// <summary>
        /// A ScriptableObject, a prefab (a GameObject holding the component, with placeholder widgets) or another asset.
        /// </summary>
        private static object Make(string json, Type requested, string name)
        {
            Type type = requested;
            using (var document = JsonDocument.Parse(json))
            {
                if (document.RootElement.TryGetProperty("$type", out JsonElement typeName))
                {
                    type = FindType(typeName.GetString());
                }
                else if (type.IsAbstract || type.IsInterface || type == typeof(GameObject))
                {
                    type = FindType(name);
                }
            }
            Object made;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                made = Stubs.Engine.Assets.CreateScriptableObject(type, so =>
                {
                    so.name = name ?? type.Name;
                    Apply(so, json);
                });
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Stubs.Engine.Assets.NewPrefab(name ?? type.Name);
                Component component = prefab.AddComponent(type);
                Apply(component, json);
                AddPlaceholders(component);
                made = prefab;
            }
            else
            {
                made = (Object)Activator.CreateInstance(type, true);
                made.name = name ?? type.Name;
            }
            if (name != null)
            {
                _Assets[name] = made;
            }
            return made is GameObject gameObject && requested != typeof(GameObject) ? gameObject.GetComponent(requested) : made;
        }

        /// <summary>
        /// Blank engine widgets (text, buttons, images, transforms…) for the empty object fields a prefab would fill,
        /// each on a child object named after the field.
        /// </summary>
        private static void AddPlaceholders(Component component)
        {
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                Type type = field.FieldType;
                bool engineType = type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(GameObject).Assembly);
                if (!engineType || field.GetValue(component) as Object != null)
                {
                    continue;
                }
                if (type.IsAbstract)
                {
                    type = type.Assembly.GetTypes().FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract);
                }
                GameObject child = Stubs.Engine.Assets.NewPrefab(field.Name, component.transform);
                object widget = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : (object)child.AddComponent(type);
                field.SetValue(component, widget);
            }
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                    {
                        yield return field;
                    }
                }
            }
        }

        private static string DataFile(string name) =>
            Directory.EnumerateFiles(_DataFolder ??= FindDataFolder(), name + ".json", SearchOption.AllDirectories).FirstOrDefault();

        private static string FindDataFolder()
        {
            for (var directory = new DirectoryInfo(AppContext.BaseDirectory); directory != null; directory = directory.Parent)
            {
                string candidate = Path.Combine(directory.FullName, "001_SellaroDeadliestCatch", "data");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            throw new DirectoryNotFoundException("001_SellaroDeadliestCatch/data not found above " + AppContext.BaseDirectory);
        }

        #endregion
    }
}
