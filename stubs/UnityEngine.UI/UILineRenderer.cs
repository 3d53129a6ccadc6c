// Stand-in for the UI Extensions UILineRenderer (UnityEngine.UI.Extensions); drawing is a no-op.
namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : MaskableGraphic
    {
        [SerializeField] private Vector2[] m_points;

        public Vector2[] Points
        {
            get => m_points;
            set => m_points = value;
        }
    }
}
