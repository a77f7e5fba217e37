/*
 * Shows one security as a clickable header row (exchange, ticker, meeting count and arrow) that
 * expands in place to list its board meetings, one row per meeting with a headline link and a
 * date. Update rebuilds the rows and stores their total height in _contentHeight. Toggle then
 * sizes the content panel and this control from that height and raises LayoutChanged so the owner
 * can restack its panels. Row clicks go out through the two callbacks passed to the constructor,
 * and a single row click also publishes the token through LoginManager and EventManager. Call
 * Update before the first expand, because _contentHeight starts at zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Core;
using static Prog.NewBoardMeetings;

namespace Prog
{
    public class AccordionPanel : Panel
    {
        private readonly Panel _headerPanel;
        private readonly Panel _headerSeparator;
        private readonly Panel _contentPanel;
        private readonly Label _lblExchange;
        private readonly Label _lblTicker;
        private readonly Panel _pnlMeetingCount;
        private readonly Panel _pnlNumberBox;
        private readonly Label _lblNumber;
        private readonly Label _lblMeetingText;
        private readonly Panel _pnlArrow;
        /// <summary>
        /// True while the content panel is shown; every height change and the arrow's direction
        /// follow it.
        /// </summary>
        private bool _isExpanded;
        /// <summary>
        /// Summed pixel height of rows and separators from the last Update, e.g. three meetings
        /// give 3 × 35 + 2 × 1 = 107.
        /// </summary>
        private int _contentHeight;
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Receives a meeting's Token on a row click or double-click.
        /// </summary>
        private readonly Action<int> _onSymbolSelected;
        /// <summary>
        /// Receives the whole meeting when its headline link is clicked.
        /// </summary>
        private readonly Action<BoardMeetingData> _onUrlOpen;
        /// <summary>
        /// Raised only by Toggle; Collapse and Update change Height without raising it.
        /// </summary>
        public event EventHandler LayoutChanged;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        public string Ticker { get; private set; }
        public string Exchange { get; private set; }

        public AccordionPanel(string ticker, string exchange, Action<int> onSymbolSelected, Action<BoardMeetingData> onUrlOpen)
        {
            Ticker = ticker;
            Exchange = exchange;
            _onSymbolSelected = onSymbolSelected;
            _onUrlOpen = onUrlOpen;
            // 35 is the collapsed height: 33 for the header, 1 for the separator and one spare
            // pixel. Toggle and Collapse return to the same value.
            Height = 35;
            BorderStyle = BorderStyle.None;
            AutoSize = false;

            // === Header ===
            _headerPanel = new Panel
            {
                Height = 33,
                Dock = DockStyle.Top,
                Cursor = Cursors.Hand,
                Tag = "AccordionHeader"
            };

            _lblExchange = new Label
            {
                Text = exchange,
                AutoSize = false,
                Location = new Point(10, 8),
                Width = 40,
                ForeColor = SystemColors.GrayText,
                Font = new Font("Segoe UI", 8)
            };

            _lblTicker = new Label
            {
                Text = ticker,
                AutoSize = false,
                Location = new Point(55, 8),
                Width = 150,
                Font = new Font("Segoe UI", 9, FontStyle.Bold)
            };

            _pnlMeetingCount = new Panel
            {
                Location = new Point(210, 6),
                Width = 80,
                Height = 20,
                BackColor = Color.Transparent
            };

            _pnlNumberBox = new Panel
            {
                Width = 20,
                Height = 18,
                Location = new Point(0, 1),
                BackColor = Color.FromArgb(200, 200, 200),
                BorderStyle = BorderStyle.None
            };

            _lblNumber = new Label
            {
                Text = "0",
                AutoSize = false,
                Location = new Point(0, 2),
                Width = 20,
                Height = 16,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
                ForeColor = Color.FromArgb(60, 60, 60),
                BackColor = Color.Transparent
            };

            _lblMeetingText = new Label
            {
                Text = " Meeting",
                AutoSize = false,
                Location = new Point(24, 2),
                Width = 56,
                Height = 16,
                ForeColor = SystemColors.GrayText,
                Font = new Font("Segoe UI", 7)
            };

            _pnlNumberBox.Controls.Add(_lblNumber);
            _pnlMeetingCount.Controls.Add(_pnlNumberBox);
            _pnlMeetingCount.Controls.Add(_lblMeetingText);

            _pnlArrow = new Panel
            {
                Width = 20,
                Height = 20,
                Location = new Point(_headerPanel.Width - 30, 6),
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };
            // The arrow is moved by hand on every header resize to stay 30 pixels from the right
            // edge; the first Location uses the header's default width, so it holds only until the
            // first resize.
            _headerPanel.Resize += (s, e) => _pnlArrow.Location = new Point(_headerPanel.Width - 30, 6);
            _pnlArrow.Paint += PaintArrow;

            _headerPanel.Controls.Add(_lblExchange);
            _headerPanel.Controls.Add(_lblTicker);
            _headerPanel.Controls.Add(_pnlMeetingCount);
            _headerPanel.Controls.Add(_pnlArrow);

            _headerSeparator = new Panel
            {
                Height = 1,
                Dock = DockStyle.Top,
                BackColor = Color.FromArgb(220, 220, 220)
            };

            // Placed at y = 34, below the 33-pixel header and the 1-pixel separator, instead of
            // docked, so its height can be set directly from _contentHeight.
            _contentPanel = new Panel
            {
                Location = new Point(0, 34),
                AutoSize = false,
                Visible = false,
                AutoScroll = false,
                Tag = "AccordionContent"

            };

            Controls.Add(_headerPanel);
            Controls.Add(_headerSeparator);
            Controls.Add(_contentPanel);

            // Every header child gets the same handler because a click on a child control does not
            // raise the parent panel's Click, so any spot on the header toggles.
            EventHandler toggleHandler = (s, e) => Toggle();
            _headerPanel.Click += toggleHandler;
            _lblTicker.Click += toggleHandler;
            _lblExchange.Click += toggleHandler;
            _pnlMeetingCount.Click += toggleHandler;
            _pnlNumberBox.Click += toggleHandler;
            _lblNumber.Click += toggleHandler;
            _lblMeetingText.Click += toggleHandler;
            _pnlArrow.Click += toggleHandler;

            // Keep the content and its items sized to the width on resize
            Resize += (s, e) =>
            {
                // While collapsed nothing is resized here; Toggle sets the content width again
                // when it expands.
                if (_isExpanded)
                {
                    _contentPanel.Width = Width;

                    foreach (Control ctrl in _contentPanel.Controls)
                    {
                        // One-pixel panels are the separators, inset 10 pixels on each side (Width
                        // − 20); every other panel is a meeting row and spans the full width.
                        if (ctrl is Panel panel)
                        {
                            panel.Width = panel.Height == 1
                                ? Width - 20
                                : Width;
                        }
                    }
                }
            };

        }

        /// <summary>
        /// Replaces any earlier rows with one per meeting, collapsing first so new content is never
        /// shown at a stale height. An empty list leaves no rows, _contentHeight 0 and the text "0
        /// Meeting".
        /// </summary>
        public void Update(List<BoardMeetingData> meetings)
        {
            if (_isExpanded)
                Collapse();

            // Removing index 0 repeatedly avoids changing the collection while it is enumerated.
            // Each removed row is disposed, because removal alone does not release it.
            while (_contentPanel.Controls.Count > 0)
            {
                var ctrl = _contentPanel.Controls[0];
                _contentPanel.Controls.RemoveAt(0);
                ctrl.Dispose();
            }

            int currentY = 0;
            bool isFirst = true;
            foreach (var m in meetings)
            {
                // Separators go only between rows, so n meetings produce n − 1 one-pixel lines.
                if (!isFirst)
                {
                    var separator = new Panel
                    {
                        Height = 1,
                        BackColor = Color.FromArgb(220, 220, 220),
                        Location = new Point(10, currentY),
                        Width = this.Width - 20,
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
                    };
                    _contentPanel.Controls.Add(separator);
                    currentY += 1;
                }
                isFirst = false;

                var item = CreateMeetingItem(m);
                item.Location = new Point(0, currentY);
                item.Width = this.Width - 4;
                item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                _contentPanel.Controls.Add(item);
                currentY += item.Height;
            }

            _contentHeight = currentY;

            _lblNumber.Text = meetings.Count.ToString();
            // The plural is used only above one: 1 gives "1 Meeting" and 2 gives "2 Meetings".
            _lblMeetingText.Text = " Meeting" + (meetings.Count > 1 ? "s" : "");
        }

        /// <summary>
        /// Returns to the 35-pixel collapsed height without raising LayoutChanged, so a caller that
        /// collapses panels must lay them out again itself.
        /// </summary>
        public void Collapse()
        {
            if (!_isExpanded) return;
            _isExpanded = false;
            _contentPanel.Visible = false;
            Height = 35;

            _pnlArrow.Invalidate();
        }

        /// <summary>
        /// The loop colours only rows taller than one pixel, so separators keep their light grey.
        /// </summary>
        public void ApplyTheme(Color headerColor, Color contentColor, Color fore)
        {
            BackColor = headerColor;
            ForeColor = fore;
            _headerPanel.BackColor = headerColor;
            _headerPanel.ForeColor = fore;
            _contentPanel.BackColor = contentColor;
            foreach (Control ctrl in _contentPanel.Controls)
            {
                if (ctrl is Panel panel && panel.Height > 1)
                {
                    panel.BackColor = contentColor;
                }
            }
        }

        /// <summary>
        /// Expanded height is 34 plus _contentHeight, e.g. 34 + 107 = 141 for three meetings. The
        /// content width is reset here because the resize handler skips it while collapsed.
        /// </summary>
        private void Toggle()
        {
            _isExpanded = !_isExpanded;
            _contentPanel.Visible = _isExpanded;
            _pnlArrow.Invalidate();

            if (_isExpanded)
            {
                _contentPanel.Height = _contentHeight;
                _contentPanel.Width = Width;
                Height = 34 + _contentHeight;
            }
            else
            {
                Height = 35;
            }
            LayoutChanged?.Invoke(this, EventArgs.Empty);
        }

        private void PaintArrow(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(Color.FromArgb(100, 100, 100)))
            {
                // When expanded, the triangle's apex is at the top of the 20×20 panel, so it
                // points up; when collapsed, the apex is at the bottom. The Invalidate calls in
                // Toggle and Collapse trigger this repaint.
                Point[] pts = _isExpanded
                    ? new[] { new Point(10, 6), new Point(4, 12), new Point(16, 12) }
                    : new[] { new Point(10, 12), new Point(4, 6), new Point(16, 6) };
                e.Graphics.FillPolygon(brush, pts);
            }
        }

        /// <summary>
        /// Builds one 35-pixel row with the headline link on the left and the date aligned right.
        /// Anchors let both follow the row's width when Update and the resize handler widen it.
        /// </summary>
        private Panel CreateMeetingItem(BoardMeetingData meeting)
        {
            var panel = new Panel
            {
                Height = 35,
                BorderStyle = BorderStyle.None,
                Padding = new Padding(10, 5, 10, 5)
            };

            var lbl = new LinkLabel
            {
                Text = meeting.HeadLine,
                AutoSize = false,
                Location = new Point(10, 8),
                Width = panel.Width - 210,
                Height = 20,
                LinkColor = Color.FromArgb(54, 131, 165),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            // A single click on the headline only hands the meeting to _onUrlOpen; it does not
            // change the selected token.
            lbl.Click += (s, e) => _onUrlOpen?.Invoke(meeting);

            var lblInfo = new Label
            {
                Text = GetTime(meeting.MeetingDate).ToString("dd-MMM-yyyy"),
                AutoSize = false,
                Location = new Point(panel.Width - 195, 8),
                Width = 180,
                TextAlign = ContentAlignment.TopRight,
                ForeColor = SystemColors.GrayText,
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };

            panel.Controls.Add(lbl);
            panel.Controls.Add(lblInfo);
            // A double-click on the row or its headline reports the token through the callback
            // only. A single click on the row also stores the token in
            // LoginManager.LastTokenSelected and broadcasts "SymbolChanged" before calling back.
            panel.DoubleClick += (s, e) => _onSymbolSelected?.Invoke(meeting.Token);
            lbl.DoubleClick += (s, e) => _onSymbolSelected?.Invoke(meeting.Token);
            panel.Click += (s, e) =>
            {
                LoginManager.LastTokenSelected = meeting.Token;
                EventManager.Invoke("SymbolChanged", meeting.Token);
                _onSymbolSelected?.Invoke(meeting.Token);
            };

            return panel;
        }

        /// <summary>
        /// Expects yyyyMMdd text. Null or fewer than eight characters gives the current time.
        /// Longer text that does not match yields DateTime.MinValue, which TryParseExact outputs on
        /// failure.
        /// </summary>
        private static DateTime GetTime(string val)
        {
            if (val == null || val.Length < 8)
                return DateTime.Now;

            DateTime.TryParseExact(val, "yyyyMMdd", null, DateTimeStyles.None, out var dt);
            return dt;
        }
    }
}
