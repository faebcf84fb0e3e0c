using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml.Serialization;

namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// A figure of a document: every element is one, arrows included (their NODE_TYPE is NONE).
    /// </summary>
    public class cNodeOSM : cObjBaseOSM
    {
        public enum NODE_TYPE { NONE, STEP, TRANSITION, INTERACTIVE, OPC, TEXT }

        /// <summary>
        /// The family of the element: arrows are NONE, conditions TRANSITION, the nodes that hold
        /// tokens STEP.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public new NODE_TYPE NodeType
        {
            get
            {
                switch (base.NodeType)
                {
                    case ElementTypeOSM.generic_arrow:
                    case ElementTypeOSM.generic_element:
                        return NODE_TYPE.NONE;
                    case ElementTypeOSM.condition:
                        return NODE_TYPE.TRANSITION;
                    case ElementTypeOSM.button:
                    case ElementTypeOSM.indicator:
                    case ElementTypeOSM.graphic:
                        return NODE_TYPE.INTERACTIVE;
                    case ElementTypeOSM.opc_in:
                    case ElementTypeOSM.opc_out:
                        return NODE_TYPE.OPC;
                    case ElementTypeOSM.text:
                        return NODE_TYPE.TEXT;
                    default:
                        return NODE_TYPE.STEP;
                }
            }
        }

        /// <summary>
        /// Short mark drawn inside the figure.
        /// </summary>
        private string Glyph
        {
            get
            {
                switch (base.NodeType)
                {
                    case ElementTypeOSM.state: return "S";
                    case ElementTypeOSM.reset: return "R";
                    case ElementTypeOSM.bitstatus: return "B";
                    case ElementTypeOSM.counter: return "C";
                    case ElementTypeOSM.timer: return "T";
                    case ElementTypeOSM.stop: return "||";
                    case ElementTypeOSM.End: return "E";
                    case ElementTypeOSM.variable: return "V";
                    case ElementTypeOSM.var_equation: return "f(x)";
                    case ElementTypeOSM.array: return "[ ]";
                    case ElementTypeOSM.opc_out: return "O>";
                    case ElementTypeOSM.opc_in: return ">I";
                    case ElementTypeOSM.condition: return "?";
                    case ElementTypeOSM.button: return "btn";
                    default: return string.Empty;
                }
            }
        }

        public override void Draw(Graphics g, cDocumentOSM doc)
        {
            Rectangle r = Bounds;
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                if (base.NodeType == ElementTypeOSM.text)
                {
                    DrawCentred(g, Name, font, Brushes.Black, Location.X, Location.Y);
                    if (Selected & !doc.PrinterMode)
                        g.DrawRectangle(Pens.Blue, r);
                    return;
                }

                decimal value = 0;
                string valueText = string.Empty;
                cProjectOSM project = doc.MainProject ?? MainProject;
                if (project != null && MyVariable != string.Empty)
                {
                    valueText = project.Mem.Read(MyVariable);
                    value = project.Mem.ReadNumber(MyVariable);
                }

                Color line = Color.Black;
                if (!Enable) line = Color.Gray;
                if (MarkedAsError) line = Color.Red;
                if (Selected & !doc.PrinterMode) line = Color.Blue;
                using (Pen pen = new Pen(line, Selected | MarkedAsError ? 2f : 1f))
                {
                    if (!Enable) pen.DashStyle = DashStyle.Dash;
                    Brush fill = Brushes.White;
                    if (base.NodeType == ElementTypeOSM.button) fill = Brushes.LightGray;
                    if (base.NodeType == ElementTypeOSM.indicator) fill = value != 0 ? Brushes.Lime : Brushes.DimGray;
                    if (IsSquareFigure)
                    {
                        g.FillRectangle(fill, r);
                        g.DrawRectangle(pen, r);
                    }
                    else
                    {
                        g.FillEllipse(fill, r);
                        g.DrawEllipse(pen, r);
                    }
                }

                if (base.NodeType == ElementTypeOSM.graphic)
                    DrawHistory(g, r);

                Brush glyphBrush = Brushes.Black;
                if (Marked)
                {
                    g.FillEllipse(Brushes.Black, Location.X - 9, Location.Y - 9, 18, 18);
                    glyphBrush = Brushes.White;
                }
                DrawCentred(g, Glyph, font, glyphBrush, Location.X, Location.Y);

                DrawCentred(g, Name, font, Brushes.Black, Location.X, r.Bottom + 7);
                if (MyVariable != string.Empty)
                {
                    string label = "[" + MyVariable + "]";
                    if (doc.SimulationIsActive | Indicable)
                        label = "[" + MyVariable + " = " + (valueText == string.Empty ? "0" : valueText) + "]";
                    DrawCentred(g, label, font, Brushes.DarkBlue, Location.X, r.Y - 7);
                }
            }
        }

        /// <summary>
        /// Draws text centred on a point (printer pages draw text at a point, not in a rectangle).
        /// </summary>
        private static void DrawCentred(Graphics g, string text, Font font, Brush brush, float x, float y)
        {
            SizeF size = g.MeasureString(text, font);
            g.DrawString(text, font, brush, x - size.Width / 2, y - size.Height / 2);
        }

        /// <summary>
        /// The values a Graphic node showed, as a line scaled to the figure.
        /// </summary>
        private void DrawHistory(Graphics g, Rectangle r)
        {
            if (History.Count < 2)
                return;
            decimal min = decimal.MaxValue, max = decimal.MinValue;
            foreach (decimal v in History)
            {
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            decimal span = max == min ? 1 : max - min;
            PointF[] points = new PointF[History.Count];
            for (int i = 0; i < History.Count; i++)
            {
                float x = r.X + 2 + (r.Width - 4) * i / (float)(History.Count - 1);
                float y = r.Bottom - 2 - (float)((History[i] - min) / span) * (r.Height - 4);
                points[i] = new PointF(x, y);
            }
            g.DrawLines(Pens.DarkGreen, points);
        }
    }
}
