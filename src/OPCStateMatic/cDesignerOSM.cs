/*
 * Turns mouse and key input on a double-buffered panel into edits of a cDocumentOSM, converting
 * window pixels to paper units by dividing by the document's zoom. A mouse-down records the
 * element under the cursor and starts one of three gestures: panning in hand mode, dragging the
 * selection with the left button, or linking with the right button. The matching move handler
 * carries the gesture on, and the mouse-up finishes it: moved elements are snapped and one undo
 * step is recorded, or the two nodes are joined. Focus, selection and menu requests go out to
 * other windows as commandType values through ExternalEvent. For a zoom change, Document.Zoom is
 * set, then UpdatePositionWindow (which still reads the old zoom from the paper's width), then
 * CenterWindow.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Selrerex.OPCStateMatic.Elements;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// The MDI child window that shows and edits one document on its paper. Left button: select
    /// (Shift or Ctrl adds to the selection) and drag; in hand mode, drag the paper. Right button:
    /// drag from one node to another to join them with an arrow, or click for the node, group or
    /// document menu. During a run a click on a Button node toggles its variable.
    /// </summary>
    public class cDesignerOSM : Form
    {
        /// <summary>
        /// A3 landscape in hundredths of an inch, one pixel each at zoom 1.
        /// </summary>
        public static Size A3 = new Size(1654, 1169);

        /// <summary>
        /// Snapping rounds to multiples of this step, and the grid dots are drawn at twice this
        /// step.
        /// </summary>
        private const int GridStep = 10;
        private cDocumentOSM document;
        private Paper paper = new Paper();
        /// <summary>
        /// Last mouse position in paper units; a non-menu AddElement before any mouse activity
        /// places the element at (100,100).
        /// </summary>
        private Point lastPoint = new Point(100, 100);
        /// <summary>
        /// In paper units while dragging elements, but in screen pixels while panning.
        /// </summary>
        private Point dragStart;
        /// <summary>
        /// The scroll offset as positive numbers when panning began.
        /// </summary>
        private Point scrollStart;
        private bool dragging = false;
        /// <summary>
        /// Set only after a non-zero move, so a click without motion records no undo step.
        /// </summary>
        private bool moved = false;
        private bool panning = false;
        /// <summary>
        /// The node a right-button drag started on; while it is set, a dashed line is painted to
        /// linkEnd.
        /// </summary>
        private cObjBaseOSM linkStart = null;
        private Point linkEnd;
        /// <summary>
        /// Counts menu insertions so that new elements are laid out on an 8 by 8 pattern instead of
        /// stacking.
        /// </summary>
        private int menuInsertions = 0;
        /// <summary>
        /// The paper point, in zoom-1 units, that was at the window's centre; UpdatePositionWindow
        /// saves it and CenterWindow uses it.
        /// </summary>
        private PointF viewCentre;

        public event cProcessEvents ExternalEvent;

        /// <summary>
        /// Double buffered surface the document is drawn on.
        /// </summary>
        private class Paper : Panel
        {
            public Paper()
            {
                // Double buffering keeps the paper from flickering when it is redrawn on every
                // mouse move.
                DoubleBuffered = true;
                BackColor = Color.White;
            }
        }

        public cDesignerOSM()
        {
            // KeyPreview lets OnKeyDown see the keys even while the paper panel has focus.
            AutoScroll = true;
            BackColor = Color.DarkGray;
            KeyPreview = true;
            paper.Location = new Point(0, 0);
            paper.Paint += Paper_Paint;
            paper.MouseDown += Paper_MouseDown;
            paper.MouseMove += Paper_MouseMove;
            paper.MouseUp += Paper_MouseUp;
            Controls.Add(paper);
            // Assigning a blank document here means Document is never null afterwards, because the
            // setter throws on null.
            Document = new cDocumentOSM();
            Activated += (s, e) => { IsActive = true; RaiseEvent(commandType.Get_focus); };
            // Prepare_lost_focus is always raised before Lost_focus.
            Deactivate += (s, e) => { RaiseEvent(commandType.Prepare_lost_focus); RaiseEvent(commandType.Lost_focus); };
            FormClosing += CDesignerOSM_FormClosing;
        }

        public cDocumentOSM Document
        {
            get { return document; }
            set
            {
                // LoadFromFile gives null for a file that is not a document.
                if (value == null)
                    throw new InvalidDataException("The file is not a readable document.");
                // The designer is set before AttachElements, which copies MyParentDesigner onto
                // every element.
                document = value;
                document.MyParentDesigner = this;
                document.AttachElements();
                // An empty name keeps the window's current caption.
                if (document.Name != string.Empty)
                    Text = document.Name;
                UpdatePaperSize();
            }
        }

        public bool SnapToGrid { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Size of the paper in hundredths of an inch: the document's size.
        /// </summary>
        public Size SizePaper
        {
            get { return Document.DocumentSize; }
            set
            {
                Document.DocumentSize = value;
                UpdatePaperSize();
            }
        }

        public void RaiseEvent(commandType command)
        {
            // The handler is copied to a local variable, so an unsubscribe between the check and
            // the call cannot leave it null.
            cProcessEvents handler = ExternalEvent;
            if (handler != null)
                handler(this, new cEventArgs(command));
        }

        /// <summary>
        /// A user close only hides the document; the project closes it for good.
        /// </summary>
        private void CDesignerOSM_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the MDI parent closing, let the window close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                RaiseEvent(commandType.Update_explorer_window);
            }
        }

        /// <summary>
        /// Adds a new element: from a menu at the next free place of the visible paper, otherwise
        /// where the mouse last was.
        /// </summary>
        public void AddElement(ElementTypeOSM type, bool commandFromMenu)
        {
            Point p = lastPoint;
            if (commandFromMenu)
            {
                // The paper's location is negative when the window is scrolled, so negating it
                // gives the visible top-left corner; ToPaper then converts it to paper units.
                Point view = ToPaper(new Point(-paper.Left, -paper.Top));
                // With menuInsertions 9, the column is 9 % 8 = 1 and the row is 9 / 8 = 1, so the
                // element goes to (140,150) from that corner; after 64 insertions the pattern
                // repeats.
                p = new Point(view.X + 80 + (menuInsertions % 8) * 60, view.Y + 80 + (menuInsertions / 8 % 8) * 70);
                menuInsertions++;
            }
            Document.CreateElement(type, Snap(p));
            Redraw();
            RaiseEvent(commandType.Update_explorer_window);
        }

        public void Redraw()
        {
            paper.Invalidate();
        }

        /// <summary>
        /// Sizes the paper to the document at the current zoom.
        /// </summary>
        public void UpdatePositionWindow()
        {
            // The zoom the paper is still drawn at, taken from its width and not from
            // Document.Zoom, which may already hold the new value. For example, a width of 3308
            // for a document 1654 wide gives 2. Max guards against division by zero.
            float shownZoom = paper.Width / (float)Math.Max(1, Document.DocumentSize.Width);
            // A zero-width paper gives 0, and the previous centre is then kept.
            if (shownZoom > 0)
                viewCentre = new PointF((-paper.Left + ClientSize.Width / 2f) / shownZoom, (-paper.Top + ClientSize.Height / 2f) / shownZoom);
            paper.Size = new Size((int)(Document.DocumentSize.Width * Document.Zoom), (int)(Document.DocumentSize.Height * Document.Zoom));
        }

        /// <summary>
        /// Scrolls so that the point of the paper that was in the middle of the window before the
        /// zoom changed is there again.
        /// </summary>
        public void CenterWindow()
        {
            // For example, a centre of (800,600) at zoom 2 in a 1000 by 800 client area scrolls to
            // (1100,800).
            AutoScrollPosition = new Point((int)(viewCentre.X * Document.Zoom - ClientSize.Width / 2f), (int)(viewCentre.Y * Document.Zoom - ClientSize.Height / 2f));
        }

        public void UpdatePaperSize()
        {
            UpdatePositionWindow();
            Redraw();
        }

        private Point ToPaper(Point p)
        {
            // Integer conversion truncates, so several pixels at high zoom map to the same paper
            // point.
            return new Point((int)(p.X / Document.Zoom), (int)(p.Y / Document.Zoom));
        }

        private Point Snap(Point p)
        {
            if (!SnapToGrid)
                return p;
            // Math.Round rounds halves to even: (34,45) gives 3.4 and 4.5, which become 3 and 4,
            // so the point snaps to (30,40).
            return new Point((int)Math.Round(p.X / (double)GridStep) * GridStep, (int)Math.Round(p.Y / (double)GridStep) * GridStep);
        }

        private void Paper_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // From here on, everything is drawn in paper units and scaled to the zoom.
            g.ScaleTransform(Document.Zoom, Document.Zoom);
            // Below zoom 0.6 the dots would crowd together, and printer mode leaves them out.
            if (SnapToGrid && !Document.PrinterMode && Document.Zoom >= 0.6f)
            {
                for (int x = 0; x < Document.DocumentSize.Width; x += GridStep * 2)
                    for (int y = 0; y < Document.DocumentSize.Height; y += GridStep * 2)
                        g.FillRectangle(Brushes.LightGray, x, y, 1, 1);
            }
            Document.Draw(g);
            // The link line is drawn after the document so that it stays on top.
            if (linkStart != null)
            {
                using (Pen pen = new Pen(Color.Blue) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawLine(pen, linkStart.Location, linkEnd);
            }
        }

        private bool MultiSelection
        {
            get
            {
                // True either when the document's multi-selection flags are set (OnKeyDown sets
                // them) or when Shift or Ctrl is held right now.
                return Document.MultiSelectionShiftKeyActive | Document.MultiSelectionCtrlKeyActive
                    | (Control.ModifierKeys & (Keys.Shift | Keys.Control)) != 0;
            }
        }

        private void Paper_MouseDown(object sender, MouseEventArgs e)
        {
            Point p = ToPaper(e.Location);
            lastPoint = p;
            dragStart = p;
            moved = false;
            cObjBaseOSM hit = Document.ElementAt(p);

            if (e.Button == MouseButtons.Left)
            {
                // Hand mode comes before everything else, so nothing is selected while panning.
                if (Document.ControlKeyPressedLock)
                {
                    panning = true;
                    // Screen coordinates are used because the paper moves under the cursor as it
                    // scrolls, so e.Location would shift along with it.
                    dragStart = Cursor.Position;
                    // The AutoScrollPosition getter returns negative values, so they are negated
                    // here.
                    scrollStart = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
                    return;
                }
                if (Document.SimulationIsActive)
                {
                    if (hit != null && hit.NodeType == ElementTypeOSM.button && Document.MainProject != null)
                    {
                        cMemory mem = Document.MainProject.Mem;
                        // Any non-zero value becomes "0", and zero becomes "1".
                        mem.Write(hit.MyVariable, mem.ReadNumber(hit.MyVariable) != 0 ? "0" : "1");
                        Redraw();
                    }
                    // During a run a left click never selects or drags.
                    return;
                }
                Document.SelectElement(hit, hit != null && MultiSelection);
                dragging = hit != null;
                Redraw();
                RaiseEvent(commandType.Update_after_focus_change);
            }
            else if (e.Button == MouseButtons.Right && !Document.SimulationIsActive)
            {
                // The link starts only on a node that has a variable; Connect checks the same
                // conditions again.
                if (hit != null && !(hit is cArrowOSM) && hit.HasVariable)
                {
                    linkStart = hit;
                    linkEnd = p;
                }
            }
        }

        private void Paper_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = ToPaper(e.Location);
            if (panning)
            {
                Point c = Cursor.Position;
                // For example, with scrollStart (200,100) and the cursor moved 30 pixels to the
                // right, the scroll becomes (170,100), so the paper follows the hand.
                AutoScrollPosition = new Point(scrollStart.X - (c.X - dragStart.X), scrollStart.Y - (c.Y - dragStart.Y));
                return;
            }
            lastPoint = p;
            if (dragging && e.Button == MouseButtons.Left)
            {
                int dx = p.X - dragStart.X, dy = p.Y - dragStart.Y;
                // The movement is in paper units, so at high zoom small mouse moves can truncate
                // to zero and are skipped.
                if (dx == 0 & dy == 0)
                    return;
                foreach (cObjBaseOSM o in Document.Selection)
                    if (!(o is cArrowOSM))
                        o.Location = new Point(o.Location.X + dx, o.Location.Y + dy);
                // Moving dragStart forward means each event adds only the step since the previous
                // one.
                dragStart = p;
                moved = true;
                Redraw();
            }
            if (linkStart != null)
            {
                linkEnd = p;
                Redraw();
            }
        }

        private void Paper_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = ToPaper(e.Location);
            if (panning)
            {
                panning = false;
                return;
            }
            if (e.Button == MouseButtons.Left && dragging)
            {
                dragging = false;
                if (moved)
                {
                    // Snapping only at release keeps the drag smooth, and the whole drag becomes
                    // one undo step.
                    foreach (cObjBaseOSM o in Document.Selection)
                        o.Location = Snap(o.Location);
                    Document.AddToUndoBuffer();
                    Redraw();
                }
            }
            else if (e.Button == MouseButtons.Right && !Document.SimulationIsActive)
            {
                cObjBaseOSM start = linkStart;
                // Cleared before any branch, so the dashed line disappears at the next paint
                // whatever happens.
                linkStart = null;
                cObjBaseOSM hit = Document.ElementAt(p);
                // A right click without a drag ends on its own start node and falls through to the
                // menus.
                if (start != null && hit != null && hit != start)
                {
                    // Connect may refuse (for example a duplicate arrow); no menu is shown in
                    // either case.
                    Document.Connect(start, hit);
                    Redraw();
                    return;
                }
                lastPoint = p;
                // A right click on a member of a multi-element group keeps the group and asks for
                // its menu.
                if (hit != null && Document.GroupSelected.Count > 1 && Document.GroupSelected.Contains(hit))
                {
                    RaiseEvent(commandType.Assign);
                }
                else if (hit != null)
                {
                    Document.SelectElement(hit, false);
                    Redraw();
                    RaiseEvent(commandType.Update_after_focus_change);
                    RaiseEvent(commandType.Connect);
                }
                else
                {
                    Document.SelectElement(null, false);
                    Redraw();
                    RaiseEvent(commandType.Update_after_focus_change);
                    RaiseEvent(commandType.Display);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // These flags are set here and read by MultiSelection.
            if (e.KeyCode == Keys.ShiftKey)
            {
                Document.ShiftKeyPressed = true;
                Document.MultiSelectionShiftKeyActive = true;
            }
            if (e.KeyCode == Keys.ControlKey)
            {
                Document.ControlKeyPressed = true;
                Document.MultiSelectionCtrlKeyActive = true;
            }
            base.OnKeyDown(e);
        }
    }
}
