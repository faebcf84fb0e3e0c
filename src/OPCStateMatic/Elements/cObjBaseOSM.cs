using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Mathos.Parser;

namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// An element of a document: a node (step, condition, variable, ...) or an arrow. What the user
    /// sets on it is public and kept in the document file; the rest lives only while the program
    /// runs. Its simulation and OPC sides are in the other parts of this class.
    /// </summary>
    [XmlInclude(typeof(cNodeOSM)), XmlInclude(typeof(cArrowOSM)), TypeDescriptionProvider(typeof(cElementDescriptionProvider))]
    public partial class cObjBaseOSM
    {
        private MathParser parser = null;
        private bool marked = false;
        private string myVariable = string.Empty;

        #region kept in the document file

        [Category("Element"), Description("Name shown under the figure.")]
        public string Name { get; set; } = string.Empty;

        [Category("Element"), ReadOnly(true)]
        public int Index { get; set; }

        [XmlIgnore, Browsable(false)]
        public ElementTypeOSM NodeType { get; set; } = ElementTypeOSM.generic_element;

        /// <summary>
        /// NodeType as the document file keeps it (cNodeOSM hides NodeType with its family).
        /// </summary>
        [XmlElement("NodeType"), Browsable(false)]
        public ElementTypeOSM ElementType
        {
            get { return NodeType; }
            set { NodeType = value; }
        }

        /// <summary>
        /// Its variable in the project memory; a name typed here joins the memory. Elements may
        /// share a variable, e.g. an OPC Out node writing a step's variable.
        /// </summary>
        [Category("Element"), Description("Its variable in the project memory."), TypeConverter(typeof(cVariableConverter))]
        public string MyVariable
        {
            get { return myVariable; }
            set
            {
                myVariable = value ?? string.Empty;
                if (MainProject != null && myVariable != string.Empty && !MainProject.Mem.Container.Exists(m => m.ID == myVariable))
                    MainProject.Mem.Write(myVariable, "0");
            }
        }

        [Category("Element"), Description("Centre of the figure on the paper.")]
        public Point Location { get; set; }

        /// <summary>
        /// A marked node holds a token; the figure shows it at once.
        /// </summary>
        [Category("Simulation"), Description("A marked node holds a token when the simulation starts.")]
        public bool Marked
        {
            get { return marked; }
            set
            {
                marked = value;
                if (ParentDocument != null)
                    ParentDocument.Redraw();
            }
        }

        [Category("Script"), ReadOnly(true)]
        public string Command { get; set; } = string.Empty;

        [Category("Script"), ReadOnly(true)]
        public string MathVariables { get; set; } = string.Empty;

        [Category("Script"), ReadOnly(true)]
        public string MathExpression { get; set; } = string.Empty;

        [Category("Script"), ReadOnly(true)]
        public string MathConstants { get; set; } = string.Empty;

        #endregion

        #region runtime only

        [XmlIgnore, Browsable(false)]
        public bool Selected { get; set; }

        [XmlIgnore, Browsable(false)]
        public cDesignerOSM ParentDocument { get; set; }

        [XmlIgnore, Browsable(false)]
        public cProjectOSM MainProject { get; set; }

        /// <summary>
        /// The element's own expression parser; only scriptable elements have one.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public MathParser Parser
        {
            get
            {
                if (parser == null && Scriptable)
                    parser = new MathParser(true, true, true);
                return parser;
            }
        }

        #endregion

        #region what the element type allows

        [XmlIgnore, Browsable(false)]
        public bool IsSquareFigure
        {
            get
            {
                switch (NodeType)
                {
                    case ElementTypeOSM.condition:
                    case ElementTypeOSM.button:
                    case ElementTypeOSM.indicator:
                    case ElementTypeOSM.graphic:
                    case ElementTypeOSM.text:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool Propertiable { get { return NodeType != ElementTypeOSM.generic_arrow; } }

        [XmlIgnore, Browsable(false)]
        public bool Scriptable { get { return NodeType == ElementTypeOSM.condition | NodeType == ElementTypeOSM.var_equation; } }

        [XmlIgnore, Browsable(false)]
        public bool CopyPasteable { get { return NodeType != ElementTypeOSM.generic_arrow; } }

        /// <summary>
        /// Elements that own a variable in the project memory.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool HasVariable { get { return NodeType != ElementTypeOSM.generic_arrow & NodeType != ElementTypeOSM.text & NodeType != ElementTypeOSM.generic_element; } }

        #endregion

        /// <summary>
        /// Index of each arrow of the parent document that leaves this element.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public IEnumerable<int> GetArrowsFromIt
        {
            get
            {
                if (ParentDocument == null)
                    return new List<int>();
                return ParentDocument.Document.Container.OfType<cArrowOSM>().Where(a => a.NodeStart == Index).Select(a => a.Index).ToList();
            }
        }

        /// <summary>
        /// The area the figure covers on the paper.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public virtual Rectangle Bounds
        {
            get
            {
                Size s = new Size(40, 40);
                if (NodeType == ElementTypeOSM.condition) s = new Size(30, 30);
                if (NodeType == ElementTypeOSM.graphic) s = new Size(80, 50);
                if (NodeType == ElementTypeOSM.text) s = new Size(100, 20);
                return new Rectangle(Location.X - s.Width / 2, Location.Y - s.Height / 2, s.Width, s.Height);
            }
        }

        public virtual bool HitTest(Point p, cDocumentOSM doc)
        {
            return Bounds.Contains(p);
        }

        public virtual void Draw(Graphics g, cDocumentOSM doc)
        {
        }
    }

    /// <summary>
    /// The variables of the project memory, offered for an element's variable in the property grid.
    /// </summary>
    public class cVariableConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object instance = context == null ? null : context.Instance;
            cObjBaseOSM element = (instance is object[] ? ((object[])instance).FirstOrDefault() : instance) as cObjBaseOSM;
            if (element == null || element.MainProject == null)
                return new StandardValuesCollection(new string[0]);
            return new StandardValuesCollection(element.MainProject.Mem.Container.Select(m => m.ID).ToList());
        }
    }
}
