/*
 * Reads the sign-in reply into the places the parts read it from. After the first line
 * ("OK|<session>") each line is one of:
 *   PROFILE|<label>|<value>          a line of the user's profile
 *   MKT|<id>|<name>|<1 active, 0 not>  a market of the broker, in order
 *   FEATURES|<feature>,<feature>,... the features granted
 *   TOTALSYMBOL|<n>                  the most symbols a list may hold
 *   TOTALDETAILQUOTE|<n>             the most symbol windows open at once
 *   RISK1|<text> … RISK4|<text>      the risk-disclosure lines
 *   DATE|<yyyyMMdd>                  the trading day
 *   OMS|<vendor>|<ticker>,...        the order system's vendor and the user's holdings
 * Then the symbol master, the index map and the day's announcements are downloaded.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Login
{
    public static class UsersControl
    {
        public static bool GetAuthentication(string reply, Form form)
        {
            try
            {
                UC.Clear();
                TradeFactory.Init("", "");
                foreach (var line in reply.Split('\n'))
                {
                    var f = line.TrimEnd('\r').Split('|');
                    switch (f[0])
                    {
                        case "PROFILE":
                            UC.Profile.Add(new[] { f[1], f[2] });
                            break;
                        case "MKT":
                            UC.AddMarket(int.Parse(f[1]), f[2], f[3] == "1");
                            break;
                        case "FEATURES":
                            FeatureMaster.Grant(f[1].Split(','));
                            break;
                        case "MENULINK":
                            FeatureMaster.MenuLinks[f[1]] = f[2];
                            break;
                        case "TOTALSYMBOL":
                            FeatureMaster.TotalSymbol = int.Parse(f[1]);
                            break;
                        case "TOTALDETAILQUOTE":
                            FeatureMaster.TotalDetailQuote = int.Parse(f[1]);
                            break;
                        case "DATE":
                            LoginManager.CurrentDate = DateTime.ParseExact(f[1].Trim(), "yyyyMMdd", null);
                            break;
                        case "OMS":
                            TradeFactory.Init(f[1], f[2]);
                            break;
                        case "RISK1":
                            LoginManager.RiskDisclosure1 = f[1];
                            break;
                        case "RISK2":
                            LoginManager.RiskDisclosure2 = f[1];
                            break;
                        case "RISK3":
                            LoginManager.RiskDisclosure3 = f[1];
                            break;
                        case "RISK4":
                            LoginManager.RiskDisclosure4 = f[1];
                            break;
                    }
                }
                Symbols.Symbols.Load();
                Symbols.SIMap.Load();
                Anns.Announcements.Start();
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                ConfirmBox.Show("The sign-in could not be completed:\r\n" + ex.Message, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return false;
            }
        }
    }
}
