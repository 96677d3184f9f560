// Stand-in for Vectrosity's VectorLine (a renderer, not rebuilt): a line keeps the points or the text of its
// shape, and Draw puts it, as a child object named after it, under the root object "VectorCanvas".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public class VectorLine
    {
        private readonly string m_name;
        private readonly List<Vector2> m_points;
        private readonly float m_width;
        private string m_shape = "line";
        private Color m_color = Color.white;
        private GameObject m_object;

        /// <summary>
        /// lineType and joins are ignored here, whereas Vectrosity uses them for how the segments
        /// are drawn and joined.
        /// </summary>
        public VectorLine(string name, List<Vector2> points, float width, LineType lineType, Joins joins = Joins.None)
        {
            m_name = name;
            m_points = points;
            m_width = width;
        }

        public void SetColor(Color color)
        {
            m_color = color;
        }

        public void MakeRect(Vector2 bottomLeft, Vector2 topRight)
        {
            m_shape = "rect";
            m_points.Clear();
            m_points.AddRange(new[] { bottomLeft, new Vector2(topRight.x, bottomLeft.y), topRight, new Vector2(bottomLeft.x, topRight.y), bottomLeft });
        }

        public void MakeCircle(Vector2 origin, float radius)
        {
            MakeArc(origin, radius, radius, 0, 360);
            m_shape = "circle";
        }

        public void MakeEllipse(Vector2 origin, float xRadius, float yRadius)
        {
            MakeArc(origin, xRadius, yRadius, 0, 360);
            m_shape = "ellipse";
        }

        /// <summary>
        /// Eight segments from startDegrees to endDegrees, counted clockwise from the top.
        /// </summary>
        public void MakeArc(Vector2 origin, float xRadius, float yRadius, float startDegrees, float endDegrees)
        {
            m_shape = "arc";
            // The point list is cleared and refilled with nine points, whereas Vectrosity keeps
            // the line's own point count as its number of segments.
            m_points.Clear();
            for (int i = 0; i <= 8; i++)
            {
                double radians = (startDegrees + (endDegrees - startDegrees) * i / 8) * Math.PI / 180;
                m_points.Add(new Vector2(origin.x + xRadius * (float)Math.Sin(radians), origin.y + yRadius * (float)Math.Cos(radians)));
            }
        }

        public void MakeText(string text, Vector2 startPos, float size)
        {
            m_shape = string.Format("text \"{0}\" size {1}", text, size);
            m_points.Clear();
            m_points.Add(startPos);
        }

        public void Draw()
        {
            GameObject canvas = GameObject.Find("VectorCanvas") ?? new GameObject("VectorCanvas");
            if (m_object == null)
            {
                m_object = new GameObject(m_name);
                m_object.transform.SetParent(canvas.transform);
                m_object.AddComponent<VectorObject2D>();
            }
            m_object.GetComponent<VectorObject2D>().shape = string.Format("{0} {1} width {2}: {3}", m_shape, m_color, m_width, string.Join(" ", m_points));
        }
    }
}
