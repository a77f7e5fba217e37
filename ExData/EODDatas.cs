/*
 * End-of-day figures from the data server: the previous day's futures open interest, and the
 * support and resistance levels of a symbol or an index. A pivots.aspx reply line is <D|W|M>|<C|F>|<pp>|<r1>|<r2>|<r3>|<s1>|<s2>|<s3> (period:
 * previous day, week, month; method: Classic, Fibonacci). Replies are kept for the session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core;

namespace ExData
{
    public static class EODDatas
    {
        private static readonly Dictionary<int, double> OpenInt = new Dictionary<int, double>();
        private static readonly Dictionary<string, string[][]> Pivots = new Dictionary<string, string[][]>();

        private static string[][] Get(string query)
        {
            string[][] lines;
            if (Pivots.TryGetValue(query, out lines)) return lines;
            try
            {
                using (var wc = new CWC())
                    lines = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/pivots.aspx?" + query).Split('\n')
                        .Select(l => l.Split('|')).Where(f => f.Length == 9).ToArray();
                return Pivots[query] = lines;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return new string[0][];
            }
        }

        private static string[] Line(string[][] lines, string period, string method)
        {
            return lines.FirstOrDefault(f => f[0] == period && f[1] == method);
        }

        /// <summary>
        /// The previous day's levels of the market's symbol (ticker + series) or index (name); the
        /// levels not known are null.
        /// </summary>
        public static MRSData GetMRSdata(int mid, string symbol)
        {
            var lines = Get("m=" + mid + "&s=" + Uri.EscapeDataString(symbol ?? ""));
            var data = new MRSData();
            var c = Line(lines, "D", "C");
            if (c != null)
            {
                data.pp = c[2]; data.rl1 = c[3]; data.rl2 = c[4]; data.rl3 = c[5]; data.sl1 = c[6]; data.sl2 = c[7]; data.sl3 = c[8];
            }
            var f = Line(lines, "D", "F");
            if (f != null)
            {
                data.frl1 = f[3]; data.frl2 = f[4]; data.frl3 = f[5]; data.fsl1 = f[6]; data.fsl2 = f[7]; data.fsl3 = f[8];
            }
            return data;
        }

        public static RslData GetWkMnRslData(int token)
        {
            return Rsl(token, "C");
        }

        public static RslData GetFiboWkMnRslData(int token)
        {
            return Rsl(token, "F");
        }

        /// <summary>
        /// The weekly and monthly levels by the method, or null when the server has not both.
        /// </summary>
        private static RslData Rsl(int token, string method)
        {
            var lines = Get("t=" + token);
            var w = Line(lines, "W", method);
            var m = Line(lines, "M", method);
            if (w == null || m == null) return null;
            Func<string[], int, float> v = (l, i) => float.Parse(l[i], CultureInfo.InvariantCulture);
            return new RslData
            {
                Wpp = v(w, 2), Wrl1 = v(w, 3), Wrl2 = v(w, 4), Wrl3 = v(w, 5), Wsl1 = v(w, 6), Wsl2 = v(w, 7), Wsl3 = v(w, 8),
                Mpp = v(m, 2), Mrl1 = v(m, 3), Mrl2 = v(m, 4), Mrl3 = v(m, 5), Msl1 = v(m, 6), Msl2 = v(m, 7), Msl3 = v(m, 8)
            };
        }

        /// <summary>
        /// The previous day's open interest of the underlying's futures together; 0 when unknown.
        /// </summary>
        public static double GetOpenint(int underlying)
        {
            double oi;
            lock (OpenInt)
                if (OpenInt.TryGetValue(underlying, out oi)) return oi;
            try
            {
                using (var wc = new CWC())
                    oi = double.Parse(wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/openint.aspx?t=" + underlying), CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return 0;
            }
            lock (OpenInt) OpenInt[underlying] = oi;
            return oi;
        }
    }
}
