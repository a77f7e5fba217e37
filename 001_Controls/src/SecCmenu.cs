/*
 * The menu of a sector or index row. isunusual tells whether a symbol's volume today is unusual:
 * above twice its average volume of the last 5 days, which the data server answers once a token
 * (avgvol.aspx, a line <token>|<average>; none for a symbol without a volume history).
 */
using System.Collections.Generic;
using Core;

namespace Controls
{
    public class SecCmenu
    {
        private static readonly Dictionary<int, long> AvgVolumes = new Dictionary<int, long>();

        public bool isunusual(int token)
        {
            long avg, vol;
            lock (AvgVolumes)
            {
                if (!AvgVolumes.TryGetValue(token, out avg))
                {
                    try
                    {
                        using (var wc = new CWC())
                        {
                            var f = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/avgvol.aspx?t=" + token).Split('|');
                            long.TryParse(f.Length == 2 ? f[1] : "", out avg);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        AppLogs.Logs.Write(ex);
                    }
                    AvgVolumes[token] = avg;
                }
            }
            long.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVOL"), out vol);
            return avg > 0 && vol > 2 * avg;
        }
    }
}
