/*
 * The day's announcements, from the data server: read when the user signs in, then asked for again
 * every PollSeconds; "UpdateAnnouncements" is raised when they changed. A reply line is
 *   <seq> TAB <yyyyMMdd> TAB <HH:mm> TAB <market id> TAB <ticker> TAB <headline> TAB <link> TAB <category> TAB <company>
 * lines joined by CRLF, oldest first (the per-symbol reply of NewAnn has the same lines).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AppLogs;
using Core;

namespace Anns
{
    public static class Announcements
    {
        public static int PollSeconds = 30;
        private static List<ann> _anns = new List<ann>();
        private static string _last;
        private static Thread _thread;

        public static int AnnCount
        {
            get { return _anns.Count; }
        }

        /// <summary>
        /// The i-th announcement, or null past the end.
        /// </summary>
        public static ann AnnsData(int i)
        {
            var anns = _anns;
            return i >= 0 && i < anns.Count ? anns[i] : null;
        }

        /// <summary>
        /// Reads the day's announcements and starts asking for them again (once).
        /// </summary>
        public static void Start()
        {
            Load();
            if (_thread != null) return;
            _thread = new Thread(() => { while (true) { Thread.Sleep(PollSeconds * 1000); Load(); } }) { IsBackground = true, Name = "Announcements" };
            _thread.Start();
        }

        public static void Load()
        {
            try
            {
                string reply;
                using (var wc = new CWC())
                    reply = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=annday");
                if (reply == _last) return;
                _anns = Parse(reply);
                _last = reply;
                EventManager.Invoke("UpdateAnnouncements", null);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Announcements");
            }
        }

        /// <summary>
        /// The announcements of a reply; lines of fewer than nine fields are left out.
        /// </summary>
        public static List<ann> Parse(string reply)
        {
            return reply.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')).Where(f => f.Length >= 9)
                .Select(f => new ann(UC.GetMarketName(int.Parse(f[3])), f[0], f[1], f[2], f[4], f[3], f[4], f[5], f[6], f[7], f[8])).ToList();
        }
    }
}
