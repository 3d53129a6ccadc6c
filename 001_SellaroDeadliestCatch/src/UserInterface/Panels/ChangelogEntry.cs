/*
 * ChangelogEntry is the view for one changelog item and writes a header and a body into two
 * TextMeshPro labels. ChangelogEntryData is the plain record that ChangelogPanel fills from JSON
 * before creating each view.
 */
using System;
using TMPro;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class ChangelogEntry : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _Header;

        [SerializeField]
        private TextMeshProUGUI _Content;

        public void SetHeader(string text) => _Header.SetText(text);

        public void SetContent(string text) => _Content.SetText(text);
    }

    [Serializable]
    public sealed class ChangelogEntryData
    {
        public int Order;
        public string Header;
        public string Content;
    }
}
