/*
 * Shows a live quote card for one contract token. The token constructor takes references on the
 * depth data and the watch list for that token, fills the static contract fields once, then draws
 * prices, bid/ask and theme colours. After that, "UpdateSym" events for a tracked token redraw the
 * whole card through UpdateDisplay, "UpdateMBP" events redraw only the bid/ask block, and
 * "ThemeChanged" repaints the panels. Callbacks can arrive off the UI thread, so they move to it
 * with BeginInvoke. OnHandleDestroyed releases every token in _currentTokens and removes all three
 * handlers, which balances what the constructor registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Core;

namespace Prog
{
    public partial class CTXDetailedQuoteFuture : UserControl
    {
        /// <summary>
        /// Contract id passed to every Data.Symbol.Value and Symbols lookup; it stays 0 when the
        /// parameterless constructor is used.
        /// </summary>
        private int Token;
        /// <summary>
        /// Tokens whose references are released when the handle is destroyed; UpdateSym also uses
        /// this list as its filter.
        /// </summary>
        private List<int> _currentTokens;

        /// <summary>
        /// Builds the UI and subscribes to symbol and depth events, but sets no token and adds
        /// nothing to _currentTokens, so UpdateSym returns early for every event.
        /// </summary>
        public CTXDetailedQuoteFuture()
        {
            InitializeComponent();
            InitializeStyles();
            _currentTokens = new List<int>();

            Core.EventManager.Add("UpdateSym", UpdateSym);
            Core.EventManager.Add("UpdateMBP", UpdateMbp);
        }

        private void UpdateSym(object obj)
        {
            // Only a boxed int payload is accepted; null or any other type is dropped without a
            // redraw.
            if (obj == null) return;
            int t;
            if (obj is int i) t = i;
            else return;

            // Events for tokens this card does not track are ignored.
            if (!_currentTokens.Contains(t)) return;

            // BeginInvoke queues the redraw on the UI thread without blocking the thread that
            // raised the event.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => RefreshTable()));
                return;
            }
            RefreshTable();
        }

        private void RefreshTable()
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Has no token filter: every depth event re-reads bid/ask for this card's own Token.
        /// </summary>
        void UpdateMbp(object obj)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => BidandAskUpdate()));
                return;
            }
            BidandAskUpdate();
        }

        /// <summary>
        /// InitializeComponent must run before the Update calls, which write to the labels it
        /// creates. The references are taken first, so data lookups for the token are registered
        /// before the first read.
        /// </summary>
        public CTXDetailedQuoteFuture(int tok, FrmCTXDetailedView form)
        {
            Token = tok;
            // Balanced by ReleaseRef and RemoveToken in OnHandleDestroyed.
            Data.MBP.AddRef(Token);
            WL.TList.AddToken(Token);

            _currentTokens = new List<int>();
            _currentTokens.Add(Token);

            InitializeComponent();
            btnBse.Enabled = false;
            UpdateStaticValues();
            BidandAskUpdate();
            UpdateDisplay();
            ThemeChanged();
            SetAlternatingRowColors();

            InitializeStyles();

            // Subscribing last means no event can trigger a redraw before the labels are filled.
            Core.EventManager.Add("UpdateSym", UpdateSym);
            Core.EventManager.Add("UpdateMBP", UpdateMbp);
            Core.EventManager.Add("ThemeChanged", ThemeChanged);
        }
        
        /// <summary>
        /// Adapts the event signature; the payload is ignored.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            ThemeChanged();
        }
        
        /// <summary>
        /// Theme id 1 takes the light branch and any other id takes the dark one. It ends with
        /// SetAlternatingRowColors because the highlight rows and tab indicators are coloured
        /// there.
        /// </summary>
        private void ThemeChanged()
        {
            if (Core.Table.Themes.CurrentThemeId() == 1)
            {
                pnlMain.BackColor = Color.White;
                cPanel1.BackColor = Color.FromArgb(230, 230, 230);
                cPanel2.BackColor = Color.FromArgb(230, 230, 230);
                cPanel3.BackColor = Color.FromArgb(230, 230, 230);
                cPanel4.BackColor = Color.FromArgb(230, 230, 230);
                cPanel5.BackColor = Color.FromArgb(230, 230, 230);
                cPanel6.BackColor = Color.FromArgb(230, 230, 230);
                pnlHeader.BackColor = Color.White;
                pnlDayRange.BackColor = Color.White;
                pnlBidAsk.BackColor = Color.White;
                pnlHighlights.BackColor = Color.White;
                pnlTabs.BackColor = Color.FromArgb(240, 240, 240);
                pnlBidAskData.BackColor = Color.White;
                panel1.BackColor = Color.White;
                dayRangeBar1.BackColor = Color.White;
                pnlPerformanceIndicator.ForeColor = Color.FromArgb(0, 175, 240);
            }
            else
            {
                pnlMain.BackColor = Color.Black;
                pnlHeader.BackColor = Color.Black;
                pnlDayRange.BackColor = Color.Black;
                pnlBidAsk.BackColor = Color.Black;
                pnlHighlights.BackColor = Color.Black;
                pnlTabs.BackColor = Color.Black;
                pnlBidAskData.BackColor = Color.Black;
                panel1.BackColor = Color.Black;
                cPanel1.BackColor = Color.FromArgb(22, 32, 42);
                cPanel2.BackColor = Color.FromArgb(22, 32, 42);
                cPanel3.BackColor = Color.FromArgb(22, 32, 42);
                cPanel4.BackColor = Color.FromArgb(22, 32, 42);
                cPanel5.BackColor = Color.FromArgb(22, 32, 42);
                cPanel6.BackColor = Color.FromArgb(22, 32, 42);
                pnlDayRange.BackColor = Color.Black;
                pnlOHLC.BackColor = Color.Black;
                dayRangeBar1.BackColor = Color.Black;
                pnlPerformanceIndicator.ForeColor = Color.FromArgb(0, 175, 240);
            }

            SetAlternatingRowColors();
        }

        /// <summary>
        /// For option types CA, CE, PA and PE the result is (SYMBOL_AVG + StrikePrice(Token)) ×
        /// SYMBOL_TOTVOL / 1e7. Example: avg 120, StrikePrice 24000, TOTVOL 50000 gives 24120 ×
        /// 50000 / 1e7 = 120.6. Other types use SYMBOL_TOTVAL / 1e7. A failed parse leaves that
        /// term at 0.
        /// </summary>
        private double calculateTurnOver()
        {
            string opType = Symbols.Symbols.OPType(Token);

            double turnover;

            if (opType == "CA" || opType == "CE" || opType == "PA" || opType == "PE")
            {
                double avgprice;
                double.TryParse(Data.Symbol.Value(Token, "SYMBOL_AVG"), out avgprice);

                int totalvol;
                int.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVOL"), out totalvol);

                int strikeprice;
                int.TryParse(Symbols.Symbols.StrikePrice(Token), out strikeprice);

                turnover = (avgprice + strikeprice) * totalvol / 1e7;  // Rs crore

            }
            else
            {
                double totalvalue;
                double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVAL"), out totalvalue);

                turnover = totalvalue / 1e7;  // Rs crore
            }

            return turnover;
        }
        /// <summary>
        /// Sets the control's own background to white whatever the theme; pnlMain is docked to Fill
        /// and covers it.
        /// </summary>
        private void InitializeStyles()
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Stripes the highlight rows top to bottom (header, pnlLastTradingDate, pnlMarketLot, panel4, panel3,
        /// panel2). In the light theme the shades alternate 240-grey and white; in the dark theme
        /// they alternate DarkBack and LightBack.
        /// </summary>
        private void SetAlternatingRowColors()
        {
            Color DarkBack = Color.FromArgb(22, 32, 42);
            Color LightBack = Color.FromArgb(25, 37, 48);
            if (Core.Table.Themes.CurrentThemeId() == 1)
            {
                pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOverviewIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);

                pnlHighlightsHeader.BackColor = Color.FromArgb(240, 240, 240);
                pnlLastTradingDate.BackColor = Color.White;
                pnlMarketLot.BackColor = Color.FromArgb(240, 240, 240);
                panel4.BackColor = Color.White;
                panel3.BackColor = Color.FromArgb(240, 240, 240);
                panel2.BackColor = Color.White;
                pnlOHLC.BackColor = Color.FromArgb(240, 240, 240);
            }
            else
            {
                pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOverviewIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOHLC.BackColor = Color.Black;
                pnlHighlightsHeader.BackColor = DarkBack;
                pnlLastTradingDate.BackColor = LightBack;
                pnlMarketLot.BackColor = DarkBack;

                panel4.BackColor = LightBack;
                panel3.BackColor = DarkBack;
                panel2.BackColor = LightBack;
            }


        }
        #region UI Updates

        /// <summary>
        /// Each field is read as a string and parsed; a failed TryParse leaves the value at 0. The
        /// method ends with BidandAskUpdate, so a full refresh also refreshes the bid/ask block.
        /// </summary>
        public void UpdateDisplay()
        {
            // Fetch updated values
            float ltp = 0;
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_TPRICE"), out ltp);

            float high = 0, low = 0, open = 0, prevclose = 0,
                avgprice = 0, change = 0, changepercentage = 0;
            long vol = 0;
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_HIGH"), out high);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_OPEN"), out open);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_LOW"), out low);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_AVG"), out avgprice);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGE"), out change);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGEPC"), out changepercentage);
            long.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVOL"), out vol);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CLOSE"), out prevclose);

            double OIValue = 0, OIchgValue = 0;
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_OI"), out OIValue);
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGEOI"), out OIchgValue);

            string lastupdatedate = Data.MBP.LastUpdateDate(Token);

            //update Turnover
            double turnover = calculateTurnOver();

            // Joins the depth feed's last update date with SYMBOL_TIME for the LTT label.
            string date = lastupdatedate + " " + Data.Symbol.Value(Token, "SYMBOL_TIME");
            string tick = Data.Symbol.Value(Token, "SYMBOL_TICK");

            // "+" shows green with an up arrow and "-" shows red with a down arrow. Any other
            // value, including empty or null, shows black with no arrow.
            switch (tick)
            {
                case "+":
                    lblCurrentPrice.Text = ltp.ToString(Symbols.Symbols.PriceFormatString(Token)) + " ▲";
                    lblCurrentPrice.ForeColor = Color.Green;
                    break;
                case "-":
                    lblCurrentPrice.Text = ltp.ToString(Symbols.Symbols.PriceFormatString(Token)) + " ▼";
                    lblCurrentPrice.ForeColor = Color.Red;
                    break;
                default:
                    lblCurrentPrice.Text = ltp.ToString(Symbols.Symbols.PriceFormatString(Token));
                    lblCurrentPrice.ForeColor = Color.Black;
                    break;
            }


            lblqty.Text = Data.Symbol.Value(Token, "SYMBOL_VOLUME");
            lblLastTradeTime.Text = $"LTT: {date}";
            lblPclose.Text = prevclose.ToString(Symbols.Symbols.PriceFormatString(Token));
            lblOpenValue.Text = open.ToString(Symbols.Symbols.PriceFormatString(Token));


            // A change of exactly 0 counts as a rise: teal panel and "+" prefix. Example: change
            // -3.5 and percent -0.47 give "-3.50 (-0.47%)" in the price format on a red panel.
            Color c = change >= 0 ? Color.FromArgb(0, 150, 136) : Color.FromArgb(220, 53, 69);
            pnlChange.BackColor = c;
            lblChangeAmount.Text = (change >= 0 ? "+" : "") + change.ToString(Symbols.Symbols.PriceFormatString(Token)) + " (" + (change >= 0 ? "+" : "") + changepercentage.ToString(Symbols.Symbols.PriceFormatString(Token)) + "%)";
            // Hidden because the percentage is already part of lblChangeAmount's text.
            lblChangePercent.Visible = false;
            // Whether this token's volume is flagged as unusual decides the highlight; the colour
            // depends on the theme.
            bool isUnusual = _cMenuInd.isunusual(Token);

            lblVolumeValue.Text = vol.ToString("N0");
            if (isUnusual)
            {
                // Choose a highlight color (strong but not harsh)
                Color highlightColor;

                if (Core.Table.Themes.CurrentThemeId() == 1)   // Light theme
                {
                    highlightColor = Color.Blue;
                }
                else                                      // Dark theme
                {
                    highlightColor = Color.FromArgb(0, 175, 240);
                }

                lblVolumeValue.ForeColor = highlightColor;
            }
            else
                lblVolumeValue.ResetForeColor();
            lblAvgPriceValue.Text = avgprice.ToString(Symbols.Symbols.PriceFormatString(Token));
            lblTurnover.Text = turnover.ToString(Symbols.Symbols.PriceFormatString(Token));
            string rangeAmt, rangePercent;

            // Example: high 748.15 and low 739.65 give a range of 8.50, and 8.50 / 739.65 × 100 ≈
            // 1.15%. If low is 0 the float division gives infinity or NaN, which the check below
            // replaces.
            float dayRange = high - low;
            float dayRangePercent = ((high - low) / low) * 100f;
            rangeAmt = dayRange.ToString(Symbols.Symbols.PriceFormatString(Token));
            rangePercent = dayRangePercent.ToString("N2") + "%";

            //default value
            if (high == 0 || low == 0)
            {
                // Either bound being 0 means no range has been received yet, so both parts show
                // "NA".
                rangeAmt = rangePercent = "NA";
            }

            // Update day range bar
            UpdateDayRangeDisplay(low, high, ltp, $"{rangeAmt} ({rangePercent})", changepercentage,tick);

            // false makes these labels draw with GDI TextRenderer instead of GDI+.
            lblOIValue.UseCompatibleTextRendering = false;
            lbloichgvalue.UseCompatibleTextRendering = false;
            // N0 rounds to whole numbers with group separators of the current culture.
            lblOIValue.Text = string.Format("{0:N0}", OIValue).Replace(".",",");
            lbloichgvalue.Text = string.Format("{0:N0}", OIchgValue).Replace(".", ",");
            BidandAskUpdate();
        }


        /// <summary>
        /// The ratio is total bid divided by total ask, and stays 0 unless total ask is positive.
        /// Example: 150000 / 100000 gives 1.5. The spread is ask − bid, with its percentage taken
        /// of ask. Example: bid 741.40 and ask 741.60 give 0.20, and 0.20 / 741.60 × 100 ≈ 0.03%.
        /// </summary>
        private void BidandAskUpdate()
        {
            float bid, ask;
            double totalbid, totalask;
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTBID"), out totalbid);
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTASK"), out totalask);

            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_BID"), out bid);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_ASK"), out ask);
            int bidqty;
            int askqty;
            int.TryParse(Data.Symbol.Value(Token, "SYMBOL_BIDQTY"), out bidqty);
            int.TryParse(Data.Symbol.Value(Token, "SYMBOL_ASKQTY"), out askqty);

            double ratio = 0;
            if (totalask > 0)
            {
                ratio = totalbid / totalask;
            }
            lblRatioValue.Text = ratio.ToString(Symbols.Symbols.PriceFormatString(Token));

            string spreadAmt, spreadPercent;

            float spread = ask - bid;
            float spreadpercentage = ((ask - bid) / ask) * 100f;
            spreadAmt = spread.ToString(Symbols.Symbols.PriceFormatString(Token));
            spreadPercent = spreadpercentage.ToString("N2") + "%";

            //default value
            if (bid == 0 || ask == 0)
            {
                spreadAmt = spreadPercent = "NA";
            }

            // lblSpreadPercentValue shows the spread percentage and cLabel1 shows the spread amount.
            lblSpreadPercentValue.Text = spreadPercent;
            cLabel1.Text = spreadAmt;
            // The bid shows quantity first and the ask shows price first, so the two mirror each
            // other around the spread box.
            lblBaseBidValue.Text = $"({bidqty}) {bid.ToString(Symbols.Symbols.PriceFormatString(Token))}";
            lblBestAskValue.Text = $"{ask.ToString(Symbols.Symbols.PriceFormatString(Token))} ({askqty})";
            // The invariant culture keeps comma grouping whatever the user's regional settings.
            lblTotalBidValue.Text = totalbid.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
            lblTotalAskValue.Text = totalask.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Called once from the token constructor. The symbol, name, lot and tick size come from the
        /// symbol master; the expiry, as yyyyMMdd, fills both dates, which stay empty when the
        /// contract has none.
        /// </summary>
        private void UpdateStaticValues()
        {
            string ticker = Symbols.Symbols.Ticker(Token);
            string expDate = Symbols.Symbols.ExpDate(Token);

            lblSymbol.Text = ticker + "/"+Symbols.Symbols.GetInstrumentName(Token);
            lblCompanyName.Text = Symbols.Symbols.Name(Token) +"-"+ Symbols.Symbols.MarketName(Token);
            lblMktLotValue.Text = Symbols.Symbols.MktLot(Token).ToString();
            lblticksizevalue.Text = Symbols.Symbols.Ticksize(Token).ToString(Symbols.Symbols.PriceFormatString(Token));
            lbllasttradingdatevalue.Text = lblexpdatevalue.Text = "";

            // validate format
            if (expDate.Length != 8) return;

            string year = expDate.Substring(0, 4);   // 2025
            string month = expDate.Substring(4, 2);  // 12
            string day = expDate.Substring(6, 2);    // 30

            string newformat = $"{day}-{month}-{year}";   // 30-12-2025

            lbllasttradingdatevalue.Text = newformat;
            lblexpdatevalue.Text = newformat;
        }



        /// <summary>
        /// Pushes the values into the bar and calls Invalidate so it repaints with them.
        /// </summary>
        private void UpdateDayRangeDisplay(float low, float high, float current, string rangeText, float changePercent,string tick)
        {
            dayRangeBar1.MinValue = low;
            dayRangeBar1.MidValue = rangeText;
            dayRangeBar1.MaxValue = high;
            dayRangeBar1.LTP = current;
            dayRangeBar1.Token = Token;
            dayRangeBar1.Tick = tick;
            dayRangeBar1.Invalidate();
        }


        #endregion
        /// <summary>
        /// A public full redraw. It touches controls directly, so callers must be on the UI thread.
        /// </summary>
        public void RefreshCard()
        {
            UpdateDisplay();
        }
        #region Event Handlers
        /// <summary>
        /// Works only when the PEERGPVIEW feature is accepted. It opens the Frmpeervw workspace for
        /// this token at its saved bounds, then broadcasts SymbolViewChanged with the token.
        /// </summary>
        private void btnpeergroupworkspace_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("PEERGPVIEW"))
            {
                var pp = Core.WindowsBound.Get("Frmpeervw");
                Core.WorkSpace.Manager.Create("Frmpeervw", Token, pp);

                Core.EventManager.Invoke("SymbolViewChanged", Token);
            }
        }

        /// <summary>
        /// Downloads a text file named after the ticker from the data server and shows it in the
        /// confirm box. The download runs synchronously inside the click handler, and a failure
        /// shows empty text.
        /// </summary>
        private void lblSymbol_Click(object sender, EventArgs e)
        {
            bool isDownload;
            var data = GetData($"{_curl}/im/Company Overview/{Symbols.Symbols.Ticker(Token)}.txt", out isDownload);
            Core.ConfirmBox.Show(data);
        }

        /// <summary>
        /// Returns the downloaded body or "". A 404 and a WebException with no response are both
        /// swallowed without logging. Other HTTP errors and all other exceptions are logged with
        /// the URL.
        /// </summary>
        private static string GetData(string url, out bool isDownload)
        {
            var data = "";
            isDownload = false;
            using (var client = new Core.CWC())
            {
                try
                {
                    client.Encoding = Encoding.UTF8;
                    data = client.DownloadString(new Uri(url));
                    isDownload = true;
                }
                catch (WebException e)
                {
                    var response = ((HttpWebResponse)(e.Response));
                    if (response != null && response.StatusCode != HttpStatusCode.NotFound)
                    {
                        AppLogs.Logs.Write(e, url);
                        data = "";
                    }
                }
                catch (Exception e)
                {
                    AppLogs.Logs.Write(e, url);
                    data = "";
                }
                finally
                {
                    client?.Dispose();
                }
            }

            // An empty body counts as not downloaded, even if the request succeeded.
            if (string.IsNullOrEmpty(data))
                isDownload = false;

            return data;
        }

        /// <summary>
        /// Decrements FeatureMaster.DQCount and releases each tracked token once on both the depth
        /// data and the watch list. It then removes all three handlers so publishers stop calling
        /// into this control.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            FeatureMaster.DQCount--;
            if (_currentTokens != null)
            {
                foreach (var tk in _currentTokens)
                {
                    Data.MBP.ReleaseRef(tk);
                    WL.TList.RemoveToken(tk);
                }
            }
            Core.EventManager.Remove("UpdateSym", UpdateSym);
            Core.EventManager.Remove("UpdateMBP", UpdateMbp);
            Core.EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }


        /// <summary>
        /// Returns _activeTab, which starts as "Performance".
        /// </summary>
        public string GetActiveTab()
        {
            return _activeTab;
        }



        /// <summary>
        /// Disposes the designer's component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }


        #endregion
    }
}
