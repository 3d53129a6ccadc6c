/*
 * Builds a changelog list at start. A coroutine parses each JSON file in a StreamingAssets
 * subfolder into ChangelogEntryData, sorts the records by Order with the highest first, and
 * instantiates one ChangelogEntry per record under _EntriesRoot, appending each to _Entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MEC;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class ChangelogPanel : MonoBehaviour
    {
        [SerializeField]
        private ChangelogEntry _EntryPrefab;

        [SerializeField]
        private Transform _EntriesRoot;

        [SerializeField]
        private bool _HideIfChangelogIsEmpty = true;

        [SerializeField]
        private List<ChangelogEntry> _Entries;

        [SerializeField]
        private bool _UseDataFromStreamingAssets = true;
        
        [SerializeField]
        private string _StreamingAssetsFolderSubPath = "Changelogs";

        void Start()
        {          
            Timing.RunCoroutine(LoadEntryData());
        }

        IEnumerator<float> LoadEntryData()
        {
            var entriesToLoad = new List<ChangelogEntryData>();
            
            if (_UseDataFromStreamingAssets)
            {
                // GetFiles lists only the files directly in
                // StreamingAssets/<_StreamingAssetsFolderSubPath> ("Changelogs" by default), not
                // those in subfolders.
                FileInfo[] files           = new DirectoryInfo(Path.Combine(Application.streamingAssetsPath, _StreamingAssetsFolderSubPath)).GetFiles();

                foreach (var file in files)
                {
                    yield return Timing.WaitUntilDone(LoadChangelogFile(file, (entryData) =>
                    {
                        entriesToLoad.Add(entryData);
                    }));
                }
            }

            // sort by descending order: new and edited entries should be added to the top
            entriesToLoad = entriesToLoad.OrderByDescending(x => x.Order).ToList();

            // Example: records with Order 2, 5 and 1 are added as 5, 2, 1. Records with equal
            // Order keep their file listing order, because LINQ ordering is stable.
            for (var i = 0; i < entriesToLoad.Count; i++)
            {
                AddNewEntry(entriesToLoad[i]);
            }

            // _Entries also holds any entries assigned in the inspector, so the panel hides only
            // when neither the files nor the inspector supplied an entry.
            if (_HideIfChangelogIsEmpty && _Entries.Count < 1)
            {
                gameObject.SetActive(false);
            }
        }

        IEnumerator<float> LoadChangelogFile(FileInfo file, Action<ChangelogEntryData> output)
        {
            // Skips every file whose name contains "meta", which covers Unity's .meta companion
            // files.
            if (file.Name.Contains("meta"))
            {
                yield break;
            }

            StreamReader stream = new StreamReader(file.FullName);
            ChangelogEntryData entryData = new ChangelogEntryData();

            // FromJsonOverwrite sets only the fields named in the JSON (Order, Header, Content).
            // Missing fields keep their defaults, such as Order 0 and null text.
            JsonUtility.FromJsonOverwrite(stream.ReadToEnd(), entryData);

            stream.Close();

            output(entryData);
        }

        void AddNewEntry(ChangelogEntryData data)
        {
            var entry = Instantiate(_EntryPrefab, _EntriesRoot);
            entry.transform.localScale = Vector3.one;

            entry.SetHeader(data.Header);
            entry.SetContent(data.Content);

            _Entries.Add(entry);
        }
    }
}
