/*
 * Draws a highlight path as a chain of two-point line segments, one per child LineRenderer. Start
 * collects and sets up the renderers, DrawLines places each one on consecutive points of _path
 * with a colour and draw order, and SetVisible switches them all on or off.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Main.src.game
{
    public class HighlightLine : MonoBehaviour
    {
        public List<UnityEngine.Vector3> _path;
        public LineRenderer[] LineRenderers;

        void Start()
        {
            LineRenderers = GetComponentsInChildren<LineRenderer>();
            foreach(LineRenderer r in LineRenderers)
            {
                r.SetVertexCount(2);
                r.sortingLayerID = 0;
                r.sortingOrder = 5;
            }
        }

        /// <summary>
        /// Segment i joins _path[i] to _path[i+1], so _path needs at least one more point than
        /// there are renderers.
        /// </summary>
        public void DrawLines(Color color, int sortingOrder = 6)
        {
            for(int i = 0; i < LineRenderers.Length;i++)
            {
                LineRenderer r = LineRenderers[i];
                r.enabled = true;
                r.SetColors(color, color);
                r.sortingOrder = sortingOrder;
                r.SetPosition(0, _path[i]);
                r.SetPosition(1, _path[i + 1]);
            }
        }

        public void SetVisible(bool on)
        {
            foreach(LineRenderer r in LineRenderers)
            {
                r.enabled = on;
            }
        }
    }
}
