using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// A connection from the node whose Index is NodeStart to the node whose Index is NodeEnd. When
    /// two arrows join the same nodes both ways, the newer is the go-and-back arrow and the older
    /// its reverse; both are drawn aside so they do not overlap.
    /// </summary>
    public class cArrowOSM : cNodeOSM
    {
        public cArrowOSM()
        {
            ((cObjBaseOSM)this).NodeType = ElementTypeOSM.generic_arrow;
        }

        [Category("Arrow"), ReadOnly(true)]
        public int NodeStart { get; set; }

        [Category("Arrow"), ReadOnly(true)]
        public int NodeEnd { get; set; }

        [Browsable(false)]
        public bool GoAndBackArrow { get; set; }

        [Browsable(false)]
        public bool GoAndBackArrowReverse { get; set; }

        /// <summary>
        /// The two ends of the arrow on the borders of its nodes, or null when a node is missing.
        /// </summary>
        public PointF[] Ends(cDocumentOSM doc)
        {
            cObjBaseOSM a = doc.Find(NodeStart);
            cObjBaseOSM b = doc.Find(NodeEnd);
            if (a == null || b == null)
                return null;
            float dx = b.Location.X - a.Location.X, dy = b.Location.Y - a.Location.Y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);
            if (len < 1)
                return null;
            dx /= len;
            dy /= len;
            PointF start = Border(a, dx, dy);
            PointF end = Border(b, -dx, -dy);
            if (GoAndBackArrow | GoAndBackArrowReverse)
            {
                start = new PointF(start.X - dy * 6, start.Y + dx * 6);
                end = new PointF(end.X - dy * 6, end.Y + dx * 6);
            }
            return new[] { start, end };
        }

        private static PointF Border(cObjBaseOSM node, float dx, float dy)
        {
            Rectangle r = node.Bounds;
            float t;
            if (node.IsSquareFigure)
                t = Math.Min(dx == 0 ? float.MaxValue : r.Width / 2f / Math.Abs(dx), dy == 0 ? float.MaxValue : r.Height / 2f / Math.Abs(dy));
            else
                t = r.Width / 2f;
            return new PointF(node.Location.X + dx * t, node.Location.Y + dy * t);
        }

        public override bool HitTest(Point p, cDocumentOSM doc)
        {
            PointF[] e = Ends(doc);
            if (e == null)
                return false;
            float vx = e[1].X - e[0].X, vy = e[1].Y - e[0].Y;
            float l2 = vx * vx + vy * vy;
            float t = Math.Max(0, Math.Min(1, ((p.X - e[0].X) * vx + (p.Y - e[0].Y) * vy) / l2));
            float px = e[0].X + t * vx - p.X, py = e[0].Y + t * vy - p.Y;
            return px * px + py * py <= 25;
        }

        public override void Draw(Graphics g, cDocumentOSM doc)
        {
            PointF[] e = Ends(doc);
            if (e == null)
                return;
            using (Pen pen = new Pen(Selected & !doc.PrinterMode ? Color.Blue : Color.Black, Selected ? 2f : 1f))
            {
                g.DrawLine(pen, e[0], e[1]);
                double angle = Math.Atan2(e[1].Y - e[0].Y, e[1].X - e[0].X);
                for (int side = -1; side <= 1; side += 2)
                {
                    double a = angle + Math.PI + side * 0.4;
                    g.DrawLine(pen, e[1], new PointF(e[1].X + (float)(Math.Cos(a) * 10), e[1].Y + (float)(Math.Sin(a) * 10)));
                }
            }
        }
    }
}
