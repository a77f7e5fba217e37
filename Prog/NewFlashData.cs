/*
 * Fetches flash market data on a background thread and then fills this panel's cards on the UI
 * thread: FII/DII flows, NSE and BSE delivery and volume, up to six global indices and four RBI
 * rates. OnLoad runs a first refresh, starts a two-minute timer that repeats it, builds the child
 * controls for the other tabs and applies the theme. Every refresh ends in UpdateNewUI, which sets
 * dateStr before any card reads it. All background continuations and timer ticks check one shared
 * cancellation token. OnHandleDestroyed stops the timer, unsubscribes from theme changes and
 * cancels that token.
 */
#region Used Namespace
using Core;
using Data;
using Controls;
using ExData;
using System;
using System.IO;
using AppLogs;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Security.Policy;
using System.Timers;
#endregion

namespace Prog
{
    public partial class NewFlashData : WndFrame
    {
        /// <summary>
        /// Cancelled only through CancelTask. Each continuation and timer tick checks its token
        /// before touching the UI.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private CancellationToken _cancellationToken;
        /// <summary>
        /// Calls TimerCallback on a thread-pool thread. It is created in NewFlashCheck and disposed
        /// in OnHandleDestroyed.
        /// </summary>
        System.Threading.Timer _updateTimer;

        /// <summary>
        /// ApplyTheme picks black1 or white1 for card and table backgrounds, and black2 or white2
        /// for the global index tiles. Theme id 0 selects the dark pair.
        /// </summary>
        private Color black1 = Color.FromArgb(37, 37, 38); //#252526
        private Color black2 = Color.FromArgb(59, 59, 59); //#3B3B3B
        private Color white1 = Color.FromArgb(240, 244, 248); //#F0F4F8
        private Color white2 = Color.FromArgb(228, 231, 235); //#E4E7EB
        /// <summary>
        /// Holds the date of the last FII record. UpdateNewUI refreshes it first, and
        /// UpdateMarketValues then writes it to both exchange date labels, so the exchanges show
        /// this date rather than one from their own data.
        /// </summary>
        string dateStr = "";

        /// <summary>
        /// Embedded variant: the toolbar is hidden and the RBI card is shown. It subscribes to
        /// ThemeChanged, and OnHandleDestroyed removes that subscription.
        /// </summary>
        public NewFlashData()
        {
            InitializeComponent();
            _cancellationToken = _cancellationTokenSource.Token;
            this.ToolBarContainer.Visible = false;
            pnlRBIRates.Visible = true;
            btnRBIRate.Visible = true;
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Standalone variant with a POPUP toolbar button and no RBI card. It never subscribes to
        /// ThemeChanged, so its theme is applied only once, in OnLoad.
        /// </summary>
        public NewFlashData(bool isdefault)
        {
            InitializeComponent();
            _cancellationToken = _cancellationTokenSource.Token;
            this.ToolBarContainer.Visible = true;
            this.CaptionText = "Flash Data";
            this.AddToolBarItems(MkToolBarRight());
            Load += (s, e) => { FindForm().KeyPreview = true; FindForm().KeyDown += HostForm_KeyDown; };
            pnlRBIRates.Visible = false;
            btnRBIRate.Visible = false;
        }

        private ToolStripItem[] MkToolBarRight()
        {
            CToolButton openPopup = new CToolButton("POPUP", "POPUP", null);
            openPopup.Click += PopupWindow;
            return new ToolStripItem[] { openPopup };
        }

        /// <summary>
        /// Each Ctrl+N opens another FrmNewFlash window, the same as the POPUP button does.
        /// </summary>
        private void HostForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
            {
                FrmNewFlash popupForm = new FrmNewFlash();
                popupForm.Show();
            }
        }
        private void PopupWindow(object sender, EventArgs e)
        {
            FrmNewFlash popupForm = new FrmNewFlash();
            popupForm.Show();
        }

        /// <summary>
        /// ApplyTheme runs right away on the UI thread, while the first refresh started by
        /// NewFlashCheck is still running in the background.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NewFlashCheck();
            ApplyTheme();
        }
        private void NewFlashCheck()
        {
            try
            {
                // RefreshFlashData runs on the thread pool. The continuation has no
                // TaskContinuationOptions, so it runs even if the refresh threw. UpdateNewUI then
                // shows whatever data SDManager currently holds. A cancel requested before the
                // refresh finishes skips the continuation.
                Task.Factory.StartNew(() => SDManager.RefreshFlashData(), _cancellationToken).ContinueWith(t =>
                {
                    if (_cancellationToken.IsCancellationRequested)
                        return;

                    if (this.IsDisposed)
                        return;

                    // Invoke blocks this pool thread until UpdateNewUI has finished on the UI
                    // thread. The labels must only be touched there.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        UpdateNewUI();
                    }));
                }, _cancellationToken);

                // The first tick comes two minutes after load, because the task above already
                // covers the initial fill.
                _updateTimer = new System.Threading.Timer(TimerCallback, null, TimeSpan.FromMinutes(2), TimeSpan.FromMinutes(2));

                NewBoardMeetings NewBoardMeetings = new NewBoardMeetings { Dock = DockStyle.Fill };
                tabPageBM.Controls.Add(NewBoardMeetings);

                BulkBlockDeals BulkBlockDeals = new BulkBlockDeals { Dock = DockStyle.Fill };
                tabPageBBDeals.Controls.Add(BulkBlockDeals);

                Controls.Ipo Ipo = new Controls.Ipo { Dock = DockStyle.Fill };
                tabPageIPO.Controls.Add(Ipo);

                Controls.EodReports EodReports = new Controls.EodReports { Dock = DockStyle.Fill };
                // The EOD report control goes into pnlEOD, not straight into its tab page like the
                // other three.
                pnlEOD.Controls.Add(EodReports);
            }
            catch (Exception ex)
            {
                // This catch covers only the synchronous setup. Failures inside the background
                // task never reach it.
                AppLogs.Logs.Write("Error occured while updating flashdata UI: " + ex.Message);
            }
        }

        /// <summary>
        /// Ticks do not wait for an earlier refresh to finish, so a refresh slower than two minutes
        /// can overlap with the next one.
        /// </summary>
        private void TimerCallback(object state)
        {
            if (_cancellationToken.IsCancellationRequested)
                return;

            Task.Factory.StartNew(() =>
            SDManager.RefreshFlashData(), _cancellationToken).ContinueWith(t =>
            {
                if (_cancellationToken.IsCancellationRequested)
                    return;

                try
                {
                    // Disposal is checked again inside the invoked delegate, because the form can
                    // be disposed between queueing the call and running it.
                    if (!this.IsDisposed && !this.Disposing)
                    {
                        this.Invoke((MethodInvoker)(() =>
                        {
                            if (!this.IsDisposed)
                            {
                                UpdateNewUI();
                            }
                        }));
                    }
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    return;
                }
            }, _cancellationToken, TaskContinuationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// The four updates run in order inside one try block. An exception in any of them skips
        /// the rest for this refresh but leaves the earlier cards updated.
        /// </summary>
        private void UpdateNewUI()
        {
            try
            {
                dateStr = SDManager._lastFiiRecordDate;

                UpdateFIICards();
                UpdateMarketActivity();
                UpdateGlobalIndices();
                UpdateRBIRates();

                lblSummary.Text = "FII / DII Summary ";
                lblfiiDate.Text = "(" + dateStr + ")";
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error("Error occured while updating flashdata UI: " + ex.Message);
            }
        }

        #region FII/DII Equity

        private void UpdateFIICards()
        {
            ParseFIIRow(FIIEquityValue, lblFIIEquityStatus, "FIIEquity");
            ParseFIIRow(FIIDebtValue, lblFIIDebtStatus, "FIIDebt");
            ParseFIIRow(DIIEquityValue, lblDIIEquityStatus, "DIIEquity");
        }

        /// <summary>
        /// A null record leaves the previous value and status on screen. Only the exact text "SOLD"
        /// gives the red badge; any other status, null included, is shown green.
        /// </summary>
        private void ParseFIIRow(TextWithSuffixPanel valLbl, Control statusLbl, string name)
        {
            NewFlashUIFiiDiiData data = SDManager.GetNewFlashUIFIIData(name);
            if (data == null)
                return;

            string valueStr = data.Value;
            string status = data.BuyOrSold;

            // The value is shown unsigned. For example, "-1,234.56 Cr" gives "1234.56", because
            // '-' falls outside the pattern, so the badge colour alone shows the direction.
            string text = ExtractNumber(valueStr);
            valLbl.MainText = text;

            if (status == "SOLD")
            {
                statusLbl.Text = status;
                statusLbl.BackColor = Color.FromArgb(201, 53, 53);
            }
            else
            {
                statusLbl.Text = status;
                statusLbl.BackColor = Color.FromArgb(52, 167, 98);
            }

        }

        private string ExtractNumber(string text)
        {
            // The pattern needs a decimal point followed by at least one digit. "1,234" does not
            // match, so it comes back unchanged, commas included.
            var match = System.Text.RegularExpressions.Regex.Match(text, @"[\d,]+\.\d+");
            if (match.Success)
            {
                return match.Value.Replace(",", "");
            }
            return text;
        }
        #endregion
        #region MarketActivity
        private void UpdateMarketActivity()
        {
            UpdateMarketValues("NSE", NSEDelivValueMain, NSETradedValueMain, NSEGrossValueMain, NSEDate);
            UpdateMarketValues("BSE", BSEDelivValueMain, BSETradedValueMain, BSEGrossValueMain, BSEDate);
        }

        private void UpdateMarketValues(string exg,TextWithSuffixPanel delivLbl, TextWithSuffixPanel tradedLbl, TextWithSuffixPanel grossLbl, CLabel dateLbl)
        {
            ExData.MarketActivityForFlashData data = SDManager.GetNewFlashUIMarketActivityData(exg);
            
            if (data == null)
                return;

            // For example, "45.67%" becomes "45.67"; the suffix panel supplies its own "%".
            string deliv = data.DeliveryPercent.Replace("%", "");

            // decimal.Parse reads the invariant text SDManager keeps and throws on empty or
            // non-numeric text. That exception aborts NSE before any of its labels change, and it
            // also skips BSE, indices and rates for this refresh.
            decimal tradedTmp = decimal.Parse(data.TotalTradedQty.Replace(",", ""), System.Globalization.CultureInfo.InvariantCulture);
            // AwayFromZero rounds 2.5 to 3 where the default banker's rounding would give 2. For
            // example, "1,23,45,678.5" becomes 12345678.5, then 12345679, and is shown as
            // "12,345,679" under an en-US style culture.
            tradedTmp = Math.Round(tradedTmp, 0, MidpointRounding.AwayFromZero); 
            string traded = tradedTmp.ToString("#,##0"); 

            decimal grossTmp = decimal.Parse(data.GrossDelivQty.Replace(",", ""), System.Globalization.CultureInfo.InvariantCulture);
            grossTmp = Math.Round(grossTmp, 0, MidpointRounding.AwayFromZero); 
            string gross = grossTmp.ToString("#,##0"); 

            if (delivLbl != null)
            {
                delivLbl.MainText = deliv;
            }
            if (tradedLbl != null)
            {
                tradedLbl.MainText = traded;
            }
            if (grossLbl != null)
            {
                grossLbl.MainText = gross;
            }
            if (dateLbl != null)
            {
                dateLbl.Text = dateStr;
            }
        }
       

        private void btnGDD_Click(object sender, EventArgs e)
        {
            Core.WorkSpace.Manager.Create("FrmGrossDeliverydata", null, WindowsBound.Get("FrmGrossDeliverydata"));
        }

        #endregion

        #region GI
        private void UpdateGlobalIndices()
        {
            // The three arrays are parallel, so index i picks the name, percent and details labels
            // of the same tile.
            CLabel[] nameLabels = { lblIndex1Name, lblIndex2Name, lblIndex3Name, lblIndex4Name, lblIndex5Name, lblIndex6Name };
            Label[] pctLabels = { lblIndex1Pct, lblIndex2Pct, lblIndex3Pct, lblIndex4Pct, lblIndex5Pct, lblIndex6Pct };
            CLabel[] detailsLabels = { lblIndex1Details, lblIndex2Details, lblIndex3Details, lblIndex4Details, lblIndex5Details, lblIndex6Details };

            ConcurrentDictionary<string, GlobalIndicesForFlashData> data = SDManager.GetNewFlashUIGlobalIndicesData();
            if (data == null)
                return;

            int i = 0;
            // ConcurrentDictionary does not guarantee an enumeration order, so an index may move
            // to a different tile between refreshes. Null items do not use up a slot. With fewer
            // than six items, the spare tiles keep their old text.
            foreach (GlobalIndicesForFlashData item in data.Values)
            {
                if (i >= 6)
                    break;

                if (item != null)
                {
                    string chgPer = item.Chgper;
                    string details = item.Chg + " | " + item.Ltp;

                    if (nameLabels[i] != null)
                    {
                        nameLabels[i].Text = item.Name;
                    }
                    if (pctLabels[i] != null)
                    {
                        pctLabels[i].Text = chgPer;
                        // Any '-' in the text turns it red: "-0.45%" is red and "0.45%" is green.
                        pctLabels[i].ForeColor = chgPer.Contains("-") ? Color.FromArgb(255, 0, 0) : Color.FromArgb(0, 122, 0);
                    }
                    if (detailsLabels[i] != null)
                    {
                        detailsLabels[i].Text = details;
                    }

                    i++;
                }
            }
        }

        #endregion

        #region RBI
        private void UpdateRBIRates()
        {
            // Each key must match SDManager's rate names exactly. Whatever string comes back is
            // shown as is.
            BankRateValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Bank Rate");
            RepoRateValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Repo Rate");
            ReverseRepoValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Reverse Repo Rate");
            MSFValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Marginal Standing Facility Rate");

        }

        #endregion


        private void btnFII_Click(object sender, EventArgs e)
        {
            Core.WorkSpace.Manager.Create("FrmFIIActivities", null, WindowsBound.Get("FrmFIIActivities"));

        }

        private void btnWorldMkt_Click(object sender, EventArgs e)
        {
            Core.WorkSpace.Manager.Create("FrmWorldMarket", null, WindowsBound.Get("FrmWorldMarket"));
        }

        private void btnRBIRate_Click(object sender, EventArgs e)
        {
            Core.WorkSpace.Manager.Create("Controls", "FrmRBIRef", null, WindowsBound.Get("FrmRBIRef"));
        }

        private void btnBoardmeetings_Click(object sender, EventArgs e)
        {
            // Nothing happens when the feature is not granted.
            if (FeatureMaster.Accepted("BOARDMEETINGS"))
            {
                Core.WorkSpace.Manager.Create("FrmBoardMeeting", null, WindowsBound.Get("FrmBoardMeeting"));
            }
        }

        /// <summary>
        /// Every tab sets the same 900x535 host size. The Flash Data tab moves the host down 60
        /// pixels from Y 390, and the other tabs move it up 60 from Y 450. For example, from 450,
        /// choosing Board Meetings gives 390, and going back to Flash Data restores 450. Any other
        /// Y is left alone.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Parent == null)
                return;

            Point limit = this.Parent.Location;

            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    this.Parent.Size = new Size(900, 535);
                    if (limit.Y == 390)
                        this.Parent.Location = new Point(limit.X, limit.Y + 60);
                    break;
                case 1:
                    this.Parent.Size = new Size(900, 535);
                    if (limit.Y == 450)
                        this.Parent.Location = new Point(limit.X, limit.Y - 60);
                    break;
                case 2:
                    this.Parent.Size = new Size(900, 535);
                    if (limit.Y == 450)
                        this.Parent.Location = new Point(limit.X, limit.Y - 60);
                    break;
                case 3:
                    this.Parent.Size = new Size(900, 535);
                    if (limit.Y == 450)
                        this.Parent.Location = new Point(limit.X, limit.Y - 60);
                    break;
                case 4:
                    this.Parent.Size = new Size(900, 535);
                    if (limit.Y == 450)
                        this.Parent.Location = new Point(limit.X, limit.Y - 60);
                    break;
            }
        }

        #region Color
        private void ApplyThemeToPnlGlobalIndices()
        {
            // Percent labels are left out on purpose: their colour shows the sign and is set in
            // UpdateGlobalIndices.
            Color color = Core.Table.Themes.CurrentThemeId() == 0
                ? Color.White
                : Color.Black;

            foreach (var label in new[]
            {
        lblGlobalIndicesTitle,
        lblIndex1Name, lblIndex2Name, lblIndex3Name, lblIndex4Name, lblIndex5Name, lblIndex6Name,
        lblIndex1Details, lblIndex2Details, lblIndex3Details, lblIndex4Details, lblIndex5Details, lblIndex6Details
            })
            {
                label.ForeColor = color;
            }
        }

        /// <summary>
        /// The recursive colouring runs before the explicit overrides below. Otherwise those
        /// settings would be overwritten again.
        /// </summary>
        private void ApplyTheme()
        {
            ApplyThemeToControl(pnlMarketActivity);
            ApplyThemeToPnlGlobalIndices();
            ApplyThemeToControl(pnlRBIRates);

            bool black = Core.Table.Themes.CurrentThemeId() == 0;


            this.BackColor = Core.Table.Themes.Color1;
            Color tblPnlbackcolor = black ? black1 : white1;
            Color backcolor = black ? black2 : white2;
            Color fcolor = black ? Color.White : Color.Black;

            tlpGlobalIndices.BackColor = tblPnlbackcolor;
            tlpRBIRates.BackColor = tblPnlbackcolor;
            tlpMarketActivity.BackColor = tblPnlbackcolor;

            pnlGlobalIndices.BackColor = tblPnlbackcolor;
            pnlMarketActivity.BackColor = tblPnlbackcolor;
            pnlRBIRates.BackColor = tblPnlbackcolor;

            pnlNSE.BackColor = tblPnlbackcolor;
            pnlBSE.BackColor = tblPnlbackcolor;

            cCompositeLabelPanel1.ForeColor = fcolor;
            cCompositeLabelPanel2.ForeColor = fcolor;
            cCompositeLabelPanel3.ForeColor = fcolor;

            lblSummary.ForeColor = fcolor;
            pnlFIIEquity.ForeColor = fcolor;
            pnlFIIDebt.ForeColor = fcolor;
            pnlDIIEquity.ForeColor = fcolor;

            lblfiiDate.ForeColor = fcolor;

            // ApplyThemeToControl has just made these labels black in the light theme; they are
            // reset to white for their coloured exchange badges.
            bseLbl.ForeColor = Color.White;
            nseLbl.ForeColor = Color.White;

            pnlFIIEquity.BackColor = Color.Transparent;
            pnlFIIDebt.BackColor = Color.Transparent;
            pnlDIIEquity.BackColor = Color.Transparent;

            topSummaryPanel.BackColor = Core.Table.Themes.Color1;
            middleCardsPanel.BackColor = Core.Table.Themes.Color1;

            foreach (Control control in tlpGlobalIndices.Controls)
            {
                if (control is CPanel)
                {
                    control.BackColor = backcolor;
                }
            }

            // Unlike the index tiles, the RBI cells use the table colour, so they blend into it.
            foreach (Control control in tlpRBIRates.Controls)
            {
                if (control is CPanel)
                {
                    control.BackColor = tblPnlbackcolor;
                }
            }
        }

        /// <summary>
        /// Recurses into every child that has children, so nested panels such as the NSE and BSE
        /// blocks are reached too.
        /// </summary>
        private void ApplyThemeToControl(Control control)
        {
            bool black = Core.Table.Themes.CurrentThemeId() == 0;

            foreach (Control child in control.Controls)
            {
                if (child is Label lbl)
                {
                    lbl.ForeColor = black ? Color.White : Color.Black;
                }
                else if (child is CLabel cLabel)
                {
                    cLabel.ForeColor = black ? Color.White : Color.Black;
                }

                if (child.Controls.Count > 0)
                {
                    ApplyThemeToControl(child);
                }
            }
        }

        /// <summary>
        /// The event argument is ignored; the current theme id is read again from Core.Table.Themes.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            ApplyTheme();
        }

        #endregion

        /// <summary>
        /// The timer is stopped first so no new tick starts. Cancelling then makes pending
        /// continuations return before they touch the disposed control. A handle that is only
        /// being recreated keeps the timer, the token and the theme subscription.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (RecreatingHandle) { base.OnHandleDestroyed(e); return; }
            _updateTimer?.Dispose();
            EventManager.Remove("ThemeChanged", ThemeChanged);
            this.CancelTask();
            _cancellationTokenSource?.Dispose();
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Cancelling does not stop a RefreshFlashData call that has already started, because it
        /// receives no token. It only prevents the UI update that would follow.
        /// </summary>
        public void CancelTask()
        {
            _cancellationTokenSource?.Cancel();
        }

    }
}
