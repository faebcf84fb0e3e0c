using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace OPCSM_Main
{
    /// <summary>
    /// Debug console: the lines the main window writes and those the simulator sends through
    /// cMessages. Lines are gathered and shown by a short refresh timer.
    /// </summary>
    public class wDebug : Form
    {
        private TextBox txtConsole = new TextBox();
        private Timer refreshTimer = new Timer();
        private StringBuilder pending = new StringBuilder();

        public wDebug()
        {
            Text = "Debug console";
            Size = new Size(600, 300);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            txtConsole.Multiline = true;
            txtConsole.ReadOnly = true;
            txtConsole.ScrollBars = ScrollBars.Vertical;
            txtConsole.Dock = DockStyle.Fill;
            txtConsole.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            Controls.Add(txtConsole);
            refreshTimer.Interval = 200;
            refreshTimer.Tick += (s, e) => RefreshConsole();
            cMessages.Instance.HandleMessage += (s, e) => WriteDebugLine(((cMessagesEventsArgs)e).Message);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        public void WriteDebugLine(string line)
        {
            pending.AppendLine(line);
            refreshTimer.Start();
        }

        /// <summary>
        /// Shows what is pending and stops refreshing until the next line.
        /// </summary>
        public void StopRefreshConsole()
        {
            refreshTimer.Stop();
            RefreshConsole();
        }

        private void RefreshConsole()
        {
            if (pending.Length == 0)
            {
                refreshTimer.Stop();
                return;
            }
            txtConsole.AppendText(pending.ToString());
            pending.Clear();
        }
    }
}
