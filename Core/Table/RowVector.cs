/*
 * The tokens a table's rows show, in row order: symbol tokens, or with IsSector the row tokens of
 * Data.Index. Sorting reorders them by a field's live value; an order > 0 is descending.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Core.Table
{
    public class RowVector
    {
        private List<int> _tokens = new List<int>();
        public bool IsSector;

        public int Count
        {
            get { return _tokens.Count; }
        }

        public void Add(int token)
        {
            _tokens.Add(token);
        }

        public void ClearTokens()
        {
            _tokens.Clear();
        }

        /// <summary>
        /// -1 past the last row.
        /// </summary>
        public int Token(int row)
        {
            return row >= 0 && row < _tokens.Count ? _tokens[row] : -1;
        }

        /// <summary>
        /// Sorts by the text of the field, ignoring case.
        /// </summary>
        public void ASort(string id, int order)
        {
            Sort(t => Text(t, id).ToUpperInvariant(), order);
        }

        /// <summary>
        /// Sorts by the number of the field; text that is no number (NA) comes lowest.
        /// </summary>
        public void NSort(string id, int order)
        {
            Sort(t =>
            {
                double v;
                return double.TryParse(Text(t, id).Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : double.MinValue;
            }, order);
        }

        private void Sort<TKey>(System.Func<int, TKey> key, int order)
        {
            var keys = _tokens.ToDictionary(t => t, key);
            _tokens = (order > 0 ? _tokens.OrderByDescending(t => keys[t]) : _tokens.OrderBy(t => keys[t])).ToList();
        }

        /// <summary>
        /// An index's combined futures OI and its change % are reckoned from its futures.
        /// </summary>
        private string Text(int token, string id)
        {
            if (!IsSector) return Data.Symbol.Value(token, id);
            int idxTok = ExData.IndexTokenList.GetIdxToken(Data.Index.Name(token));
            if (id == "CombinedFutOI")
                return Symbols.Symbols.IsUnderlyingFutures(idxTok) ? global::Controls.ExcelProcess.GetTotalTradeOI(idxTok).ToString(CultureInfo.InvariantCulture) : "NA";
            if (id == "COMBINEDFUTOICHGPER")
                return ExData.EODDatas.GetOpenint(idxTok) > 0 ? global::Controls.ExcelProcess.GetCombinedOiChgPer(idxTok).ToString(CultureInfo.InvariantCulture) : "NA";
            return Data.Index.Value(Data.Index.IndexPosition(token), id);
        }
    }
}
