/*
 * End-of-day figures from the data server, each asked once and kept while the program runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Core;

namespace ExData
{
    public static class EODDatas
    {
        private static readonly Dictionary<int, double> OpenInt = new Dictionary<int, double>();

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
