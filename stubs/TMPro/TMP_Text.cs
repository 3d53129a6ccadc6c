// Stand-in for TextMeshPro's text types (TMP_Text, TextMeshProUGUI, TMP_FontAsset, TMP_TextInfo, TMP_TextUtilities); drawing is a no-op.
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        public Material material;
    }

    public struct TMP_LinkInfo
    {
        internal string linkId;

        public string GetLinkID() => linkId;
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        private static readonly Regex _LinkTag = new Regex("<link=[\"']?([^\"'>]*)[\"']?>", RegexOptions.IgnoreCase);

        [SerializeField] private string m_text = string.Empty;
        [SerializeField] private float m_fontSize = 36f;
        [SerializeField] private TMP_FontAsset m_fontAsset;

        private Material _FontMaterial;

        public virtual string text
        {
            get => m_text;
            set => m_text = value;
        }

        public float fontSize
        {
            get => m_fontSize;
            set => m_fontSize = value;
        }

        public TMP_FontAsset font
        {
            get => m_fontAsset;
            set
            {
                m_fontAsset = value;
                _FontMaterial = null;
            }
        }

        public Material fontSharedMaterial => m_fontAsset != null && m_fontAsset.material != null ? m_fontAsset.material : defaultGraphicMaterial;

        // As in TextMeshPro, the first read gives this label its own copy of the font material.
        public Material fontMaterial
        {
            get => _FontMaterial ??= new Material(fontSharedMaterial);
            set => _FontMaterial = value;
        }

        // Only the link ids are read from the text; there is no glyph layout here.
        public TMP_TextInfo textInfo
        {
            get
            {
                var matches = _LinkTag.Matches(m_text ?? string.Empty);
                var info = new TMP_TextInfo { linkInfo = new TMP_LinkInfo[matches.Count] };
                for (var i = 0; i < matches.Count; i++)
                    info.linkInfo[i].linkId = matches[i].Groups[1].Value;
                return info;
            }
        }

        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public static class TMP_TextUtilities
    {
        // No glyph geometry here, so the pointer is never over a link.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) => -1;
    }
}
