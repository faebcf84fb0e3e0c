/*
 * Shows a property grid for whatever the main form marks as being edited: the active document, the
 * project, or the selected elements. It reads the main form's ActiveDocument and GlobalVariables
 * flags through frmMain. UpdateGridProperties picks what to show and refills the combo box with
 * the document's nodes. Picking a combo entry parses the node's Index back out of the entry text
 * and shows that node through UpdateGridPropertiesOfList. Grid edits make the document recompute
 * its paper size and the main form refresh its explorer. A close by the user only hides the
 * window, so it can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;

namespace OPCSM_Main
{
    public class wProperty : Form
    {
        public static wProperty Instance { get; set; }

        /// <summary>
        /// This is read once, when the class is first initialized, so mainForm.Instance must
        /// already be set by then, and later changes to it are not seen.
        /// </summary>
        private static mainForm frmMain = mainForm.Instance;

        /// <summary>
        /// This caches the designer whose data is on show. Both update methods refresh it, and the
        /// grid's change handler uses it to resize the paper.
        /// </summary>
        cDesignerOSM ActiveDocument;

        /// <summary>
        /// This is set to the document's size each time the document itself is put in the grid.
        /// </summary>
        Size originalPropertySize = new Size(0, 0);
        int gridDownLocationOffsetY = 0;

        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbListElements;
        private Label lblWindow;
        private Label lblObject;
        private PropertyGrid gridElementProperties;

		public wProperty()
		{
			InitializeComponent();
		}

		private void Property_window_Load(object sender, EventArgs e)
		{
            UpdateWindowSize();
            UpdateGridProperties();
            LoadNodesInComboBox();

            // These handlers are attached at load rather than in InitializeComponent, so they only
            // start firing after the first fill above.
            this.GotFocus += WProperty_GotFocus;
            this.MouseCaptureChanged += WProperty_MouseCaptureChanged;
            this.FormClosing += WProperty_FormClosing;

        }

        private void WProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user becomes a hide. Other close reasons, such as the
            // application exiting, let the form close normally.
            if(e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }


        }

        private void WProperty_MouseCaptureChanged(object sender, EventArgs e)
        {
            UpdateGridProperties();
            LoadNodesInComboBox();
        }

        /// <summary>
        /// Focus is the point where the grid is brought back in step with the main form's current
        /// selection.
        /// </summary>
        private void WProperty_GotFocus(object sender, EventArgs e)
        {
            UpdateGridProperties();
            LoadNodesInComboBox();
        }

		public void LoadNodesInComboBox()
		{
			// The list is cleared before the null check, so it ends up empty rather than stale
			// when no document is open.
			this.cmbListElements.Items.Clear();
			if (frmMain.ActiveDocument == null)
				return;

			foreach (cObjBaseOSM node in frmMain.ActiveDocument.Document.Container)
            {
                // Every container entry is cast to cNodeOSM, and nodes of type NONE are left out
                // of the list.
                if ( ((cNodeOSM)node).NodeType != cNodeOSM.NODE_TYPE.NONE)
                {
                    // Each entry ends with the element's Index between angle brackets; the
                    // selection handler parses the number back out of that text, so the format
                    // must keep " <Index>" at its end.
                    cmbListElements.Items.Add(node.Name + " [" + node.MyVariable + "] - " + ((cNodeOSM)node).NodeType + " <" + node.Index + ">");
                }
            }

		}

        public void UpdateGridProperties()
        {
            // The order of precedence is: the document flag (only while a document is active),
            // then the project flag, then the selected element.
            var p = frmMain.GlobalVariables;

            cmbListElements.Text = "";
            LoadNodesInComboBox();

            ActiveDocument = frmMain.ActiveDocument;

            if (p.isDocumentProperty && ActiveDocument != null)
            {
                this.lblWindow.Text = ActiveDocument.Document.Name;
                this.lblObject.Text = "Document";

                gridElementProperties.SelectedObject = ActiveDocument.Document;

                originalPropertySize = ActiveDocument.Document.DocumentSize;
            }
            else if (p.isProjectProperty)
            {
                this.lblWindow.Text = frmMain.MainProject.Name;
                this.lblObject.Text = "Project";

                gridElementProperties.SelectedObject = frmMain.MainProject;
            }
            else
            {
                if (ActiveDocument != null)
                {
                    this.lblWindow.Text = ActiveDocument.Document.Name;

                    if (ActiveDocument.Document.SelectedElement != null)
                    {
                        if (((cNodeOSM)ActiveDocument.Document.SelectedElement).NodeType != cNodeOSM.NODE_TYPE.NONE)
                        {
                            this.lblObject.Text = ActiveDocument.Document.SelectedElement.Name;

                            // With more than one element in the group selection, the grid edits
                            // all of them at once. This only happens when SelectedElement is set
                            // and is not of type NONE.
                            if (ActiveDocument.Document.GroupSelected.Count > 1)
                            {
                                gridElementProperties.SelectedObjects = ConvertToArray(ActiveDocument.Document.GroupSelected);
                            }
                            else
                            {
                                // The element's opclistwasfilled flag is reset each time the
                                // element is shown alone, but not for group selections.
                                ActiveDocument.Document.SelectedElement.opclistwasfilled = false;

                                gridElementProperties.SelectedObject = ActiveDocument.Document.SelectedElement;
                            }

                        }
                    }
                }
            }

        }

        public void UpdateGridPropertiesOfList(cObjBaseOSM elementSelected)
        {
            // The document comes from the element rather than from the main form.
            ActiveDocument = elementSelected.ParentDocument;

            if (ActiveDocument != null)
            {
                this.lblWindow.Text = ActiveDocument.Document.Name;

                if (elementSelected != null)
                {
                    this.lblObject.Text = elementSelected.Name;

                    gridElementProperties.SelectedObject = elementSelected;

                }
            }

        }

        /// <summary>
        /// This copies the list in order into the object array that SelectedObjects takes. An empty
        /// list gives an empty array.
        /// </summary>
        private object[] ConvertToArray(List<cObjBaseOSM> container)
        {
            
            object[] array = new Object[container.Count]; 
            
            int i = 0;
            foreach (cObjBaseOSM element in container)
            {
                array[i] = element;
                i++;
            }

            return array;
        }

        private void Property_window_SizeChanged(object sender, EventArgs e)
        {
            UpdateWindowSize();
        }

        private void UpdateWindowSize()
        {
            // The offsets leave room for the frame, and for the labels and combo box above the
            // grid, which starts at y 45. For example, a 300×550 form gives a 282×470 grid and a
            // 282-wide combo box.
            gridElementProperties.Width = this.Size.Width - 18;
            gridElementProperties.Height = this.Size.Height - 80;

            cmbListElements.Width = this.Size.Width - 18;
        }

        private void gridElementProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // This uses the cached ActiveDocument, so an earlier update must have set it before
            // any property is edited.
            ActiveDocument.UpdatePaperSize();
            frmMain.UpdateExplorerWindow();
        }

        private void wProperty_MouseEnter(object sender, EventArgs e)
        {

           
        }

        private void wProperty_Shown(object sender, EventArgs e)
        {

            
        }

        private void gridElementProperties_MouseHover(object sender, EventArgs e)
        {
        }

        private void wProperty_MouseCaptureChanged_1(object sender, EventArgs e)
        {

        }

        private void wProperty_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbListElements = new ComboBox();
            this.lblWindow = new Label();
            this.lblObject = new Label();
            this.gridElementProperties = new PropertyGrid();
            this.SuspendLayout();
            // 
            // cmbListElements
            // 
            this.cmbListElements.FlatStyle = FlatStyle.Flat;
            this.cmbListElements.FormattingEnabled = true;
            this.cmbListElements.Location = new Point(1, 18);
            this.cmbListElements.Name = "cmbListElements";
            this.cmbListElements.Size = new Size(282, 21);
            this.cmbListElements.TabIndex = 1;
            this.cmbListElements.SelectedIndexChanged += new EventHandler(this.cmbListElements_SelectedIndexChanged);
            // 
            // lblWindow
            // 
            this.lblWindow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblWindow.Location = new Point(1, 1);
            this.lblWindow.Name = "lblWindow";
            this.lblWindow.Size = new Size(135, 14);
            this.lblWindow.TabIndex = 2;
            this.lblWindow.Text = "...";
            // 
            // lblObject
            // 
            this.lblObject.Location = new Point(142, 0);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new Size(140, 15);
            this.lblObject.TabIndex = 3;
            this.lblObject.Text = "...";
            // 
            // gridElementProperties
            // 
            this.gridElementProperties.CategoryForeColor = SystemColors.InactiveCaptionText;
            this.gridElementProperties.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridElementProperties.Location = new Point(1, 45);
            this.gridElementProperties.Name = "gridElementProperties";
            this.gridElementProperties.Size = new Size(281, 457);
            this.gridElementProperties.TabIndex = 4;
            this.gridElementProperties.PropertyValueChanged += new PropertyValueChangedEventHandler(this.gridElementProperties_PropertyValueChanged);
            this.gridElementProperties.MouseHover += new EventHandler(this.gridElementProperties_MouseHover);
            // 
            // wProperty
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 503);
            this.Controls.Add(this.gridElementProperties);
            this.Controls.Add(this.lblObject);
            this.Controls.Add(this.lblWindow);
            this.Controls.Add(this.cmbListElements);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wProperty";
            this.Text = "Properties";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.wProperty_FormClosed);
            this.Load += new EventHandler(this.Property_window_Load);
            this.Shown += new EventHandler(this.wProperty_Shown);
            this.SizeChanged += new EventHandler(this.Property_window_SizeChanged);
            this.MouseCaptureChanged += new EventHandler(this.wProperty_MouseCaptureChanged_1);
            this.MouseEnter += new EventHandler(this.wProperty_MouseEnter);
            this.ResumeLayout(false);
        }

        private void cmbListElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            cObjBaseOSM objectSelected = null;

            if (cmbListElements.SelectedItem == null)
            {
                return;
            }

            // The group takes the number in the "<...>" pair that ends the entry, e.g. "Start [X1] -
            // STEP <12>" gives "12", even when a name holds '<'.
            string objectName = Regex.Match((string)cmbListElements.SelectedItem, "\\<(\\d+)\\>$").Groups[1].Value;
            // The lookup runs in the main form's active document, the same document the list was
            // filled from. For the entry "Start [X1] - STEP <12>", ID is 12.
            int ID = Convert.ToInt32(objectName);
            objectSelected = frmMain.ActiveDocument.Document.Container.Find(node => node.Index == ID);

            // If no node has that Index, the grid keeps showing its previous object.
            if (objectSelected != null)
            {
                UpdateGridPropertiesOfList(objectSelected);
            }

        }
    }
}
