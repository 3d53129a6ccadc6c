// The start's pointer: raises the event system's click and drag-and-drop handlers on named objects, as a mouse would.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace Host
{
    internal static class Pointer
    {
        /// <summary>
        /// Clicks the live object named so (or showing that text): the nearest handler up from it gets the click.
        /// </summary>
        public static bool Click(string name)
        {
            var target = Find(name).FirstOrDefault(o => Holder<IPointerClickHandler>(o) != null);
            if (target != null)
            {
                Execute<IPointerClickHandler>(target, h => h.OnPointerClick(Data()));
            }
            return target != null;
        }

        /// <summary>
        /// Drags the first object onto the second: begin drag and drag on the first, drop on the second, end drag. Of
        /// the objects so named, the first with a drag handler and the first with a drop handler.
        /// </summary>
        public static bool Drag(string from, string to)
        {
            var source = Find(from).FirstOrDefault(o => Holder<IDragHandler>(o) != null);
            var target = Find(to).FirstOrDefault(o => Holder<IDropHandler>(o) != null);
            if (source == null || target == null)
            {
                return false;
            }
            var data = Data();
            Execute<IBeginDragHandler>(source, h => h.OnBeginDrag(data));
            Execute<IDragHandler>(source, h => h.OnDrag(data));
            Execute<IDropHandler>(target, h => h.OnDrop(data));
            Execute<IEndDragHandler>(source, h => h.OnEndDrag(data));
            return true;
        }

        private static PointerEventData Data() => new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };

        /// <summary>
        /// The handlers on the nearest object up from the target that has any, as the event system bubbles an event
        /// (logging what they throw).
        /// </summary>
        private static void Execute<T>(GameObject target, System.Action<T> execute) where T : class
        {
            GameObject holder = Holder<T>(target);
            foreach (T handler in holder != null ? holder.GetComponents<Component>().OfType<T>().ToList() : new List<T>())
            {
                try
                {
                    execute(handler);
                }
                catch (System.Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }

        private static GameObject Holder<T>(GameObject target) where T : class
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                if (t.GetComponents<Component>().OfType<T>().Any())
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Live objects named so (or their clones), else the one at that path, else those whose text shows it.
        /// </summary>
        private static IEnumerable<GameObject> Find(string name)
        {
            var live = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.activeInHierarchy).ToList();
            var named = live.Where(o => o.name == name || o.name == name + "(Clone)").ToList();
            GameObject path = named.Count == 0 && name.Contains('/') ? GameObject.Find(name) : null;
            return named.Count > 0 ? named : path != null ? new[] { path }
                : live.Where(o => o.GetComponent<TMP_Text>() is TMP_Text text && text.isActiveAndEnabled && text.text?.Trim() == name);
        }
    }
}
