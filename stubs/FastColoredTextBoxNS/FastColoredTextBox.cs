// Small stand-in for the outside library FastColoredTextBoxNS, written for this project from its
// callers (src/wCommandEditor.cs). It is not that library's code: it only offers what OPCSM uses,
// a RichTextBox coloured by regular expressions and a simple autocomplete list.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    /// <summary>
    /// Code editor control: a RichTextBox filling this control. TextChanged passes a Range (the
    /// whole text) that the handler colours with styles.
    /// </summary>
    public class FastColoredTextBox : Control
    {
        private readonly RichTextBox box = new RichTextBox();
        private readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();

        /// <summary>
        /// True while the text is assigned or coloured, so the inner box's own TextChanged is not
        /// passed on.
        /// </summary>
        private bool busy;

        /// <summary>
        /// Characters a TextStyle has coloured since the last ClearStyles. As in the real control,
        /// the first TextStyle on a character wins, so a comment keeps its colour.
        /// </summary>
        private bool[] textStyled = new bool[0];

        public FastColoredTextBox()
        {
            Font = new Font(FontFamily.GenericMonospace, 10f);
            box.Dock = DockStyle.Fill;
            box.AcceptsTab = true;
            box.DetectUrls = false;
            box.WordWrap = false;
            box.HideSelection = false;
            Controls.Add(box);

            box.TextChanged += Box_TextChanged;
            box.KeyDown += Box_KeyDown;
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.MouseDown += (s, e) => OnMouseDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
        }

        /// <summary>
        /// Raised after each change of the text, and once each time Text is assigned.
        /// </summary>
        public new event EventHandler<TextChangedEventArgs> TextChanged;

        public override string Text
        {
            get
            {
                return box.Text;
            }
            set
            {
                busy = true;
                try
                {
                    box.Text = value ?? string.Empty;
                }
                finally
                {
                    busy = false;
                }

                RaiseTextChanged();
            }
        }

        public int SelectionStart
        {
            get
            {
                return box.SelectionStart;
            }
            set
            {
                box.SelectionStart = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                return box.SelectionLength;
            }
            set
            {
                box.SelectionLength = value;
            }
        }

        /// <summary>
        /// Colour of the selected text. It lasts until the next TextChanged recolours the text.
        /// </summary>
        public Color SelectionColor
        {
            get
            {
                return box.SelectionColor;
            }
            set
            {
                busy = true;
                try
                {
                    box.SelectionColor = value;
                }
                finally
                {
                    busy = false;
                }
            }
        }

        /// <summary>
        /// Inserts the text at the caret, replacing the selection if there is one.
        /// </summary>
        public void InsertText(string text)
        {
            box.SelectedText = text ?? string.Empty;
        }

        internal RichTextBox Box
        {
            get { return box; }
        }

        /// <summary>
        /// Sets the whole text back to the box's colours and regular font.
        /// </summary>
        internal void ClearStyles()
        {
            textStyled = new bool[box.Text.Length];
            if (box.TextLength == 0)
            {
                return;
            }

            ColourRanges(new[] { new KeyValuePair<int, int>(0, box.TextLength) }, () =>
            {
                box.SelectionColor = box.ForeColor;
                box.SelectionBackColor = box.BackColor;
                box.SelectionFont = GetFont(FontStyle.Regular);
            });
        }

        /// <summary>
        /// Applies the style to every non-empty match of the pattern, leaving out characters an
        /// earlier TextStyle has coloured. No pattern, no colouring.
        /// </summary>
        internal void ApplyStyle(Style style, string pattern, RegexOptions options)
        {
            if (style == null || string.IsNullOrEmpty(pattern))
            {
                return;
            }

            string text = box.Text;
            bool isText = style is TextStyle;
            if (textStyled.Length != text.Length)
            {
                textStyled = new bool[text.Length];
            }

            List<KeyValuePair<int, int>> ranges = new List<KeyValuePair<int, int>>();
            foreach (Match m in Regex.Matches(text, pattern, options))
            {
                int i = m.Index;
                int end = m.Index + m.Length;
                while (i < end)
                {
                    int start = i;
                    while (i < end && !(isText && textStyled[i]))
                    {
                        textStyled[i] = textStyled[i] || isText;
                        i++;
                    }

                    if (i > start)
                    {
                        ranges.Add(new KeyValuePair<int, int>(start, i - start));
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            ColourRanges(ranges, () => style.Apply(this));
        }

        /// <summary>
        /// One font per style, made from the control's font and dropped when that font changes.
        /// </summary>
        internal Font GetFont(FontStyle style)
        {
            Font font;
            if (!fonts.TryGetValue(style, out font))
            {
                font = new Font(box.Font, style);
                fonts.Add(style, font);
            }

            return font;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            ClearFonts();
            base.OnFontChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearFonts();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Selects each range (start, length) in turn and runs apply on it, then puts the
        /// selection back where it was.
        /// </summary>
        private void ColourRanges(ICollection<KeyValuePair<int, int>> ranges, Action apply)
        {
            if (ranges.Count == 0)
            {
                return;
            }

            int start = box.SelectionStart;
            int length = box.SelectionLength;
            busy = true;
            try
            {
                foreach (KeyValuePair<int, int> range in ranges)
                {
                    box.Select(range.Key, range.Value);
                    apply();
                }
            }
            finally
            {
                box.Select(start, length);
                busy = false;
            }
        }

        private void ClearFonts()
        {
            foreach (Font font in fonts.Values)
            {
                font.Dispose();
            }

            fonts.Clear();
        }

        private void RaiseTextChanged()
        {
            EventHandler<TextChangedEventArgs> handler = TextChanged;
            if (handler != null)
            {
                handler(this, new TextChangedEventArgs(new Range(this)));
            }
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (!busy)
            {
                RaiseTextChanged();
            }
        }

        /// <summary>
        /// A key that a KeyDown handler marks as handled is not typed either.
        /// </summary>
        private void Box_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled)
            {
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>
    /// Event data of FastColoredTextBox.TextChanged.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Range changedRange)
        {
            ChangedRange = changedRange;
        }

        public Range ChangedRange { get; private set; }
    }

    /// <summary>
    /// A part of the text to colour. Here it is always the whole text.
    /// </summary>
    public class Range
    {
        private readonly FastColoredTextBox tb;

        internal Range(FastColoredTextBox tb)
        {
            this.tb = tb;
        }

        /// <summary>
        /// Sets the range back to the default colour and font, whatever the style.
        /// </summary>
        public void ClearStyle(params Style[] styles)
        {
            tb.ClearStyles();
        }

        public void SetStyle(Style style, string regexPattern)
        {
            SetStyle(style, regexPattern, RegexOptions.None);
        }

        /// <summary>
        /// Colours every match of the pattern with the style. An empty pattern colours nothing.
        /// </summary>
        public void SetStyle(Style style, string regexPattern, RegexOptions options)
        {
            tb.ApplyStyle(style, regexPattern, options);
        }
    }

    /// <summary>
    /// How matched text looks.
    /// </summary>
    public abstract class Style
    {
        /// <summary>
        /// Formats the current selection of the text box.
        /// </summary>
        internal abstract void Apply(FastColoredTextBox tb);

        /// <summary>
        /// The text box cannot show transparency, so only the RGB of a SolidBrush is used.
        /// </summary>
        internal static bool TryGetColor(Brush brush, out Color color)
        {
            SolidBrush solid = brush as SolidBrush;
            color = solid == null ? Color.Empty : Color.FromArgb(solid.Color.R, solid.Color.G, solid.Color.B);
            return solid != null;
        }
    }

    /// <summary>
    /// Text colour, optional background colour and font style.
    /// </summary>
    public class TextStyle : Style
    {
        private readonly Brush foreBrush;
        private readonly Brush backgroundBrush;
        private readonly FontStyle fontStyle;

        public TextStyle(Brush foreColor, Brush backgroundColor, FontStyle fontStyle)
        {
            foreBrush = foreColor;
            backgroundBrush = backgroundColor;
            this.fontStyle = fontStyle;
        }

        internal override void Apply(FastColoredTextBox tb)
        {
            Color color;
            if (TryGetColor(foreBrush, out color))
            {
                tb.Box.SelectionColor = color;
            }

            if (TryGetColor(backgroundBrush, out color))
            {
                tb.Box.SelectionBackColor = color;
            }

            tb.Box.SelectionFont = tb.GetFont(fontStyle);
        }
    }

    /// <summary>
    /// Background colour only, like a highlighter.
    /// </summary>
    public class MarkerStyle : Style
    {
        private readonly Brush backgroundBrush;

        public MarkerStyle(Brush backgroundBrush)
        {
            this.backgroundBrush = backgroundBrush;
        }

        internal override void Apply(FastColoredTextBox tb)
        {
            Color color;
            if (TryGetColor(backgroundBrush, out color))
            {
                tb.Box.SelectionBackColor = color;
            }
        }
    }

    /// <summary>
    /// One entry of the autocomplete list.
    /// </summary>
    public class AutocompleteItem
    {
        public AutocompleteItem()
        {
            ImageIndex = -1;
        }

        public string Text { get; set; }

        /// <summary>
        /// Index in the list's ImageList; -1 for no image.
        /// </summary>
        public int ImageIndex { get; set; }

        public string ToolTipText { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Autocomplete for a FastColoredTextBox: a list under the caret of the items that start with
    /// the word being typed (case-insensitive). It opens by itself once that word has
    /// MinFragmentLength characters, or through Show(true). Up/Down choose, Enter, Tab (if
    /// AllowTabKey) or a double click insert the item in place of the word, Esc closes.
    /// </summary>
    public class AutocompleteMenu
    {
        private readonly FastColoredTextBox tb;
        private readonly AutocompleteList list = new AutocompleteList();
        private readonly PopupForm popup = new PopupForm();

        public AutocompleteMenu(FastColoredTextBox tb)
        {
            if (tb == null)
            {
                throw new ArgumentNullException("tb");
            }

            this.tb = tb;
            MinFragmentLength = 2;
            popup.Controls.Add(list);

            list.DoubleClick += (s, e) => InsertSelected();
            list.PreviewKeyDown += (s, e) => e.IsInputKey = true;
            list.KeyDown += List_KeyDown;
            tb.Box.PreviewKeyDown += Box_PreviewKeyDown;
            tb.Box.KeyDown += Box_KeyDown;
            tb.Box.KeyPress += Box_KeyPress;
            tb.Box.MouseDown += (s, e) => Hide();
            tb.Box.LostFocus += Box_LostFocus;
            tb.Disposed += (s, e) => popup.Dispose();
        }

        /// <summary>
        /// Characters of the word before the caret needed to open the list while typing.
        /// </summary>
        public int MinFragmentLength { get; set; }

        /// <summary>
        /// Whether Tab inserts the chosen item, like Enter.
        /// </summary>
        public bool AllowTabKey { get; set; }

        /// <summary>
        /// The list control: set its items, size and images here.
        /// </summary>
        public AutocompleteList Items
        {
            get { return list; }
        }

        /// <summary>
        /// Opens the list for the word before the caret. Forced, it opens even for a short or
        /// empty word (then with all items). With no matching item it closes.
        /// </summary>
        public void Show(bool forced)
        {
            string fragment = GetFragment();
            if (!forced && (fragment.Length == 0 || fragment.Length < MinFragmentLength))
            {
                Hide();
                return;
            }

            if (list.Filter(fragment) == 0)
            {
                Hide();
                return;
            }

            list.Height = list.PreferredListHeight();
            popup.ClientSize = list.Size;
            popup.Location = PopupLocation(popup.Size);

            Form owner = tb.FindForm();
            if (owner != null && popup.Owner != owner)
            {
                popup.Owner = owner;
            }

            if (!popup.Visible)
            {
                popup.Show();

                // Some runtimes (Mono) still activate the popup; give the focus back to the box.
                if (!tb.Box.Focused)
                {
                    if (owner != null)
                    {
                        owner.Activate();
                    }

                    tb.Box.Focus();
                }

                // Activating the owner can raise it over the list; put the list back on top.
                popup.BringToFront();
            }
        }

        private void Hide()
        {
            if (popup.Visible)
            {
                popup.Hide();
            }
        }

        /// <summary>
        /// The identifier characters right before the caret.
        /// </summary>
        private string GetFragment()
        {
            string text = tb.Box.Text;
            int end = Math.Min(tb.Box.SelectionStart, text.Length);
            int start = end;
            while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
            {
                start--;
            }

            return text.Substring(start, end - start);
        }

        /// <summary>
        /// Just under the caret's line, or above it when there is no room below on the screen.
        /// </summary>
        private Point PopupLocation(Size size)
        {
            RichTextBox box = tb.Box;
            int caret = box.SelectionStart;
            string text = box.Text;
            Point p = box.GetPositionFromCharIndex(caret);

            // At the end of the text there is no character to ask about, so use the last one.
            if (caret > 0 && caret >= text.Length)
            {
                char last = text[caret - 1];
                p = box.GetPositionFromCharIndex(caret - 1);
                if (last == '\n')
                {
                    p = new Point(1, p.Y + box.Font.Height);
                }
                else
                {
                    p.X += TextRenderer.MeasureText(last.ToString(), box.Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                }
            }

            Point top = box.PointToScreen(p);
            Point below = new Point(top.X, top.Y + box.Font.Height + 2);
            Rectangle screen = Screen.FromControl(box).WorkingArea;
            if (below.Y + size.Height > screen.Bottom && top.Y - size.Height >= screen.Top)
            {
                below.Y = top.Y - size.Height;
            }

            below.X = Math.Max(screen.Left, Math.Min(below.X, screen.Right - size.Width));
            return below;
        }

        /// <summary>
        /// Replaces the word before the caret with the chosen item and closes the list.
        /// </summary>
        private void InsertSelected()
        {
            AutocompleteItem item = list.SelectedItem as AutocompleteItem;
            Hide();
            if (item == null)
            {
                return;
            }

            string fragment = GetFragment();
            tb.Box.Select(tb.Box.SelectionStart - fragment.Length, fragment.Length);
            tb.InsertText(item.Text);
            tb.Box.Focus();
        }

        private void MoveSelection(int delta)
        {
            int index = list.SelectedIndex + delta;
            list.SelectedIndex = Math.Max(0, Math.Min(list.Items.Count - 1, index));
        }

        /// <summary>
        /// While the list is open, these keys must reach KeyDown instead of moving the focus.
        /// </summary>
        private void Box_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (!popup.Visible)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Enter:
                case Keys.Tab:
                case Keys.Escape:
                    e.IsInputKey = true;
                    break;
            }
        }

        private void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || !popup.Visible)
            {
                return;
            }

            if (e.Modifiers != Keys.None)
            {
                return;
            }

            int page = Math.Max(1, list.ClientSize.Height / list.ItemHeight);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    MoveSelection(-1);
                    break;
                case Keys.Down:
                    MoveSelection(1);
                    break;
                case Keys.PageUp:
                    MoveSelection(-page);
                    break;
                case Keys.PageDown:
                    MoveSelection(page);
                    break;
                case Keys.Enter:
                    InsertSelected();
                    break;
                case Keys.Tab:
                    if (!AllowTabKey)
                    {
                        Hide();
                        return;
                    }

                    InsertSelected();
                    break;
                case Keys.Escape:
                    Hide();
                    break;
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    Hide();
                    return;
                default:
                    return;
            }

            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Keys for the list itself, if a click gave it the focus.
        /// </summary>
        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || (e.KeyCode == Keys.Tab && AllowTabKey))
            {
                InsertSelected();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Hide();
                tb.Box.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// After a typed character or backspace has changed the text, opens, refilters or closes
        /// the list for the new word before the caret.
        /// </summary>
        private void Box_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) && e.KeyChar != '\b')
            {
                return;
            }

            tb.Box.BeginInvoke(new MethodInvoker(() =>
            {
                if (GetFragment().Length == 0)
                {
                    Hide();
                }
                else
                {
                    Show(popup.Visible);
                }
            }));
        }

        /// <summary>
        /// Closes the list once the focus has gone somewhere else than the box or the list.
        /// </summary>
        private void Box_LostFocus(object sender, EventArgs e)
        {
            if (!popup.Visible || !tb.Box.IsHandleCreated)
            {
                return;
            }

            tb.Box.BeginInvoke(new MethodInvoker(() =>
            {
                if (!tb.Box.Focused && !popup.ContainsFocus)
                {
                    Hide();
                }
            }));
        }

        /// <summary>
        /// Borderless window for the list that does not take the focus from the text box.
        /// </summary>
        private sealed class PopupForm : Form
        {
            private const int WS_EX_TOOLWINDOW = 0x80;
            private const int WS_EX_NOACTIVATE = 0x08000000;

            public PopupForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    cp.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
                    return cp;
                }
            }
        }
    }

    /// <summary>
    /// The list shown by AutocompleteMenu, with each item's image and text. Its Width and
    /// MaximumSize set the size of the opened list.
    /// </summary>
    public class AutocompleteList : ListBox
    {
        private readonly ToolTip toolTip = new ToolTip();
        private List<AutocompleteItem> allItems = new List<AutocompleteItem>();
        private ImageList imageList;

        internal AutocompleteList()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
            BorderStyle = BorderStyle.FixedSingle;
            Width = 200;
            ItemHeight = Math.Max(16, Font.Height) + 2;
        }

        /// <summary>
        /// Images for AutocompleteItem.ImageIndex.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                imageList = value;
                int imageHeight = imageList == null ? 16 : imageList.ImageSize.Height;
                ItemHeight = Math.Max(imageHeight, Font.Height) + 2;
            }
        }

        /// <summary>
        /// Replaces the items the list chooses from.
        /// </summary>
        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
        {
            allItems = items == null ? new List<AutocompleteItem>() : new List<AutocompleteItem>(items);
        }

        /// <summary>
        /// Shows the items whose text starts with the fragment, selects the first and returns how
        /// many there are.
        /// </summary>
        internal int Filter(string fragment)
        {
            BeginUpdate();
            Items.Clear();
            foreach (AutocompleteItem item in allItems)
            {
                if (item != null && item.Text != null && item.Text.StartsWith(fragment, StringComparison.OrdinalIgnoreCase))
                {
                    Items.Add(item);
                }
            }

            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }

            EndUpdate();
            return Items.Count;
        }

        /// <summary>
        /// Height for all the items, within MaximumSize.
        /// </summary>
        internal int PreferredListHeight()
        {
            int height = Items.Count * ItemHeight + (Height - ClientSize.Height);
            if (MaximumSize.Height > 0)
            {
                height = Math.Min(height, MaximumSize.Height);
            }

            return height;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }

            AutocompleteItem item = (AutocompleteItem)Items[e.Index];
            Rectangle bounds = e.Bounds;
            int x = bounds.Left + 2;
            if (imageList != null)
            {
                if (item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
                {
                    int y = bounds.Top + (bounds.Height - imageList.ImageSize.Height) / 2;
                    imageList.Draw(e.Graphics, x, y, item.ImageIndex);
                }

                x += imageList.ImageSize.Width + 3;
            }

            Rectangle textBounds = new Rectangle(x, bounds.Top, Math.Max(0, bounds.Right - x), bounds.Height);
            TextRenderer.DrawText(e.Graphics, item.Text, Font, textBounds, e.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            AutocompleteItem item = SelectedItem as AutocompleteItem;
            toolTip.SetToolTip(this, item == null ? null : item.ToolTipText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
