/*
 * Lists the ID and value of each entry in the main project's memory. A 250 ms timer rebuilds the
 * list, but only while the form is visible. Unlike the error list, showing the form does not fill
 * it at once: rows appear at the first tick, unless UpdateVarList is called directly. A close by
 * the user only hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrerex.OPCStateMatic;

namespace OPCSM_Main
{
    /// <summary>
    /// Variable viewer: each variable of the project memory and its value, refreshed while shown.
    /// </summary>
    public class wVarView : Form
    {
        private static mainForm frmMain = mainForm.Instance;
        private ListView lstVariables = new ListView();
        private Timer refreshTimer = new Timer();

        public wVarView()
        {
            Text = "Variable viewer";
            Size = new Size(300, 400);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            TopMost = true;
            lstVariables.View = View.Details;
            lstVariables.FullRowSelect = true;
            lstVariables.Dock = DockStyle.Fill;
            lstVariables.Columns.Add("Variable", 120);
            lstVariables.Columns.Add("Value", 140);
            Controls.Add(lstVariables);
            refreshTimer.Interval = 250;
            refreshTimer.Tick += (s, e) => UpdateVarList();
            // Runs the timer only while shown, with no immediate refresh when it appears.
            VisibleChanged += (s, e) => refreshTimer.Enabled = Visible;
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>
        /// Fills the list from the project memory.
        /// </summary>
        public void UpdateVarList()
        {
            lstVariables.BeginUpdate();
            lstVariables.Items.Clear();
            // With no project the list is left empty.
            if (frmMain.MainProject != null)
            {
                // One row per memory entry, in container order, rebuilt from scratch on each tick.
                foreach (cMemory.tMemory m in frmMain.MainProject.Mem.Container)
                    lstVariables.Items.Add(new ListViewItem(new[] { m.ID, m.Value }));
            }
            lstVariables.EndUpdate();
        }
    }
}
