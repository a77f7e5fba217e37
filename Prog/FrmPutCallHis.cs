/*
 * The put/call ratio history of an underlying ({underlying token}): the ratio by open interest per
 * past day, as a table (date, call OI, put OI, ratio) and a line chart, from the data server's
 * pcrhistory page (a reply line is <yyyyMMdd>|<call OI>|<put OI>|<put OI / call OI>).
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmPutCallHis : WSForm
    {
        private readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Left, Width = 330, ReadOnly = true, RowHeadersVisible = false, AllowUserToAddRows = false
        };
        private readonly OptionChartPanel chart = new OptionChartPanel { Name = "chart", Line = true };

        public FrmPutCallHis()
        {
            Size = new Size(850, 400);
            Icon = Core.Res.Images.AppIcon;
            foreach (var h in new[] { "Date", "Call OI", "Put OI", "PCR" })
                grid.Columns[grid.Columns.Add(h, h)].Width = 80;
            chart.Items.Add(new OptionChartPanel.Series { Name = "PCR", Color = Color.Blue });
            Controls.Add(chart);
            Controls.Add(grid);
        }

        protected override void SetText()
        {
            var token = (int)((object[])Args)[0];
            Text = "Put/Call Ratio History - " + Symbols.Symbols.Ticker(token);
            string reply;
            using (var wc = new CWC())
                reply = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/pcrhistory.aspx?t=" + token);
            foreach (var f in reply.Split('\n').Select(l => l.Split('|')).Where(f => f.Length == 4))
            {
                var date = f[0].Substring(6, 2) + "-" + f[0].Substring(4, 2) + "-" + f[0].Substring(0, 4);
                grid.Rows.Add(date, f[1], f[2], f[3]);
                chart.Labels.Add(date.Substring(0, 5));
                chart.Items[0].Values.Add(double.Parse(f[3], System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public override bool Accept(object args)
        {
            return Args != null && ((object[])args)[0].Equals(((object[])Args)[0]);
        }
    }
}
