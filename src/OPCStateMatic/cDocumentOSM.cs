/*
 * Keeps a document's elements in Container, where later entries are drawn on top and hit first,
 * and where each element's Index is the identity that arrows refer to through NodeStart and
 * NodeEnd. The selection is SelectedElement plus GroupSelected. Edits record a snapshot of the
 * whole Container as XML with AddToUndoBuffer, and Undo and Redo replace Container by
 * deserialising a snapshot. Copy and paste clone elements through the same serialiser. The OPC
 * link is not carried by XML, so KeepOPCLink copies it onto clones and onto restored elements,
 * which are matched by index through lastWithIndex. Files hold the whole document as XML, and
 * loading starts the undo history from the loaded contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Selrerex.OPCStateMatic.Elements;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// One document: its elements and arrows, the selection, the undo buffer and its file. The
    /// document file (.xml) is this class as XML.
    /// </summary>
    public partial class cDocumentOSM
    {
        /// <summary>
        /// One copied element.
        /// </summary>
        public class tClipboard
        {
            /// <summary>
            /// A serialisable copy, independent of the document it came from.
            /// </summary>
            public cObjBaseOSM Element { get; set; }
        }

        /// <summary>
        /// Built once and shared, because constructing an XmlSerializer for a type is costly.
        /// </summary>
        private static readonly XmlSerializer documentSerializer = new XmlSerializer(typeof(cDocumentOSM));
        private static readonly XmlSerializer elementsSerializer = new XmlSerializer(typeof(List<cObjBaseOSM>));
        /// <summary>
        /// Snapshots of Container as XML, oldest first; entries after undoPosition are the redo
        /// steps.
        /// </summary>
        private List<string> undoBuffer = new List<string>();
        /// <summary>
        /// The latest element object seen for each index, used to give restored elements back their
        /// OPC link.
        /// </summary>
        private Dictionary<int, cObjBaseOSM> lastWithIndex = new Dictionary<int, cObjBaseOSM>();
        /// <summary>
        /// -1 only before the first snapshot; the constructor records one right away.
        /// </summary>
        private int undoPosition = -1;

        public cDocumentOSM()
        {
            // The starting state becomes undo step 0, which Undo never goes below. XmlSerializer
            // also runs this constructor while loading.
            AddToUndoBuffer();
        }

        #region kept in the document file

        [Category("Document")]
        public string Name { get; set; } = string.Empty;

        [Category("Document"), Description("Title of the document.")]
        public string Text { get; set; } = string.Empty;

        [Category("Document"), Description("Size of the paper: pixels at zoom 1, hundredths of an inch when printed.")]
        public Size DocumentSize { get; set; } = cDesignerOSM.A3;

        /// <summary>
        /// Order matters: later elements are drawn over earlier ones, and ElementAt finds them
        /// first.
        /// </summary>
        [Browsable(false)]
        public List<cObjBaseOSM> Container { get; set; } = new List<cObjBaseOSM>();

        #endregion

        #region runtime only

        [XmlIgnore, Browsable(false)] public string DocumentPath { get; set; } = string.Empty;
        [XmlIgnore, Category("Document"), ReadOnly(true)] public string DocumentFile { get; set; } = string.Empty;
        [XmlIgnore, Browsable(false)] public bool IsSavedOnce { get; set; }
        [XmlIgnore, Browsable(false)] public float Zoom { get; set; } = 1f;
        [XmlIgnore, Browsable(false)] public bool PrinterMode { get; set; }
        [XmlIgnore, Browsable(false)] public bool SimulationIsActive { get; set; }
        [XmlIgnore, Browsable(false)] public cObjBaseOSM SelectedElement { get; set; }
        [XmlIgnore, Browsable(false)] public List<cObjBaseOSM> GroupSelected { get; set; } = new List<cObjBaseOSM>();
        [XmlIgnore, Browsable(false)] public cObjBaseOSM LastElementAdded { get; set; }
        [XmlIgnore, Browsable(false)] public List<cObjBaseOSM> InitialNodesForSimulation { get; set; } = new List<cObjBaseOSM>();
        [XmlIgnore, Browsable(false)] public cDesignerOSM MyParentDesigner { get; set; }
        [XmlIgnore, Browsable(false)] public cProjectOSM MainProject { get; set; }
        [XmlIgnore, Browsable(false)] public cMemory MemVariables { get; set; }
        [XmlIgnore, Browsable(false)] public cMemory MemOPCVariables { get; set; }

        /// <summary>
        /// Hand mode: dragging on the paper pans it.
        /// </summary>
        [XmlIgnore, Browsable(false)] public bool ControlKeyPressedLock { get; set; }
        [XmlIgnore, Browsable(false)] public bool ControlKeyPressed { get; set; }
        [XmlIgnore, Browsable(false)] public bool ShiftKeyPressed { get; set; }
        [XmlIgnore, Browsable(false)] public bool MultiSelectionShiftKeyActive { get; set; }
        [XmlIgnore, Browsable(false)] public bool MultiSelectionCtrlKeyActive { get; set; }
        [XmlIgnore, Browsable(false)] public bool IsDueToUndoCommand { get; set; }

        #endregion

        #region elements

        public cObjBaseOSM Find(int index)
        {
            // Returns the first element with that index, or null.
            return Container.Find(o => o.Index == index);
        }

        private int NextIndex()
        {
            // For example, indexes 1, 4 and 2 give 5. An index is handed out again only after the
            // highest one has been removed.
            return Container.Count == 0 ? 1 : Container.Max(o => o.Index) + 1;
        }

        /// <summary>
        /// Gives the elements their document and project.
        /// </summary>
        public void AttachElements()
        {
            foreach (cObjBaseOSM o in Container)
            {
                o.ParentDocument = MyParentDesigner;
                // An existing project reference is kept when the document has none.
                if (MainProject != null)
                    o.MainProject = MainProject;
            }
        }

        /// <summary>
        /// Adds a new element of that type centred on location, selected.
        /// </summary>
        public cObjBaseOSM CreateElement(ElementTypeOSM type, Point location)
        {
            // Every type is created as a cNodeOSM, with its type set through the base class.
            cNodeOSM node = new cNodeOSM();
            ((cObjBaseOSM)node).NodeType = type;
            node.Index = NextIndex();
            // The name is the part of the menu name before the first '_', followed by the index;
            // for example, "Step_x" with index 3 gives "Step 3".
            node.Name = type == ElementTypeOSM.text ? "Label" : type.MenuName().Split('_')[0] + " " + node.Index;
            node.Location = location;
            node.ParentDocument = MyParentDesigner;
            node.MainProject = MainProject;
            Container.Add(node);
            LastElementAdded = node;
            SelectElement(node, false);
            return node;
        }

        /// <summary>
        /// Joins two nodes with an arrow; null when they cannot be joined (same node, an arrow or a
        /// label at either end, or such an arrow already there).
        /// </summary>
        public cArrowOSM Connect(cObjBaseOSM from, cObjBaseOSM to)
        {
            // A missing variable rules out arrows and labels, as well as null ends and loops.
            if (from == null || to == null || from == to || !from.HasVariable || !to.HasVariable)
                return null;
            List<cArrowOSM> arrows = Container.OfType<cArrowOSM>().ToList();
            // Only an arrow in the same direction counts as a duplicate; the opposite direction is
            // allowed and marked below.
            if (arrows.Exists(a => a.NodeStart == from.Index & a.NodeEnd == to.Index))
                return null;
            cArrowOSM arrow = new cArrowOSM();
            // The index is taken before the arrow is added, so it is one above the highest
            // existing index.
            arrow.Index = NextIndex();
            arrow.Name = "Arrow " + arrow.Index;
            arrow.NodeStart = from.Index;
            arrow.NodeEnd = to.Index;
            arrow.ParentDocument = MyParentDesigner;
            cArrowOSM reverse = arrows.Find(a => a.NodeStart == to.Index & a.NodeEnd == from.Index);
            if (reverse != null)
            {
                // The new arrow and the opposite one are flagged as a pair; Delete clears these
                // flags when one of the pair goes.
                arrow.GoAndBackArrow = true;
                reverse.GoAndBackArrowReverse = true;
            }
            Container.Add(arrow);
            AddToUndoBuffer();
            return arrow;
        }

        /// <summary>
        /// The element under a point of the paper: nodes before arrows, the topmost first.
        /// </summary>
        public cObjBaseOSM ElementAt(Point p)
        {
            // Nodes are tested before arrows, so a node lying over an arrow wins; going backwards
            // returns the topmost element.
            for (int i = Container.Count - 1; i >= 0; i--)
                if (!(Container[i] is cArrowOSM) && Container[i].HitTest(p, this))
                    return Container[i];
            for (int i = Container.Count - 1; i >= 0; i--)
                if (Container[i] is cArrowOSM && Container[i].HitTest(p, this))
                    return Container[i];
            return null;
        }

        public void Draw(Graphics g)
        {
            // Arrows are drawn first so that nodes cover their ends, which matches ElementAt's
            // preference for nodes.
            foreach (cObjBaseOSM o in Container.OfType<cArrowOSM>())
                o.Draw(g, this);
            foreach (cObjBaseOSM o in Container.Where(o => !(o is cArrowOSM)))
                o.Draw(g, this);
        }

        /// <summary>
        /// Draws the document on a printer page (hundredths of an inch, one per pixel at zoom 1).
        /// </summary>
        public void PrintDocument(Graphics g)
        {
            // A printer page (not 96 dpi like a bitmap) places text in points but figures in
            // hundredths of an inch; drawn in points scaled to hundredths, both land where the
            // paper has them. The page keeps its unit and transform for the next page.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            if (g.DpiX != 96)
            {
                g.PageUnit = GraphicsUnit.Point;
                // 0.72 points per hundredth of an inch (72 points to 100 units per inch), so a
                // 100-unit figure prints as 72 points, one inch.
                g.ScaleTransform(0.72f, 0.72f);
            }
            Draw(g);
            g.Restore(state);
        }

        #endregion

        #region selection

        /// <summary>
        /// Selects one element (null clears the selection). With addToGroup the element joins or
        /// leaves the group selection; without it, clicking an element of the group keeps the group.
        /// </summary>
        public void SelectElement(cObjBaseOSM element, bool addToGroup)
        {
            if (element != null && addToGroup)
            {
                // The first group addition pulls in the element already selected: with A selected,
                // a Shift-click on B gives the group [A, B] with B current.
                if (GroupSelected.Count == 0 && SelectedElement != null && SelectedElement != element)
                    GroupSelected.Add(SelectedElement);
                if (GroupSelected.Contains(element))
                {
                    // Adding an element that is already in the group removes it instead; the
                    // current element becomes the last one left, or null.
                    GroupSelected.Remove(element);
                    element.Selected = false;
                    SelectedElement = GroupSelected.LastOrDefault();
                    return;
                }
                GroupSelected.Add(element);
                element.Selected = true;
                SelectedElement = element;
                return;
            }
            // A plain click on a group member keeps the group, so that dragging moves all of it.
            if (element != null && GroupSelected.Contains(element))
            {
                SelectedElement = element;
                return;
            }
            // Every element is deselected, not only the previous group.
            foreach (cObjBaseOSM o in Container)
                o.Selected = false;
            GroupSelected.Clear();
            SelectedElement = element;
            if (element != null)
                element.Selected = true;
        }

        public void AddElementToGroupSelection(cObjBaseOSM element)
        {
            // This prevents duplicates; it does not set the element's Selected flag.
            if (!GroupSelected.Contains(element))
                GroupSelected.Add(element);
        }

        public void SelectAllElements()
        {
            GroupSelected.Clear();
            foreach (cObjBaseOSM o in Container)
            {
                o.Selected = true;
                AddElementToGroupSelection(o);
            }
            // Null when the document is empty.
            SelectedElement = Container.FirstOrDefault();
            Redraw();
        }

        /// <summary>
        /// The selected elements: the group, or the single selection.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public List<cObjBaseOSM> Selection
        {
            get
            {
                if (GroupSelected.Count != 0)
                    return new List<cObjBaseOSM>(GroupSelected);
                List<cObjBaseOSM> one = new List<cObjBaseOSM>();
                if (SelectedElement != null)
                    one.Add(SelectedElement);
                return one;
            }
        }

        /// <summary>
        /// Removes the selection and the arrows that touch it.
        /// </summary>
        public void Delete()
        {
            List<cObjBaseOSM> gone = Selection;
            if (gone.Count == 0)
                return;
            List<int> ids = gone.Select(o => o.Index).ToList();
            // Arrows touching a removed node go too; an arrow that was itself selected may appear
            // twice, which RemoveAll tolerates.
            foreach (cArrowOSM a in Container.OfType<cArrowOSM>())
                if (ids.Contains(a.NodeStart) | ids.Contains(a.NodeEnd))
                    gone.Add(a);
            // A surviving arrow in the opposite direction loses its go-and-back flags.
            foreach (cArrowOSM a in gone.OfType<cArrowOSM>())
                foreach (cArrowOSM b in Container.OfType<cArrowOSM>())
                    if (b.NodeStart == a.NodeEnd & b.NodeEnd == a.NodeStart)
                        b.GoAndBackArrow = b.GoAndBackArrowReverse = false;
            Container.RemoveAll(o => gone.Contains(o));
            SelectElement(null, false);
            // The snapshot is taken after the selection is cleared, so undo restores the elements
            // without any selection.
            AddToUndoBuffer();
            Redraw();
            if (MyParentDesigner != null)
                MyParentDesigner.RaiseEvent(commandType.Update_after_delete_element);
        }

        private void Redraw()
        {
            if (MyParentDesigner != null)
                MyParentDesigner.Redraw();
        }

        #endregion

        #region clipboard and undo

        private static List<cObjBaseOSM> Clone(List<cObjBaseOSM> elements)
        {
            StringWriter sw = new StringWriter();
            // The copies come back in the same order as the originals, which lets index i pair
            // each copy with its source.
            elementsSerializer.Serialize(sw, elements);
            List<cObjBaseOSM> copies = (List<cObjBaseOSM>)elementsSerializer.Deserialize(new StringReader(sw.ToString()));
            for (int i = 0; i < copies.Count; i++)
                KeepOPCLink(elements[i], copies[i]);
            return copies;
        }

        /// <summary>
        /// The OPC link is not in the XML: a copy takes it from the element it was made from.
        /// </summary>
        private static void KeepOPCLink(cObjBaseOSM from, cObjBaseOSM to)
        {
            // The same wrapper object is shared, not duplicated.
            to.OPCWrapper = from.OPCWrapper;
            to.ConnectedToOPCServer = from.ConnectedToOPCServer;
            to.Enable = from.Enable;
        }

        /// <summary>
        /// Copies of the selected elements and of the arrows between them.
        /// </summary>
        public List<tClipboard> CopyToMem()
        {
            // Arrows are taken from Container by their ends, not from the selection, so an arrow
            // is copied only when both of its nodes are.
            List<cObjBaseOSM> nodes = Selection.Where(o => o.CopyPasteable).ToList();
            List<int> ids = nodes.Select(o => o.Index).ToList();
            nodes.AddRange(Container.OfType<cArrowOSM>().Where(a => ids.Contains(a.NodeStart) & ids.Contains(a.NodeEnd)));
            return Clone(nodes).Select(o => new tClipboard { Element = o }).ToList();
        }

        /// <summary>
        /// Adds copies of the clipboard's elements, each with a new index and variable, 20 pixels
        /// aside unless samePosition; they become the selection.
        /// </summary>
        public void PasteFromMem(List<tClipboard> clipboard, bool samePosition)
        {
            if (clipboard == null || clipboard.Count == 0)
                return;
            // Cloned again, so one clipboard can be pasted several times without two pastes
            // sharing objects.
            List<cObjBaseOSM> copies = Clone(clipboard.Select(c => c.Element).ToList());
            Dictionary<int, int> newIndex = new Dictionary<int, int>();
            SelectElement(null, false);
            foreach (cObjBaseOSM o in copies.Where(o => !(o is cArrowOSM)))
            {
                // Each new index is taken after the previous copy was added, so the new indexes
                // are distinct. For example, with 10 as the highest index, nodes 3 and 4 become 11
                // and 12, and an arrow from 3 to 4 becomes 11 to 12 with index 13.
                newIndex[o.Index] = NextIndex();
                o.Index = newIndex[o.Index];
                if (!samePosition)
                    o.Location = new Point(o.Location.X + 20, o.Location.Y + 20);
                // The variable is cleared so that the copy does not share the original's; the
                // project, when present, assigns a new one.
                o.MyVariable = string.Empty;
                o.Marked = false;
                o.ParentDocument = MyParentDesigner;
                Container.Add(o);
                if (MainProject != null)
                    MainProject.AssignMemoryToElement(o, o.IsOPCNode, false);
                // The first pasted node starts a new group (the selection was cleared above), and
                // the rest join it.
                SelectElement(o, true);
            }
            foreach (cArrowOSM a in copies.OfType<cArrowOSM>())
            {
                // An arrow whose end was not pasted is dropped.
                if (!newIndex.ContainsKey(a.NodeStart) || !newIndex.ContainsKey(a.NodeEnd))
                    continue;
                a.NodeStart = newIndex[a.NodeStart];
                a.NodeEnd = newIndex[a.NodeEnd];
                a.Index = NextIndex();
                a.ParentDocument = MyParentDesigner;
                Container.Add(a);
            }
            Redraw();
        }

        /// <summary>
        /// Records the elements as they are now, after the current undo position.
        /// </summary>
        public void AddToUndoBuffer()
        {
            // This runs even during an undo, so lastWithIndex follows the newest objects.
            foreach (cObjBaseOSM o in Container)
                lastWithIndex[o.Index] = o;
            if (IsDueToUndoCommand)
                return;
            StringWriter sw = new StringWriter();
            elementsSerializer.Serialize(sw, Container);
            // A call with no change, such as a click, adds no step.
            if (undoPosition >= 0 && undoBuffer[undoPosition] == sw.ToString())
                return;
            // Redo steps are discarded. For example, with 5 entries and position 2, entries 3 and
            // 4 go, and the new snapshot becomes position 3.
            undoBuffer.RemoveRange(undoPosition + 1, undoBuffer.Count - undoPosition - 1);
            undoBuffer.Add(sw.ToString());
            undoPosition = undoBuffer.Count - 1;
        }

        public void Undo()
        {
            if (undoPosition > 0)
                RestoreUndo(--undoPosition);
        }

        public void Redo()
        {
            if (undoPosition < undoBuffer.Count - 1)
                RestoreUndo(++undoPosition);
        }

        private void RestoreUndo(int position)
        {
            // New objects replace Container, so the selection is cleared below: it would point to
            // the old objects.
            Container = (List<cObjBaseOSM>)elementsSerializer.Deserialize(new StringReader(undoBuffer[position]));
            foreach (cObjBaseOSM o in Container)
            {
                // The restored element takes the OPC link of the object last seen with its index,
                // and then becomes that object itself.
                if (lastWithIndex.ContainsKey(o.Index))
                    KeepOPCLink(lastWithIndex[o.Index], o);
                lastWithIndex[o.Index] = o;
            }
            AttachElements();
            SelectElement(null, false);
            Redraw();
        }

        #endregion

        #region file

        public bool SaveToFile(cDocumentOSM document, string file)
        {
            try
            {
                // The document passed in is saved, not this one; any exception results in false.
                using (StreamWriter sw = new StreamWriter(file))
                {
                    documentSerializer.Serialize(sw, document);
                }
                document.IsSavedOnce = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a document file; null when it cannot be read.
        /// </summary>
        public cDocumentOSM LoadFromFile(string file)
        {
            try
            {
                cDocumentOSM document;
                using (StreamReader sr = new StreamReader(file))
                {
                    document = (cDocumentOSM)documentSerializer.Deserialize(sr);
                }
                document.DocumentFile = Path.GetFileName(file);
                document.DocumentPath = Path.GetDirectoryName(file);
                document.IsSavedOnce = true;
                // XmlSerializer ran the constructor with an empty Container, which recorded an
                // empty snapshot; clearing it makes the loaded contents the first undo step.
                document.undoBuffer.Clear();
                document.undoPosition = -1;
                document.AddToUndoBuffer();
                return document;
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or unreadable XML, gives null, which the
                // designer's Document setter refuses.
                return null;
            }
        }

        #endregion
    }
}
