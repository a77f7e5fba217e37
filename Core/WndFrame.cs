/*
 * A window body: a tool bar above a table area. The workspace shows it inside a plain WSForm
 * whose title follows CaptionText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    public class WndFrame : UserControl
    {
        protected readonly Panel ToolBarContainer;
        protected readonly Panel TableContainer;
        private readonly ToolStrip _toolBar;
        private string _captionText = "";

        /// <summary>
        /// Raised when CaptionText changes, so the hosting window can take the new title.
        /// </summary>
        internal event EventHandler CaptionTextChanged;

        public WndFrame()
        {
            _toolBar = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
            ToolBarContainer = new Panel { Dock = DockStyle.Top, Height = 25, Name = "ToolBarContainer" };
            ToolBarContainer.Controls.Add(_toolBar);
            TableContainer = new Panel { Dock = DockStyle.Fill, Name = "TableContainer" };
            // Docking runs from the last child to the first: the tool bar takes the top, then the
            // table area the rest.
            Controls.Add(TableContainer);
            Controls.Add(ToolBarContainer);
        }

        public string CaptionText
        {
            get { return _captionText; }
            set
            {
                _captionText = value ?? "";
                if (CaptionTextChanged != null) CaptionTextChanged(this, EventArgs.Empty);
            }
        }

        public bool ToolBarVisible
        {
            get { return ToolBarContainer.Visible; }
            set { ToolBarContainer.Visible = value; }
        }

        public Color ToolBarBackcolor
        {
            get { return _toolBar.BackColor; }
            set { _toolBar.BackColor = ToolBarContainer.BackColor = value; }
        }

        public void AddToolBarItems(ToolStripItem[] items)
        {
            _toolBar.Items.AddRange(items);
        }
    }
}
