/*
 * The menu of a table row's index: its items open the index's windows for idxname, which the
 * table sets on row selection. isunusual tells whether a symbol's volume today is unusual:
 * above twice its average volume of the last 5 days, which the data server answers once a token
 * (avgvol.aspx, a line <token>|<average>; none for a symbol without a volume history).
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace Controls
{
    public class SecCmenu
    {
        private static readonly Dictionary<int, long> AvgVolumes = new Dictionary<int, long>();
        public int selectedToken;
        public string idxname;
        /// <summary>
        /// The index last selected in any table.
        /// </summary>
        public static string IdxName;

        public ContextMenuStrip MkMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("Detailed Quote", null, (s, e) => new SymCMenu().DoubleClickEventIndex(idxname));
            menu.Items.Add("Support/Resistance Levels", null, (s, e) =>
            {
                if (!string.IsNullOrEmpty(idxname) && FeatureMaster.Accepted("SRSLEVELS"))
                    WorkSpace.Manager.Create("FrmSRSLevels", idxname, WindowsBound.Get("FrmSRSLevels"));
            });
            return menu;
        }

        public bool isunusual(int token)
        {
            long vol, avg = AvgVolume(token);
            long.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVOL"), out vol);
            return avg > 0 && vol > 2 * avg;
        }

        /// <summary>
        /// The symbol's average volume of the last 5 days, asked once; 0 when it has no history.
        /// </summary>
        public static long AvgVolume(int token)
        {
            long avg;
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
            return avg;
        }
    }
}
