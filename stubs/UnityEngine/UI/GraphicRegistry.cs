// Stand-in for the Unity engine's UnityEngine.UI.GraphicRegistry, written from the project's callers.
// Enabled graphics are listed under the canvas above them.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Graphics are listed per canvas in one static map that every caller shares, with each graphic
    /// listed once. A null canvas is ignored, and a canvas whose list empties is dropped.
    /// </summary>
    public class GraphicRegistry
    {
        private static readonly Dictionary<Canvas, List<Graphic>> s_Graphics = new Dictionary<Canvas, List<Graphic>>();
        private static readonly List<Graphic> s_Empty = new List<Graphic>();

        internal static void Register(Canvas canvas, Graphic graphic)
        {
            if (ReferenceEquals(canvas, null))
            {
                return;
            }
            List<Graphic> list;
            if (!s_Graphics.TryGetValue(canvas, out list))
            {
                list = new List<Graphic>();
                s_Graphics.Add(canvas, list);
            }
            if (!list.Contains(graphic))
            {
                list.Add(graphic);
            }
        }

        internal static void Unregister(Canvas canvas, Graphic graphic)
        {
            if (ReferenceEquals(canvas, null))
            {
                return;
            }
            List<Graphic> list;
            if (s_Graphics.TryGetValue(canvas, out list))
            {
                list.Remove(graphic);
                if (list.Count == 0)
                {
                    s_Graphics.Remove(canvas);
                }
            }
        }

        public static IList<Graphic> GetGraphicsForCanvas(Canvas canvas)
        {
            List<Graphic> list;
            if (!ReferenceEquals(canvas, null) && s_Graphics.TryGetValue(canvas, out list))
            {
                return list;
            }
            return s_Empty;
        }
    }
}
