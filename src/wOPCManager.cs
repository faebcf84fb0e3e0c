using System;
using System.Drawing;
using System.Windows.Forms;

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

        public void ActiveServerConnectionIndicator(bool connected)
        {
            lblState.Text = connected ? "Connected" : "Disconnected";
            lblState.BackColor = connected ? Color.LightGreen : Color.LightCoral;
        }
    }
}
