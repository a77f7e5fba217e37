/*
 * Imports instruments from a CSV file chosen by the user into the watchlist passed in at
 * construction. Each data row's exchange, symbol, strike, option type and expiry columns are
 * turned into a token lookup, and matched tokens are collected into BrwlItems. The collected list
 * is then passed to the DataParseSnap calls and added to the watchlist, and both this dialog and
 * the symbols selection dialog are closed. When the form's handle is destroyed, the same list goes
 * to BList.RemoveTradeFnOToken.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Data;
using WL;
using Strings;
using Symbols;
using Images;
using System.IO;
using AppLogs;
namespace SDlg
{
    public partial class FrmBrokerwatchlist : WSForm
    {
        /// <summary>
        /// Resolved tokens, each stored once; it is filled by onclick and later read by
        /// OnHandleDestroyed.
        /// </summary>
        readonly List<int> BrwlItems;
        string _watchList;
        const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Counts rows with at least two fields whose lookup gave no positive token; rows with
        /// fewer fields are skipped without being counted.
        /// </summary>
        int incorrectdata = 0;
        SymbolsSelectionDialog symbolsSelection;
        /// <summary>
        /// Builds a toolbar holding one import button wired to onclick, and keeps the selection
        /// dialog so a successful import can close it too.
        /// </summary>
        public FrmBrokerwatchlist(string wl, SymbolsSelectionDialog symbolsSelectionDialog)
        {
            InitializeComponent();
            symbolsSelection = symbolsSelectionDialog;
            _watchList = wl;
            BrwlItems = new List<int>();
            CToolStrip toolStrip = new CToolStrip();
            var lblimport = new ToolStripButton(Images.Images.Get("IMPORT"));
            lblimport.BackColor = SystemColors.Control;
            lblimport.ToolTipText = "Import from CSV";
            toolStrip.BackColor = System.Drawing.Color.Transparent;
            toolStrip.Margin = new System.Windows.Forms.Padding(0);
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            lblimport.Click += new System.EventHandler(this.onclick);
            toolStrip.Items.Add(lblimport);
            pnlimport.Controls.Add(toolStrip);
            // Replaces the designer caption with the localized title.
            this.Text = Strings.Strings.Get("BROKERWATCHLIST");

        }
        /// <summary>
        /// Accepts any argument unconditionally.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        private void onclick(object sender, EventArgs e)
        {
            try
            {
                // Reset on every import so the warning reflects only this file.
                incorrectdata = 0;
                using (OpenFileDialog openCSVFileDialog = new OpenFileDialog()
                {
                    Filter = "CSV File|*.csv",
                    Multiselect = false,
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                })
                if (openCSVFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openCSVFileDialog.FileName;
                    // Compared in lowercase, so ".CSV" also passes; a typed name with another
                    // extension is rejected here.
                    string extension = Path.GetExtension(fileName).ToLower();
                    if (extension != ".csv")
                    {
                        ConfirmBox.Show("Please upload only csv file");
                        return;
                    }
                    string nList = File.ReadAllText(fileName);
                    if (string.IsNullOrEmpty(nList))
                    {
                        ConfirmBox.Show("File is Empty.");
                        return;
                    }
                    // Splits on CRLF, CR or LF line ends.
                    string[] str = nList.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (str.Length == 0)
                    {
                        ConfirmBox.Show("File is Empty.");
                        return;
                    }
                    // The first line is always treated as a header, so one line means there are no
                    // data rows.
                    if (str.Length == 1)
                    {
                        ConfirmBox.Show("File does not contain valid data");
                        return;
                    }
                    for (int i = 0; i < str.Length; i++)
                    {
                        // Skips the header row, lines starting with "#" and lines starting with
                        // "XCH".
                        if (i != 0 && !str[i].StartsWith("#") && !str[i].StartsWith("XCH"))
                        {
                            // Plain comma split with no quote handling; the column order is
                            // exchange, symbol, strike, option type, expiry.
                            string[] items = str[i].Split(new string[] { "," }, StringSplitOptions.None);
                            int token = 0;
                            if (items != null && items.Length >= 2)
                            {
                                // Exchanges other than NSE, BSE or MCX keep market id 0.
                                int mktId = 0;
                                string mkt = items[0].Trim();

                                switch (mkt.ToUpper())
                                {
                                    case "NSE": mktId = 1; break;
                                    case "BSE": mktId = 2; break;
                                    case "MCX": mktId = 3; break;
                                }

                                string tickerName = items[1].ToUpper().Trim();
                                string optiontype = items.Length > 3 ? items[3].ToUpper().Trim() : string.Empty;
                                string strikeprice = items.Length > 2 ? items[2].Trim() : string.Empty;
                                string expirydate = items.Length > 4 ? items[4].ToUpper().Trim() : string.Empty;
                                bool isDigit = tickerName.All(Char.IsDigit);
                                // An all-digit BSE symbol is resolved as a numeric token; an empty
                                // symbol also counts as all digits.
                                if (mkt.ToUpper() == "BSE" & isDigit)
                                    token = getSegmentRangeToken(tickerName);
                                else if ((optiontype.Equals("0") || string.IsNullOrEmpty(optiontype)) && (strikeprice.Equals("0") || string.IsNullOrEmpty(strikeprice)) && (optiontype.Equals("0") || string.IsNullOrEmpty(optiontype)) && (expirydate.Equals("0") || string.IsNullOrEmpty(expirydate)))
                                {
                                    // When strike, option type and expiry are all empty or "0",
                                    // the row is looked up as an equity, first in series EQ and
                                    // then in BE.
                                    token = Symbols.Symbols.Token(mktId, tickerName, "EQ");
                                    if (token == 0)
                                        token = Symbols.Symbols.Token(mktId, tickerName, "BE");
                                }
                                else if ((optiontype.Equals("0") || string.IsNullOrEmpty(optiontype)) && (expirydate.Equals("0") || string.IsNullOrEmpty(expirydate)) && (!strikeprice.Equals("0") || !string.IsNullOrEmpty(strikeprice)))
                                {
                                    // Key is symbol + "XX" + market name + strike, e.g. "ABC",
                                    // NSE, 100 gives "ABCXX" + GetMarketName(1) + "100".
                                    token = Symbols.Symbols.Token(tickerName + "XX" + UC.GetMarketName(mktId) + strikeprice);
                                }

                                else if (!optiontype.Equals("0") || !string.IsNullOrEmpty(optiontype))
                                {
                                    if (!strikeprice.Equals("0") || !string.IsNullOrEmpty(strikeprice))
                                    {
                                        // Same key as above with expiry and then option type
                                        // appended, both uppercased.
                                        token =
                                            Symbols.Symbols.Token(tickerName + "XX" + UC.GetMarketName(mktId) + strikeprice +
                                                          expirydate + optiontype);
                                    }
                                }
                                // Only positive tokens are kept; duplicates within or across rows
                                // are added once.
                                if (token > 0)
                                {
                                    if (!BrwlItems.Contains(token))
                                        BrwlItems.Add(token);

                                }
                                else
                                {
                                    incorrectdata++;
                                }
                            }

                        }

                    }
                    // Both calls receive the full token list before it is added to the watchlist.
                    DataParseSnap.AddOnDemandFnOTokens(BrwlItems);
                    DataParseSnap.BestAddTokens(BrwlItems);
                    // With an empty watchlist name the tokens are still passed to both
                    // DataParseSnap calls but not added anywhere.
                    if (_watchList != "")
                        WList.AddWLItems(_watchList, BrwlItems, 0);

                    if (incorrectdata > 0)
                        ConfirmBox.Show("Some symbol(s) are not added due to incorrect information.");

                    

                    // Reached only after the user picks a file; cancelling the file dialog leaves
                    // both dialogs open.
                    symbolsSelection.Close();
                    this.Close();


                }
            }
            catch (Exception ex)
            {
                // Read, parse, lookup and watchlist errors all end here with one message, and the
                // exception is logged.
                ConfirmBox.Show("Either file open or corrupted.");
                Logs.Trace("Exception in importing file\t" + ex);
            }

        }

        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            // Runs whether or not an import happened, passing whatever tokens were collected,
            // possibly none.
            BList.RemoveTradeFnOToken(BrwlItems);
            base.OnHandleDestroyed(e);
        }

        private int getSegmentRangeToken(string ticker)
        {
            // Maps an all-digit BSE symbol to a token through GetTokenByOrgToken.
            return Symbols.Symbols.GetTokenByOrgToken(ticker);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the sample file link through the shell's default handler.
            System.Diagnostics.Process.Start("https://downloads.example/brokerwatch/SampleWatchlist.csv");
        }

    }
}
