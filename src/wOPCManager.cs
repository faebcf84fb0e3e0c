using System;
using System.Drawing;
using System.Windows.Forms;
using Selrerex.OPCStateMatic;

namespace OPCSM_Main
{
    /// <summary>
    /// OPC manager: the state of the connection with the project's OPC server.
    /// </summary>
    public class wOPCManager : Form
    {
        private Label lblState = new Label();

        public wOPCManager()
        {
            Text = "OPC manager";
            Size = new Size(300, 120);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            lblState.Dock = DockStyle.Fill;
            lblState.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblState);
            ActiveServerConnectionIndicator(false);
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
        /// Shows whether the project's OPC server is connected, and its name when it is.
        /// </summary>
        public void ActiveServerConnectionIndicator(bool connected)
        {
            lblState.Text = "Disconnected";
            if (connected)
            {
                cProjectOSM project = mainForm.Instance.MainProject;
                lblState.Text = project == null ? "Connected" : "Connected to " + project.OPCServerConnection;
            }
            lblState.BackColor = connected ? Color.LightGreen : Color.LightCoral;
        }
    }
}
