/*
 * Edits the script of the element selected in the main form's active document, colours it, and
 * offers autocompletion from project memory IDs and the element's parser names. A script holds a
 * define{...} list of variables, an optional const{...} list and a function{...} body. These
 * sections are cut out by regex once comments are stripped. Verification checks each memory ID for
 * being used without being declared, or declared without being used. It then loads memory values
 * into the element's parser and parses the body. Storing copies the raw text and the three
 * sections onto objSelected, which UpdateCommandWindow and Load take from the current selection.
 */
using Mathos.Parser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using FastColoredTextBoxNS;
using System.IO;

using OPCSM_Main;
using OPCSM.Properties;

namespace OPCSM_Main
{
    public class wCommandEditor : Form
    {
        /// <summary>
        /// Read once, when the type is first used; every method reaches the project, its memory and
        /// the selected element through this reference.
        /// </summary>
        private static mainForm frmMain = mainForm.Instance;
        public static wCommandEditor Instance { get; set; }

        // AUTOCOMPLETION ZONE
        #region autocompletion

        private FastColoredTextBox txtBox = new FastColoredTextBox();
        /// <summary>
        /// Shown on a right-button release over the text box; its items are rebuilt by
        /// createPopUpMenu on each UpdateCommandWindow.
        /// </summary>
        private ContextMenu popupmenu = new ContextMenu();
        private bool mouseButtonRight = false;
        private Point offset;
        private Point pAnterior;
        private string SelectedID = string.Empty;
        private AutocompleteMenu txtBoxAutoComplete;
        private FileSystemWatcher fileSystemWatcher1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem sendToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel txtErrorInfo;
        private ToolStripMenuItem closeToolStripMenuItem;
        /// <summary>
        /// Element whose parser EvaluateCode fills and whose properties TransferExpression writes.
        /// It is fixed when the window loads or updates, while fillAutoCompleteMenu and
        /// contextmenu_myvariables read the selection afresh each time.
        /// </summary>
        private cObjBaseOSM objSelected = null;
        private System.ComponentModel.IContainer components = null;

        // Plantillas de color para los estilos
        Style GreenStyle = new TextStyle(Brushes.Green, null, System.Drawing.FontStyle.Regular);
        Style BoldStyle = new TextStyle(Brushes.Blue, null, System.Drawing.FontStyle.Bold);
        Style RedStyle = new TextStyle(Brushes.Red, null, System.Drawing.FontStyle.Regular);
        Style BlackBStyle = new TextStyle(Brushes.Black, null, System.Drawing.FontStyle.Bold);
        Style BlackStyle = new TextStyle(Brushes.Black, null, System.Drawing.FontStyle.Regular);
        Style BlueStyle = new TextStyle(Brushes.Blue, null, System.Drawing.FontStyle.Bold);
        Style GrayStyle = new TextStyle(Brushes.DarkSlateGray, null, System.Drawing.FontStyle.Regular);
        /// <summary>
        /// Alternation of keywords coloured blue, built by prepareRegexCommands. For a
        /// non-scriptable element it keeps the previous element's pattern.
        /// </summary>
        string regexStringCommands = string.Empty;

        // Constantes de comandos
        private const string functionCommand = "function";
        /// <summary>
        /// These words are offered in autocomplete and highlighted, but GetVariablesDefine,
        /// GetExpression and GetConstants spell the same keywords literally in their patterns, so
        /// renaming a constant does not change extraction.
        /// </summary>
        private const string defineCommand = "define";
        private const string constCommand = "const";

        /// <summary>
        /// Opens the context menu at the click point, given in text box coordinates.
        /// </summary>
        private void TxtBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            popupmenu.Show(txtBox, e.Location);
        }

        /// <summary>
        /// The autocomplete menu is attached to the text box here, before Load adds the box to the
        /// form. A fragment of one character is enough to offer items, and Tab may pick one.
        /// </summary>
        public wCommandEditor()
        {
            InitializeComponent();

            this.txtBoxAutoComplete = new AutocompleteMenu(this.txtBox);
            this.txtBoxAutoComplete.MinFragmentLength = 1;
            this.txtBoxAutoComplete.Items.MaximumSize = new System.Drawing.Size(300, 300);
            this.txtBoxAutoComplete.Items.Width = 200;
            this.txtBoxAutoComplete.AllowTabKey = true;
        }

        private void TxtBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+K forces the menu open even with no fragment typed; marking the key handled
            // keeps the editor from acting on it.
            if (e.KeyData == (Keys.Control | Keys.K))
            {
                this.txtBoxAutoComplete.Show(true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The text box is added and its handlers hooked before UpdateCommandWindow assigns the
        /// script, so the TextChanged handler colours the loaded text.
        /// </summary>
        private void wCommandEditor_Load(object sender, EventArgs e)
        {
            this.txtBox.Enabled = true;
            this.txtBox.Visible = true;
            this.Controls.Add(this.txtBox);
            this.txtBox.TextChanged += new EventHandler<TextChangedEventArgs>(this.TxtBox_TextChanged);
            this.txtBox.MouseUp += new MouseEventHandler(this.TxtBox_MouseUp);
            this.txtBox.KeyDown += new KeyEventHandler(this.TxtBox_KeyDown);
            // UpdateCommandWindow already fills the autocomplete list and sets objSelected; both
            // are done again just below.
            UpdateCommandWindow();
            fillAutoCompleteMenu();
            objSelected = frmMain.ActiveDocument.Document.SelectedElement;
            txtErrorInfo.Text = "";
        }

        /// <summary>
        /// Builds the list in three steps. Memory IDs come first, with icon 0. For a scriptable
        /// element, parser function and variable names follow with icon 1, skipping any name
        /// already present, so a parser name equal to a memory ID keeps the memory entry. The
        /// define and function keywords are then appended; const is never offered.
        /// </summary>
        private void fillAutoCompleteMenu()
        {
            cObjBaseOSM ob = frmMain.ActiveDocument.Document.SelectedElement;

            ImageList myImageList = new ImageList();
            myImageList.Images.Add(Resources.box_icon_16);
            myImageList.Images.Add(Resources.image_text_icon_16);

            cMemory mem = frmMain.MainProject.Mem;
            List<AutocompleteItem> items = new List<AutocompleteItem>();

            items.Clear();

            foreach (cMemory.tMemory s in mem.Container)
            {
                AutocompleteItem myVariable = new AutocompleteItem();
                myVariable.Text = s.ID;
                myVariable.ImageIndex = 0;
                items.Add(myVariable);
            }

            if (ob.Scriptable)
            {
                foreach (string key in ob.Parser.LocalFunctions.Keys)
                {
                    AutocompleteItem commands = new AutocompleteItem();
                    commands.Text = key;
                    commands.ImageIndex = 1;
                    commands.ToolTipText = "Command help: " + key + "(...)";
                    if (!items.Exists(i => i.Text == key))
                        items.Add(commands);
                }

                foreach (string key in ob.Parser.LocalVariables.Keys)
                {
                    AutocompleteItem commands = new AutocompleteItem();
                    commands.Text = key;
                    commands.ImageIndex = 1;
                    commands.ToolTipText = "Command help: " + key + "(...)";
                    if (!items.Exists(i => i.Text == key))
                        items.Add(commands);
                }

                AutocompleteItem cDefine = new AutocompleteItem();
                cDefine.Text = defineCommand;
                cDefine.ImageIndex = 1;
                cDefine.ToolTipText = "Command help: " + cDefine.Text + "{v1,v2,...}";
                items.Add(cDefine);

                AutocompleteItem cExpression = new AutocompleteItem();
                cExpression.Text = functionCommand;
                cExpression.ImageIndex = 1;
                cExpression.ToolTipText = "Command help: " + cExpression.Text + "{v1,v2,...}";
                items.Add(cExpression);
            }

            // Image index 0 is the box icon used for memory IDs; index 1 is the text icon used for
            // parser names and keywords.
            this.txtBoxAutoComplete.Items.ImageList = myImageList;
            txtBoxAutoComplete.Items.SetAutocompleteItems(items);
        }

        /// <summary>
        /// Returns true only when the declaration checks pass and the body evaluates. For example,
        /// with memory IDs X1, X2 and Y and the script define{X1,X2} function{X1+Y}, Y is used but
        /// undeclared and X2 is declared but unused, so both fail. Only memory IDs are checked, and
        /// the status line keeps the message of the last failure found.
        /// </summary>
        private bool VerifyCode()
        {
            cMemory mem = frmMain.MainProject.Mem;
            bool isCodeOk = true;
            string fixCode = StripComments(txtBox.Text);
            string _variable = GetVariablesDefine(fixCode);
            string _expression = GetExpression(fixCode);
            MarkerStyle markerStyle = new MarkerStyle(new SolidBrush(Color.FromArgb(230, Color.Yellow)));
            MarkerStyle markerStyleWhite = new MarkerStyle(new SolidBrush(Color.FromArgb(230, Color.White)));

            foreach (cMemory.tMemory m in mem.Container)
            {
                // Whole names only: X1 is not used or declared by X10.
                string word = @"(?<!\w)" + Regex.Escape(m.ID) + @"(?!\w)";
                // _expression has had all whitespace removed, so the match runs on the compacted
                // body, not on the text as typed.
                bool used = Regex.IsMatch(_expression, word);
                // Exact, case-sensitive comparison against each comma-separated name. Whitespace
                // is already gone, so "X1, X2" as typed still yields X1 and X2.
                bool declared = Array.IndexOf(_variable.Split(','), m.ID) >= 0;

                // Si no existe hay que informar del error, hay que añadirla a la definicion.
                if (used & !declared)
                {
                    txtErrorInfo.Text = "Error: This variable has not been declarated. Please add it to DEFINE section.";
                    // Searches the raw editor text, comments included, so the selected spot is the
                    // first whole-word occurrence anywhere, which can be inside a comment.
                    int known_position = Regex.Match(txtBox.Text, word).Index;
                    txtBox.SelectionStart = known_position;
                    txtBox.SelectionLength = m.ID.Length;
                    txtBox.SelectionColor = Color.DarkRed;
                    isCodeOk = false;
                }

                // Si hay mas variables en el DEFINE que están sin utilizar, hay que informar del error.
                if (!used & declared)
                {
                    txtErrorInfo.Text = "Error: This variable is never used. Remove this or use it.";
                    // For a declared but unused name, the first raw-text occurrence is usually the
                    // one inside define{...} or a comment.
                    int known_position = Regex.Match(txtBox.Text, word).Index;
                    txtBox.SelectionStart = known_position;
                    txtBox.SelectionLength = m.ID.Length;
                    txtBox.SelectionColor = Color.DarkRed;
                    isCodeOk = false;
                }
            }

            // EvaluateCode runs before isCodeOk is tested, so the parser's local variables are
            // refreshed even when a declaration check has already failed.
            if (EvaluateCode(_variable, _expression) && isCodeOk)
            {
                txtErrorInfo.Text = "All code is ok.";
            }
            else
            {
                // When a declaration error was already reported, its more specific message stays
                // on the status line.
                if (isCodeOk)
                {
                    txtErrorInfo.Text = "Error: Expression code is not correct.";
                    isCodeOk = false;
                }
            }

            return isCodeOk;
        }

        /// <summary>
        /// Loads every name in the define list into objSelected's parser, taking each value from
        /// project memory, then parses the body. The result is false when any value is not numeric
        /// or parsing throws. The loaded values remain in the parser's LocalVariables afterwards.
        /// </summary>
        private bool EvaluateCode(string mathvariable, string mathexpression)
        {
            bool result = true;
            MathParser mp = objSelected.Parser;
            string token = string.Empty;

            // When the element has no parser, mp is null, this test is false, and the method
            // reports success without evaluating.
            if (mp is MathParser)
            {
                string[] variables = mathvariable.Split(new char[] { ',' });
                for (int i = 0; i <= variables.GetUpperBound(0); i++)
                {
                    token = frmMain.MainProject.Mem.Read(variables[i]);

                    // An empty memory value counts as 0.
                    if (token == string.Empty)
                        token = "0";

                    // The comparison is case-insensitive, so "False" or "false" becomes 0 and
                    // "TRUE" becomes 1.
                    if (token.ToUpper() == "FALSE")
                        token = "0";

                    if (token.ToUpper() == "TRUE")
                        token = "1";

                    // A memory value that is not numeric fails the check.
                    decimal val;
                    // Parsing follows the current culture's number format.
                    if (!decimal.TryParse(token, out val))
                        return false;
                    // Removing then adding overwrites a value left by an earlier check with the
                    // current memory value.
                    if (mp.LocalVariables.ContainsKey(variables[i]))
                    {
                        mp.LocalVariables.Remove(variables[i]);
                        mp.LocalVariables.Add(variables[i], val);
                    }
                    else
                    {
                        mp.LocalVariables.Add(variables[i], val);
                    }
                }
                // Probamos a ejecutar el código.
                try
                {
                    // The parse result is discarded; only whether it throws decides the outcome.
                    mp.Parse(mathexpression);
                }
                catch (Exception excp)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Reloads the window for the document's current selection: it updates objSelected, the
        /// keyword pattern when scriptable, the title, the text, the layout, the popup menu and
        /// autocomplete. Any exception, for example with nothing selected, is swallowed and leaves
        /// the window partly updated.
        /// </summary>
        public void UpdateCommandWindow()
        {
            try
            {
                cObjBaseOSM ob = frmMain.ActiveDocument.Document.SelectedElement;
                objSelected = ob;

                if (ob.Scriptable)
                {
                    prepareRegexCommands(ob.Parser);
                }

                this.Text = "Code editor window [" + ob.Name + "]";
                this.txtBox.Text = "";
                this.txtBox.Text = ob.Command;
                ResizeObjects();
                createPopUpMenu();
                fillAutoCompleteMenu();
            }
            catch (Exception excp)
            {

            }
        }

        /// <summary>
        /// A user close succeeds only when the code verifies: the script is then stored and the
        /// form hidden, not disposed. Otherwise the form stays open showing the error. Other close
        /// reasons let the form close.
        /// </summary>
        private void wCommandEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (VerifyCode())
                {
                    TransferExpression();
                    e.Cancel = true;
                    this.Hide();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region SyntaxColorOSM

        /// <summary>
        /// Restyles only the changed range. Clearing first means text that stops matching, such as
        /// an edited keyword, loses its old colour.
        /// </summary>
        private void TxtBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            e.ChangedRange.ClearStyle(GreenStyle, BlueStyle, RedStyle, BlackStyle);
            // Green runs from // to the end of each line of the changed range.
            e.ChangedRange.SetStyle(GreenStyle, @"//.*$", RegexOptions.Multiline);
            e.ChangedRange.SetStyle(BlueStyle, regexStringCommands ?? "");
            // Operator characters in red; the slashes of // comments also match this pattern.
            e.ChangedRange.SetStyle(RedStyle, @"(\&|\||<|>|=|\$|\+|-|\*|\^|\/|\%|\:)");
        }

        /// <summary>
        /// Clearing first keeps repeated UpdateCommandWindow calls from stacking duplicate entries.
        /// </summary>
        private void createPopUpMenu()
        {
            popupmenu.MenuItems.Clear();
            popupmenu.MenuItems.Add(new MenuItem("OPC Signal list", new System.EventHandler(this.contextmenu_signals)));
            popupmenu.MenuItems.Add(new MenuItem("Variable list", new System.EventHandler(this.contextmenu_variables)));
            popupmenu.MenuItems.Add(new MenuItem("Insert my variable", new System.EventHandler(this.contextmenu_myvariables)));
        }

        /// <summary>
        /// Builds the blue-keyword alternation. For example, local functions abs and sin give
        /// "abs|sin|define|function|const". Keys go in as written, and the pattern has no word
        /// boundaries.
        /// </summary>
        private void prepareRegexCommands(MathParser parser)
        {
            regexStringCommands = "";

            foreach (string key in parser.LocalFunctions.Keys)
            {
                regexStringCommands = regexStringCommands + key + "|";
            }

            regexStringCommands += defineCommand + "|";
            regexStringCommands += functionCommand + "|";
            regexStringCommands += constCommand;
        }

        #endregion

        #region PopUpMenu commands
        /// <summary>
        /// Inserts the element's MyVariable at the caret, wrapped in single quotes and padded with
        /// spaces; for example Tank1 becomes " 'Tank1' ". StripComments keeps single-quoted text
        /// intact.
        /// </summary>
        private void contextmenu_myvariables(Object obj, System.EventArgs ea)
        {
            cObjBaseOSM ob = frmMain.ActiveDocument.Document.SelectedElement;
            txtBox.InsertText(" '" + ob.MyVariable + "' ");
        }

        private void contextmenu_signals(Object obj, System.EventArgs ea)
        {
        }

        private void contextmenu_variables(Object obj, System.EventArgs ea)
        {
        }
        #endregion

        #region form handling

        /// <summary>
        /// Top 25 clears the 24-pixel menu strip, and the height stops at the status strip. With a
        /// client height of 533 and a 22-pixel strip, the height is 533-25-22=486. Width is taken
        /// from the outer form width, borders included.
        /// </summary>
        private void ResizeObjects()
        {
            txtBox.Top = 25;
            txtBox.Width = this.Width - 10;
            txtBox.Height = this.ClientSize.Height - txtBox.Top - statusStrip1.Height;
        }

        private void wCommandEditor_Resize(object sender, EventArgs e)
        {
            ResizeObjects();
        }

        private void toolStrip1_MouseDown(object sender, MouseEventArgs e)
        {
            mouseButtonRight = true;
            offset = e.Location;
        }

        private void toolStrip1_MouseUp(object sender, MouseEventArgs e)
        {
            mouseButtonRight = false;
        }


        /// <summary>
        /// Stores the script only when it verifies, and leaves the window open either way.
        /// </summary>
        private void sendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (VerifyCode())
            {
                TransferExpression();
            }
        }


        /// <summary>
        /// Eliminamos codigo comentado para poder realizar correctamente la definición de variables
        /// y mostrar correctamente el código.
        /// </summary>
        private static string StripComments(string code)
        {
            var re = @"(@(?:""[^""]*"")+|""(?:[^""\n\\]+|\\.)*""|'(?:[^'\n\\]+|\\.)*')|//.*|/\*(?s:.*?)\*/";
            return Regex.Replace(code, re, "$1");
        }

        /// <summary>
        /// Removes all whitespace, then takes the text between the first brace after "define" and
        /// the next closing brace. For example, "define { X1, X2 } function {...}" gives "X1,X2".
        /// Without a match the group value is an empty string.
        /// </summary>
        private static string GetVariablesDefine(string code)
        {
            string match = Regex.Replace(code, @"\s+", "");
            match = Regex.Replace(match, @"\r", "");
            match = Regex.Replace(match, @"\n", "");

            string re = @"define.*?{(.*?)}";
            match = Regex.Match(match, re).Groups[1].Value;
            return match;
        }

        /// <summary>
        /// Same compaction and first-brace extraction as GetVariablesDefine, for the const section.
        /// </summary>
        private static string GetConstants(cObjBaseOSM ob, string code)
        {
            string match = Regex.Replace(code, @"\s+", "");
            match = Regex.Replace(match, @"\r", "");
            match = Regex.Replace(match, @"\n", "");

            string re = @"const.*?{(.*?)}";
            match = Regex.Match(match, re).Groups[1].Value;
            return match;
        }

        /// <summary>
        /// The body ends at the first closing brace after "function", so a brace inside the body
        /// cuts it short. The stored expression keeps no whitespace at all.
        /// </summary>
        private static string GetExpression(string code)
        {
            string match = Regex.Replace(code, @"\s+", "");
            match = Regex.Replace(match, @"\r", "");
            match = Regex.Replace(match, @"\n", "");

            string re = @"function.*?{(.*?)}";
            match = Regex.Match(match, re).Groups[1].Value;
            return match;
        }

        /// <summary>
        /// Command keeps the raw text with comments, so the editor reopens it unchanged, while the
        /// three derived strings come from the comment-free text. When objSelected is null the type
        /// test fails and nothing is stored.
        /// </summary>
        private void TransferExpression()
        {
            cObjBaseOSM ob = objSelected;
            string fixCode = StripComments(txtBox.Text);
            string _const = GetConstants(ob, fixCode);
            string _variable = GetVariablesDefine(fixCode);
            string _expression = GetExpression(fixCode);

            if (ob is cObjBaseOSM)
            {
                ob.Command = txtBox.Text;
                ob.MathVariables = _variable;
                ob.MathExpression = _expression;
                ob.MathConstants = _const;
            }
        }

        private void wCommandEditor_Shown(object sender, EventArgs e)
        {
        }

        private void wCommandEditor_Enter(object sender, EventArgs e)
        {
        }

        private void vbleList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnAccept_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Stores the script without running VerifyCode, then hides the window.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TransferExpression();
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, TopMost keeps the editor above other windows. The form's own events
        /// are hooked here, whereas the text box's events are hooked in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.sendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtErrorInfo = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(751, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // sendToolStripMenuItem
            // 
            this.sendToolStripMenuItem.Name = "sendToolStripMenuItem";
            this.sendToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.sendToolStripMenuItem.Text = "Send";
            this.sendToolStripMenuItem.Click += new System.EventHandler(this.sendToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(129, 20);
            this.closeToolStripMenuItem.Text = "Close without debug";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtErrorInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 511);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(751, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txtErrorInfo
            // 
            this.txtErrorInfo.Name = "txtErrorInfo";
            this.txtErrorInfo.Size = new System.Drawing.Size(118, 17);
            this.txtErrorInfo.Text = "toolStripStatusLabel1";
            // 
            // wCommandEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 533);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "wCommandEditor";
            this.Text = "Command editor";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.wCommandEditor_FormClosing);
            this.Load += new System.EventHandler(this.wCommandEditor_Load);
            this.Shown += new System.EventHandler(this.wCommandEditor_Shown);
            this.Enter += new System.EventHandler(this.wCommandEditor_Enter);
            this.Resize += new System.EventHandler(this.wCommandEditor_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
