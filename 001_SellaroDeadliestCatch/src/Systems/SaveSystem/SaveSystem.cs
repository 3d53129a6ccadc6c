/*
 * Writes and reads saves made of a JSON header file and a MessagePack data file, both under a
 * folder per Steam user inside the persistent data path. Objects add themselves to a static list
 * with Register. Save stores each one's type name, optional unique id and bytes. The load
 * coroutine switches scenes, hands each stored entry back to the registered object with the same
 * type, and raises the static load events around the work. Initialize has to run before Serialize
 * or Deserialize, since it configures the composite resolver they use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using MessagePack.Resolvers;
using MessagePack.Unity;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sirenix.OdinInspector;
using Steamworks;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Sellaro.DeadliestCatch.Systems.SaveSystem
{
    [PublicAPI]
    [Serializable]
    public sealed class SaveSystem : Zenject.IInitializable
    {
        #region Settings
        [Serializable]
        internal class Settings
        {
            /// <summary>
            /// Folder names under the per-user root. The directory properties add a trailing slash,
            /// so header paths are joined by plain concatenation.
            /// </summary>
            public string RelativeHeadersPath = "Headers";
            public string RelativeSavesPath = "Saves";
        }
        #endregion
        #region Public
        [MessagePackObject(true), Serializable]
        public sealed class Header
        {
            public string Name;
            /// <summary>
            /// HeaderPath and DataPath are relative to the header and data directories. For example
            /// "TestHeader.hdc" becomes ".../&lt;steam id&gt;/Headers/TestHeader.hdc".
            /// </summary>
            public string HeaderPath;
            public string GameVersion;
            public string DataPath;
            public string Date;
            public string DateIdentifier;
            public string GameTime;
            public bool IsMission;
            public string Captain;
            public string Vessel;
        }
        [MessagePackObject(true), Serializable]
        public sealed class Data
        {
            /// <summary>
            /// Save fills this with one entry per registered saveable, in registration order.
            /// </summary>
            public DeadliestCatchSceneManager.Scenes Scene;
            public Entry[] Entries;
        }
        
        // Entry member combines type name, unique id and data
        [MessagePackObject(true), Serializable]
        public struct Entry
        {
            /// <summary>
            /// The assembly-qualified name lets Type.GetType resolve the type again at load time.
            /// </summary>
            public string Type;
            /// <summary>
            /// Empty for saveables that are not IUniqueId; it is only consulted when several
            /// saveables share one type.
            /// </summary>
            public string UniqueId;
            public byte[] Data;
        }
        
        #endregion
        #region Events
        /// <summary>
        /// Static events raised at the start and end of LoadRoutine, with the SaveSystem instance
        /// as sender.
        /// </summary>
        public static event EventHandler LoadStarted;
        public static event EventHandler LoadCompleted;
        #endregion
        #region Public
        public static byte[] Serialize<T>(T data)
        {
            // CompositeResolver.Instance only knows Unity types and private members after
            // Initialize has registered them.
            return MessagePackSerializer.Serialize(data, CompositeResolver.Instance);
        }

        public static T Deserialize<T>(byte[] data)
        {
            return MessagePackSerializer.Deserialize<T>(data, CompositeResolver.Instance);
        }
        
        public static void Register(ISaveable saveable)
        {
            // The list does not check for duplicates; an object registered twice is saved twice
            // and matched as two candidates at load.
            _Saveables.Add(saveable);
        }

        public static void Unregister(ISaveable saveable)
        {
            _Saveables.Remove(saveable);
        }

        /// <summary>
        /// Returns at once; the load runs as an MEC coroutine across frames.
        /// </summary>
        public void Load(Header header)
        {
            Timing.RunCoroutine(LoadRoutine(header));
        }

        public void Save(Header header)
        {
            var data = new Data
            {
                Scene = DeadliestCatchSceneManager.CurrentScene,
                Entries = new Entry[_Saveables.Count]
            };

            for (var i = 0; i < _Saveables.Count; i++)
            {
                data.Entries[i] = new Entry
                {
                    Type = _Saveables[i].SerializationType.AssemblyQualifiedName,
                    UniqueId = _Saveables[i] is IUniqueId id ? id.UniqueId : string.Empty,
                    Data = _Saveables[i].Serialize()
                };
            }

            var headerAbsolutePath = _HeaderDirectory + header.HeaderPath;
            var dataAbsolutePath = _DataDirectory + header.DataPath;

            // The header is written first; if SaveData throws, the header file stays on disk
            // without its data file.
            SaveHeader(headerAbsolutePath, header);
            SaveData(dataAbsolutePath, data);
        }

        public void Delete(Header header)
        {
            var headerAbsolutePath = _HeaderDirectory + header.HeaderPath;
            var dataAbsolutePath = _DataDirectory + header.DataPath;
            
            // Missing files are skipped, so a save with only one of its two files is still removed
            // without an error.
            if (File.Exists(headerAbsolutePath))
            {
                File.Delete(headerAbsolutePath);
            }

            if (File.Exists(dataAbsolutePath))
            {
                File.Delete(dataAbsolutePath);
            }
        }
        #endregion
        #region IInitializable
        public void Initialize()
        {
                    // Sets the Unity resolver ahead of the contractless resolver as the default. A
                    // composite resolver uses the first resolver that can format a type, so Unity
                    // types take the Unity formatters.
                    MessagePack.Resolvers.CompositeResolver.RegisterAndSetAsDefault(
                UnityResolver.Instance,
                ContractlessStandardResolverAllowPrivate.Instance
            );
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reads every header from disk on each access. If the folder is missing, it is created and
        /// the list is empty.
        /// </summary>
        public List<Header> Headers => LoadHeaders(_HeaderDirectory);

        /// <summary>
        /// SteamUser.GetSteamID is called on every access, which keeps saves of different Steam
        /// accounts in separate folders.
        /// </summary>
        private string _HeaderDirectory => $"{Application.persistentDataPath}/{SteamUser.GetSteamID()}/{_Settings.RelativeHeadersPath}/";
        private string _DataDirectory => $"{Application.persistentDataPath}/{SteamUser.GetSteamID()}/{_Settings.RelativeSavesPath}/";
        #endregion
        #region Constructors
        internal SaveSystem(Settings settings, DeadliestCatchSceneManager sceneManager)
        {
            _Settings = settings;
            _SceneManager = sceneManager;
        }
        #endregion

        /// <summary>
        /// Reads the data before any scene change. It then loads gameplay, waits one frame and
        /// waits for the unload of the saved scene. Entries are applied before that scene is loaded
        /// again, so they reach only objects registered at that point.
        /// </summary>
        private IEnumerator<float> LoadRoutine(Header header)
        {
            LoadStarted?.Invoke(this, EventArgs.Empty);

            var data = LoadData(_DataDirectory + header.DataPath);
            
            _SceneManager.LoadGameplay();
            yield return 0.0f;

            yield return Timing.WaitUntilDone(_SceneManager.Unload(data.Scene));

            foreach (var entry in data.Entries)
            {
                // Type.GetType returns null for a name that no longer resolves; such an entry is
                // logged and skipped.
                var entryType = Type.GetType(entry.Type);

                if (entryType == null)
                {
                    Debug.LogError("[Save] Cannot create Type from deserialized entry");
                    continue;
                }

                // Matches on exact type equality, so a saveable whose SerializationType is a
                // subclass of the stored type is not picked.
                var foundSaveables = _Saveables.FindAll(x => x.SerializationType == entryType);
                
                if (foundSaveables.Count == 1)
                {
                    foundSaveables[0].Deserialize(entry.Data);
                }
                else if (foundSaveables.Count > 1)
                {
                    // Example: two saveables of one type with ids "A" and "B"; an entry with
                    // UniqueId "B" goes to the second. Saveables without IUniqueId never match
                    // here.
                    var matchingSaveable = foundSaveables.Find(x => x is IUniqueId uniqueId && uniqueId.UniqueId == entry.UniqueId);

                    if (matchingSaveable != null)
                    {
                        matchingSaveable.Deserialize(entry.Data);
                    }
                    else
                    {
                        Debug.LogError($"[Save] Object of type: {entryType.FullName} loaded, but multiple matching objects are found");
                    }
                }
                else if (foundSaveables.Count == 0)
                {
                    
                    // The entry's data is dropped and the loop continues with the next entry.
                    Debug.LogError($"[Save] Object of type: {entryType.FullName} loaded, but no matching objects are found");
                }
            }
            
            // The saved scene is loaded only after all entries have been applied.
            _SceneManager.Load(data.Scene);
            
            LoadCompleted?.Invoke(this, EventArgs.Empty);
        }

        #region Odin
        [Button]
        private static List<Header> LoadHeaders(string absoluteDirectoryPath)
        {
            var result = new List<Header>();
            
            Debug.Log($"[Save] Loading headers... ");

            if (!Directory.Exists(absoluteDirectoryPath))
            {
                Debug.Log("[Save] Header directory does not exist - creating new one");
                Directory.CreateDirectory(absoluteDirectoryPath);
                return result;
            }
            
            Debug.Log("[Save] Header directory found");
            
            // Every file in the folder is read as a header, whatever its extension.
            var filePaths = Directory.GetFiles(absoluteDirectoryPath);
            // In the order they were written, so of two saves in one minute the later lists last.
            Array.Sort(filePaths, (a, b) => File.GetLastWriteTimeUtc(a).CompareTo(File.GetLastWriteTimeUtc(b)));

            Debug.Log($"[Save] Found: {filePaths.Length} headers");

            foreach (var filePath in filePaths)
            {
                var header = LoadHeader(filePath);
                result.Add(header);
            }
            
            return result;
        }

        private static Header LoadHeader(string absoluteFilePath)
        {
            // Headers are stored as JSON text; it is converted to MessagePack bytes before being
            // deserialized.
            var bytes = File.ReadAllText(absoluteFilePath);
            return MessagePackSerializer.Deserialize<Header>(MessagePackSerializer.FromJson(bytes));
        }

        private static void SaveHeader(string absoluteFilePath, Header header)
        {
            var directoryPath = Path.GetDirectoryName(absoluteFilePath);

            if (string.IsNullOrEmpty(directoryPath))
            {
                throw new InvalidDataException("[Save] Directory path cannot be determined");
            }

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            
            // Headers are written as readable JSON, while Data is written as binary MessagePack by
            // SaveData.
            var json = MessagePackSerializer.ToJson(header);
            File.WriteAllText(absoluteFilePath, json);
            
            Debug.Log($"[Save] Saved header at {absoluteFilePath}, name: {header.Name} data path: {header.DataPath}");
        }
        
            
        private static Data LoadData(string absoluteFilePath)
        {
            // Uses the composite resolver from Initialize, matching the Serialize call in
            // SaveData.
            var data = Deserialize<Data>(File.ReadAllBytes(absoluteFilePath));
            Debug.Log($"[Save] Loaded data at {absoluteFilePath}, objects: {data.Entries.Length}");
            return data;
        }
        
        private static void SaveData(string absoluteFilePath, Data data)
        {
            // Creates the target folder when needed, as SaveHeader does, so a first save under a
            // new Steam id succeeds.
            var directoryPath = Path.GetDirectoryName(absoluteFilePath);

            if (string.IsNullOrEmpty(directoryPath))
            {
                throw new InvalidDataException("[Save] Directory path cannot be determined");
            }

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            
            var bytes = Serialize(data);
            File.WriteAllBytes(absoluteFilePath, bytes);
            
            Debug.Log($"[Save] Saved data at {absoluteFilePath}, objects: {data.Entries.Length}");
        }

        [Button]
        private void Load()
        {
            var header = new Header
            {
                Name = "Test",
                HeaderPath = "TestHeader.hdc",
                GameVersion = Application.version,
                DataPath = "TestData.ddc",
                Date = "12/34/5678",
                DateIdentifier = "12345678",
                GameTime = "12:34",
                IsMission = true,
                Captain = "Captain"
            };

            Load(header);
        }

        [Button]
        private void Save()
        {
            var header = new Header
            {
                Name = "Test",
                HeaderPath = "TestHeader.hdc",
                GameVersion = Application.version,
                DataPath = "TestData.ddc",
                Date = "12/34/5678",
                DateIdentifier = "12345678",
                GameTime = "12:34",
                IsMission = true,
                Captain = "Captain"
            };

            Save(header);
        }

        [Button]
        private void DeleteAll()
        {
            // Headers reads the folder again; each header is deleted through its own stored
            // HeaderPath and DataPath.
            foreach (var header in Headers)
            {
                Debug.Log($"{header.Name} deleted");
                Delete(header);
            }
        }
        
        #endregion

        /// <summary>
        /// Static, so every SaveSystem instance shares one registry and it outlives scene changes;
        /// shown in the Inspector for inspection.
        /// </summary>
        [ShowInInspector] private static readonly List<ISaveable> _Saveables = new();
        
        private readonly DeadliestCatchSceneManager _SceneManager;
        [ShowInInspector] private readonly Settings _Settings;
    }
}
