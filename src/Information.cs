using System;
using System.Drawing;
using System.Windows.Forms;

namespace OPCSM_Main
{
    /// <summary>
    /// A small window that tells the user what the program is doing: Title is its caption and
    /// MessageText its message.
    /// </summary>
    public class Information : Form
    {
        private Label lblMessage = new Label();

        public Information()
        {
            Size = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblMessage);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string MessageText
        {
            get { return lblMessage.Text; }
            set
            {
                lblMessage.Text = value;
                Refresh();
            }
        }
    }
}
