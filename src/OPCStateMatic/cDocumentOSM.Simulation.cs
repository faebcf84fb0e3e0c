using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Selrerex.OPCStateMatic.Elements;

namespace Selrerex.OPCStateMatic
{
    public partial class cDocumentOSM
    {
        /// <summary>
        /// The incidence matrix of the last GenerateMatrixC: a row for each node that can hold a
        /// token, a column for each condition.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public int[,] MatrixC { get; private set; }

        /// <summary>
        /// Builds the incidence matrix C of the document and shows it: +1 where an arrow goes from
        /// the condition to the node, -1 where it goes from the node to the condition (a node and
        /// a condition joined both ways give 0).
        /// </summary>
        public void GenerateMatrixC()
        {
            List<cObjBaseOSM> nodes = Container.Where(o => o.Markeable).ToList();
            List<cObjBaseOSM> conditions = Container.Where(o => o.NodeType == ElementTypeOSM.condition).ToList();
            MatrixC = new int[nodes.Count, conditions.Count];
            foreach (cArrowOSM a in Container.OfType<cArrowOSM>())
            {
                int toNode = nodes.FindIndex(n => n.Index == a.NodeEnd), fromCondition = conditions.FindIndex(c => c.Index == a.NodeStart);
                if (toNode >= 0 & fromCondition >= 0)
                    MatrixC[toNode, fromCondition] += 1;
                int fromNode = nodes.FindIndex(n => n.Index == a.NodeStart), toCondition = conditions.FindIndex(c => c.Index == a.NodeEnd);
                if (fromNode >= 0 & toCondition >= 0)
                    MatrixC[fromNode, toCondition] -= 1;
            }

            StringBuilder text = new StringBuilder();
            text.Append(string.Format("{0,-20}", "C"));
            foreach (cObjBaseOSM c in conditions)
                text.Append(string.Format("{0,12}", c.Name));
            text.AppendLine();
            for (int i = 0; i < nodes.Count; i++)
            {
                text.Append(string.Format("{0,-20}", nodes[i].Name));
                for (int j = 0; j < conditions.Count; j++)
                    text.Append(string.Format("{0,12}", MatrixC[i, j]));
                text.AppendLine();
            }

            Form window = new Form { Text = "Incidence matrix C - " + Name, Size = new Size(600, 300) };
            window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = text.ToString() });
            window.Show();
        }
    }
}
