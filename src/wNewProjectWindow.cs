/*
 * Collects the title, base folder, optional new subfolder name and file name for a new project,
 * then writes them into the main form's project. It creates the subfolder if asked, adds a
 * document, saves, and refreshes the main menus. Each Load resets the defaults. A user close only
 * hides the form, so the same instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;

using OPCSM_Main;

namespace OPCSM_Main
{
    public class wNewProjectWindow : Form
    {
        private static mainForm frmMain = mainForm.Instance;
        public static wNewProjectWindow Instance { get; set; }
        private Button btnOk;
        private Label label1;
        private TextBox txtTitleProject;
        private Label label2;
        private TextBox txtPathProject;
        private Button btnFileDialog;
        private Label label3;
        private TextBox txtFilenameProject;
        private CheckBox chkCreateDirectory;
        private TextBox txtProjectDirectory;
        private Label label4;
        private System.ComponentModel.IContainer components = null;

        public wNewProjectWindow()
        {
            InitializeComponent();
        }

        private void wNewProjectWindow_Load(object sender, EventArgs e)
        {
            txtPathProject.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Appends a 14-digit timestamp running from year to second, so default names from
            // different seconds differ.
            txtProjectDirectory.Text = "Project_" + string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
            txtFilenameProject.Text = "project_1";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            frmMain.MainProject.Path = txtPathProject.Text;
            frmMain.MainProject.Title = txtTitleProject.Text;
            // File adds ".prj" to the typed name and Name keeps it bare; for example project_1
            // gives project_1.prj.
            frmMain.MainProject.File = txtFilenameProject.Text + ".prj";
            frmMain.MainProject.Name = txtFilenameProject.Text;

            if (chkCreateDirectory.Checked)
            {
                try
                {
                    // Path moves to the new subfolder only when CreateDirectory succeeds. On
                    // failure the project stays in the base folder and the steps below still run.
                    string DirectoryToCreate = txtPathProject.Text + @"\" + txtProjectDirectory.Text;
                    Directory.CreateDirectory(DirectoryToCreate);
                    frmMain.MainProject.Path = DirectoryToCreate;
                }
                catch (Exception except)
                {
                    MessageBox.Show("The new folder hasn't been created.", "Error in project", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Path, Title, File and Name are all set before these calls.
            frmMain.AddDocumentToProject();

            try
            {
                frmMain.SaveProjectComplete(false);
            }
            catch (Exception exp)
            {
                MessageBox.Show("The new folder hasn't been created.", "Error in project", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            frmMain.checkMenuStatus();

            this.Hide();
        }

        /// <summary>
        /// Cancelling a user close keeps the instance alive for reuse; any other close reason lets
        /// the form close.
        /// </summary>
        private void wNewProjectWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Choosing a folder clears the directory name and unchecks creation, so the project goes
        /// straight into that folder. Cancelling the dialog leaves every field as it was.
        /// </summary>
        private void btnFileDialog_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            DialogResult result = folder.ShowDialog();
            folder.Dispose();

            if (result != DialogResult.OK)
                return;

            txtPathProject.Text = folder.SelectedPath;
            txtProjectDirectory.Text = string.Empty;
            chkCreateDirectory.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitleProject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPathProject = new System.Windows.Forms.TextBox();
            this.btnFileDialog = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFilenameProject = new System.Windows.Forms.TextBox();
            this.chkCreateDirectory = new System.Windows.Forms.CheckBox();
            this.txtProjectDirectory = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(524, 165);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(96, 26);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Create";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Project tittle";
            // 
            // txtTitleProject
            // 
            this.txtTitleProject.Location = new System.Drawing.Point(118, 14);
            this.txtTitleProject.Name = "txtTitleProject";
            this.txtTitleProject.Size = new System.Drawing.Size(502, 20);
            this.txtTitleProject.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Path of the project";
            // 
            // txtPathProject
            // 
            this.txtPathProject.Location = new System.Drawing.Point(118, 61);
            this.txtPathProject.Name = "txtPathProject";
            this.txtPathProject.Size = new System.Drawing.Size(466, 20);
            this.txtPathProject.TabIndex = 4;
            // 
            // btnFileDialog
            // 
            this.btnFileDialog.Location = new System.Drawing.Point(590, 61);
            this.btnFileDialog.Name = "btnFileDialog";
            this.btnFileDialog.Size = new System.Drawing.Size(30, 20);
            this.btnFileDialog.TabIndex = 5;
            this.btnFileDialog.Text = "...";
            this.btnFileDialog.UseVisualStyleBackColor = true;
            this.btnFileDialog.Click += new System.EventHandler(this.btnFileDialog_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Filename project";
            // 
            // txtFilenameProject
            // 
            this.txtFilenameProject.Location = new System.Drawing.Point(118, 119);
            this.txtFilenameProject.Name = "txtFilenameProject";
            this.txtFilenameProject.Size = new System.Drawing.Size(502, 20);
            this.txtFilenameProject.TabIndex = 7;
            // 
            // chkCreateDirectory
            // 
            this.chkCreateDirectory.AutoSize = true;
            this.chkCreateDirectory.Checked = true;
            this.chkCreateDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateDirectory.Location = new System.Drawing.Point(118, 145);
            this.chkCreateDirectory.Name = "chkCreateDirectory";
            this.chkCreateDirectory.Size = new System.Drawing.Size(135, 17);
            this.chkCreateDirectory.TabIndex = 8;
            this.chkCreateDirectory.Text = "Create project directory";
            this.chkCreateDirectory.UseVisualStyleBackColor = true;
            // 
            // txtProjectDirectory
            // 
            this.txtProjectDirectory.Location = new System.Drawing.Point(118, 94);
            this.txtProjectDirectory.Name = "txtProjectDirectory";
            this.txtProjectDirectory.Size = new System.Drawing.Size(502, 20);
            this.txtProjectDirectory.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Directory name";
            // 
            // wNewProjectWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 207);
            this.Controls.Add(this.txtProjectDirectory);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkCreateDirectory);
            this.Controls.Add(this.txtFilenameProject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnFileDialog);
            this.Controls.Add(this.txtPathProject);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTitleProject);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "wNewProjectWindow";
            this.Text = "Create new project";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.wNewProjectWindow_FormClosing);
            this.Load += new System.EventHandler(this.wNewProjectWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
