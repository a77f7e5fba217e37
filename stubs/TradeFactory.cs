/*
 * Stand-in for the order-management system, a host program that is not part of this project.
 * My Profile shows the signed-in user's profile as the sign-in reply gave it; the vendor and the
 * holdings' tickers come from the sign-in reply's OMS line (OMS|<vendor>|<ticker>,...).
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Core
{
    public static class TradeFactory
    {
        public static OmsVendor OmsVendorInitialized = OmsVendor.None;
        private static List<string> _holdings = new List<string>();

        public static void Init(string vendor, string holdings)
        {
            OmsVendorInitialized = vendor == "ki" ? OmsVendor.ki : OmsVendor.None;
            _holdings = new List<string>(holdings.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        public static List<string> GetHoldingsSymbolList()
        {
            return new List<string>(_holdings);
        }

        public static void MyProfile(string clientId)
        {
            using (var f = new Form { Text = "My Profile", Icon = Res.Images.AppIcon, StartPosition = FormStartPosition.CenterParent, AutoSize = true, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                var table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
                foreach (var p in UC.Profile)
                {
                    table.Controls.Add(new Label { Text = p[0], AutoSize = true });
                    table.Controls.Add(new Label { Text = p[1], AutoSize = true });
                }
                f.Controls.Add(table);
                f.ShowDialog();
            }
        }
    }
}
