/*
 * The flash data: FII/DII flows, market activity of NSE and BSE, global indices and RBI rates,
 * downloaded from the data server in one request and kept for the screens. A reply line is one of
 *   FII|<FIIEquity|FIIDebt|DIIEquity>|<yyyyMMdd>|<buy crore>|<sell crore>
 *   MKT|<NSE|BSE>|<yyyyMMdd>|<total traded quantity>|<gross delivery quantity>   (shares)
 *   GI|<name>|<previous close>|<last>
 *   RBI|<name>|<rate %>|<effective yyyyMMdd>
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using Core;

namespace ExData
{
    public static class SDManager
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private const decimal Lakh = 100000m;

        /// <summary>
        /// The date of the last FII record, as dd-MMM-yyyy.
        /// </summary>
        public static string _lastFiiRecordDate = "";
        private static ConcurrentDictionary<string, NewFlashUIFiiDiiData> _fii = new ConcurrentDictionary<string, NewFlashUIFiiDiiData>();
        private static ConcurrentDictionary<string, MarketActivityForFlashData> _activity = new ConcurrentDictionary<string, MarketActivityForFlashData>();
        private static ConcurrentDictionary<string, GlobalIndicesForFlashData> _indices = new ConcurrentDictionary<string, GlobalIndicesForFlashData>();
        private static ConcurrentDictionary<string, string> _rbi = new ConcurrentDictionary<string, string>();

        public static void RefreshFlashData()
        {
            try
            {
                using (var wc = new CWC())
                    ParseFlashData(wc.DownloadString(LoginManager.HttpProtocal + LoginManager.DataServerIP + "/dataservice/flash.aspx"));
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "SDManager.RefreshFlashData");
            }
        }

        /// <summary>
        /// Replaces the kept data with the reply's. A FII net (buy - sell) below zero is SOLD, else
        /// BOUGHT; quantities are shown in lakhs; unknown or short lines are skipped.
        /// </summary>
        public static void ParseFlashData(string reply)
        {
            var fii = new ConcurrentDictionary<string, NewFlashUIFiiDiiData>();
            var activity = new ConcurrentDictionary<string, MarketActivityForFlashData>();
            var indices = new ConcurrentDictionary<string, GlobalIndicesForFlashData>();
            var rbi = new ConcurrentDictionary<string, string>();
            string date = _lastFiiRecordDate;
            foreach (var line in reply.Split('\n'))
            {
                var f = line.TrimEnd('\r').Split('|');
                if (f.Length < 4) continue;
                if (f[0] == "FII" && f.Length >= 5)
                {
                    decimal net = decimal.Parse(f[3], Inv) - decimal.Parse(f[4], Inv);
                    fii[f[1]] = new NewFlashUIFiiDiiData { Value = net.ToString("#,##0.00", Inv) + " Cr", BuyOrSold = net < 0 ? "SOLD" : "BOUGHT" };
                    date = DateTime.ParseExact(f[2], "yyyyMMdd", Inv).ToString("dd-MMM-yyyy", Inv);
                }
                else if (f[0] == "MKT" && f.Length >= 5)
                {
                    decimal traded = decimal.Parse(f[3], Inv), deliv = decimal.Parse(f[4], Inv);
                    activity[f[1]] = new MarketActivityForFlashData
                    {
                        DeliveryPercent = (traded == 0 ? 0 : deliv * 100 / traded).ToString("0.00", Inv) + "%",
                        TotalTradedQty = (traded / Lakh).ToString("#,##0.00", Inv),
                        GrossDelivQty = (deliv / Lakh).ToString("#,##0.00", Inv)
                    };
                }
                else if (f[0] == "GI")
                {
                    decimal close = decimal.Parse(f[2], Inv), last = decimal.Parse(f[3], Inv);
                    indices[f[1]] = new GlobalIndicesForFlashData
                    {
                        Name = f[1],
                        Ltp = last.ToString("#,##0.00", Inv),
                        Chg = (last - close).ToString("0.00", Inv),
                        Chgper = (close == 0 ? 0 : (last - close) * 100 / close).ToString("0.00", Inv) + "%"
                    };
                }
                else if (f[0] == "RBI")
                    rbi[f[1]] = f[2];
            }
            _fii = fii;
            _activity = activity;
            _indices = indices;
            _rbi = rbi;
            _lastFiiRecordDate = date;
        }

        public static NewFlashUIFiiDiiData GetNewFlashUIFIIData(string name)
        {
            NewFlashUIFiiDiiData d;
            return _fii.TryGetValue(name, out d) ? d : null;
        }

        public static MarketActivityForFlashData GetNewFlashUIMarketActivityData(string exchange)
        {
            MarketActivityForFlashData d;
            return _activity.TryGetValue(exchange, out d) ? d : null;
        }

        public static ConcurrentDictionary<string, GlobalIndicesForFlashData> GetNewFlashUIGlobalIndicesData()
        {
            return _indices;
        }

        /// <summary>
        /// The rate of that name, or "" when there is none.
        /// </summary>
        public static string GetNewFlashUIRBIRatesData(string name)
        {
            string rate;
            return _rbi.TryGetValue(name, out rate) ? rate : "";
        }
    }
}
