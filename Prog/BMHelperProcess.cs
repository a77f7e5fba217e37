/*
 * Downloads an exchange's board meetings from the data server
 * (/dataservice/boardmeetings.aspx?m=<market>: CRLF lines of SeqNo, Ticker, HeadLine, link and
 * yyyyMMdd, tab-separated) and looks up a row's token.
 */
using System;
using System.Net;
using System.Text;
using Core;

namespace Prog
{
    public static class BMHelperProcess
    {
        public static void DownloadProcess(int market, CWC wc)
        {
            wc.DownloadDataAsync(new Uri(LoginManager.HttpProtocal + LoginManager.DataServerIP + "/dataservice/boardmeetings.aspx?m=" + market));
        }

        /// <summary>
        /// The downloaded text, or "" when the download failed.
        /// </summary>
        public static string wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Error != null || e.Cancelled)
            {
                AppLogs.Logs.Error("Boardmeetings: download failed: " + (e.Error != null ? e.Error.Message : "cancelled"));
                return "";
            }
            return Encoding.UTF8.GetString(e.Result);
        }

        public static int GetToken(int mid, string ticker, string series)
        {
            return Symbols.Symbols.Token(mid, ticker, series);
        }
    }
}
