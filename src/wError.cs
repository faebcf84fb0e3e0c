/*
 * Shows one row for each node, in any designer document of the main project, that is marked as
 * error: its document name, node name and error text. A 500 ms timer rebuilds the whole list, but
 * only while the form is visible. Closing it by the user only hides it, so the same instance can
 * be shown again later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;

namespace OPCSM_Main
{
    /// <summary>
    /// Error list: the nodes of the project marked as error in a run, and why, refreshed while shown.
    /// </summary>
    public class wError : Form
    {
        private static mainForm frmMain = mainForm.Instance;
        private ListView lstErrors = new ListView();
        private Timer refreshTimer = new Timer();

        public wError()
        {
            Text = "Error list";
            Size = new Size(500, 250);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            TopMost = true;
            lstErrors.View = View.Details;
            lstErrors.FullRowSelect = true;
            lstErrors.Dock = DockStyle.Fill;
            lstErrors.Columns.Add("Document", 90);
            lstErrors.Columns.Add("Node", 110);
            lstErrors.Columns.Add("Error", 280);
            Controls.Add(lstErrors);
            refreshTimer.Interval = 500;
            refreshTimer.Tick += (s, e) => UpdateErrorList();
            // The timer runs only while shown, and showing fills the list at once instead of
            // waiting up to 500 ms for the first tick.
            VisibleChanged += (s, e) => { refreshTimer.Enabled = Visible; if (Visible) UpdateErrorList(); };
            FormClosing += (s, e) =>
            {
                // Only a close by the user becomes a hide; other close reasons still close the
                // form.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        public void UpdateErrorList()
        {
            // The list is cleared and refilled on every call, so a selected row does not survive a
            // refresh.
            lstErrors.BeginUpdate();
            lstErrors.Items.Clear();
            // With no project open the list stays empty.
            if (frmMain.MainProject != null)
            {
                // Rows follow designer order, then node order within each document.
                foreach (cDesignerOSM designer in frmMain.MainProject.Container)
                    foreach (cObjBaseOSM o in designer.Document.Container)
                        if (o.MarkedAsError)
                            lstErrors.Items.Add(new ListViewItem(new[] { designer.Document.Name, o.Name, o.ErrorText }));
            }
            lstErrors.EndUpdate();
        }
    }
}
