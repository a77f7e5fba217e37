/*
 * A grid of symbols, one a row: ticker, expiry, strike, option type, LTP, change, volume, open
 * interest and (with IMPVOL, for options) implied volatility, kept live from the feed. The option
 * chain's row view is one ("OP"); selecting a row makes its token LoginManager.LastTokenSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    public class FrmAllMarket : UserControl
    {
        /// <summary>
        /// The tokens of the rows, in row order.
        /// </summary>
        public readonly List<int> RowVectorTokens = new List<int>();
        /// <summary>
        /// The implied volatility text of each option row, worked out when its quote comes.
        /// </summary>
        public readonly Dictionary<int, string> ImpliedVolatility = new Dictionary<int, string>();
        private readonly Table _tbl;

        /// <summary>
        /// mode and kind ("OP" options) name the caller's use; every use shows the same columns.
        /// </summary>
        public FrmAllMarket(List<int> tokens, int mode, string kind)
        {
            _tbl = new Table(TableManagers.Get("AllMarket"), new[]
            {
                new TableColumn("Ticker", 90, 0, true, false),
                new TableColumn("ExpDate", 70, 1, true, false),
                new TableColumn("StrikePrice", 60, 2, true, true),
                new TableColumn("OPType", 40, 3, true, false),
                new TableColumn("SYMBOL_TPRICE", 60, 4, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                new TableColumn("SYMBOL_CHANGE", 60, 5, true, true),
                new TableColumn("SYMBOL_TOTVOL", 80, 6, true, true),
                new TableColumn("SYMBOL_OI", 80, 7, true, true),
                new TableColumn("Symbol_IV", 50, 8, FeatureMaster.AcceptedSilent("IMPVOL"), true)
            });
            _tbl.PaintCell += PaintCell;
            _tbl.RowSelectionChanged += r => { if (r < RowVectorTokens.Count) LoginManager.LastTokenSelected = RowVectorTokens[r]; };
            Controls.Add(_tbl.Grid);
            AddWLItems(tokens);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        public void SetCaption(string caption, string kind)
        {
            Text = caption;
        }

        /// <summary>
        /// Shows the given tokens (a copy: callers reuse their lists) in place of the rows, whose
        /// feed references it gives back.
        /// </summary>
        public void AddWLItems(List<int> tokens)
        {
            WL.BList.RemoveViewToken(RowVectorTokens);
            RowVectorTokens.Clear();
            RowVectorTokens.AddRange(tokens.Distinct());
            Data.DataParseSnap.AddOnDemandFnOTokens(RowVectorTokens);
            _tbl.RowCount = RowVectorTokens.Count;
            _tbl.InvalidateTable();
        }

        public void ClearTable()
        {
            WL.BList.RemoveViewToken(RowVectorTokens);
            RowVectorTokens.Clear();
            _tbl.RowCount = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearTable();
                EventManager.Remove("UpdateSymbol", UpdateSymbol);
            }
            base.Dispose(disposing);
        }

        private void UpdateSymbol(object token)
        {
            if (RowVectorTokens.Contains((int)token)) _tbl.InvalidateTable();
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row >= RowVectorTokens.Count) return;
            var t = RowVectorTokens[e.Row];
            switch (e.ID)
            {
                case "Ticker": e.CellValue = Symbols.Symbols.Ticker(t); break;
                case "ExpDate": e.CellValue = Symbols.Symbols.ExpDate(t); break;
                case "StrikePrice": e.CellValue = Symbols.Symbols.StrikePrice(t); break;
                case "OPType": e.CellValue = Symbols.Symbols.OPType(t); break;
                case "Symbol_IV":
                    if (Symbols.Symbols.OPType(t) == "") break;
                    ImpliedVolatility[t] = OptionVolatility.GetOptionVolatity(t, Data.Symbol.Value(int.Parse(Symbols.Symbols.UnderLyingToken(t)), "SYMBOL_TPRICE")).ToString("N2");
                    e.CellValue = ImpliedVolatility[t];
                    break;
                default:
                    e.CellValue = Data.Symbol.Value(t, e.ID);
                    if (e.ID == "SYMBOL_CHANGE" && e.CellValue != "0.00")
                        e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            _tbl.RemoveTableList(_tbl);
            base.OnHandleDestroyed(e);
        }
    }
}
