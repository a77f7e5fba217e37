/*
 * The user's price alerts, kept in a file of the user's under AllUsersPath as WList keeps
 * watchlists: a line an alert,
 *   <token>,<token>,...<TAB><field><TAB><A above or B below><TAB><value><TAB><1 fired or 0><TAB><title>
 * An alert watches the sum of the field over its tokens (one symbol's LTP, %change or volume; a
 * call and a put's LTP for a combined premium). It is checked on every "UpdateSymbol" of one of its
 * tokens and fires once, with a message, when the sum passes its value. The store holds a feed
 * reference on its unfired alerts' tokens, so a window that lets them go does not stop the checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Core;

namespace Prog.Alertmanager
{
    public class Alert
    {
        public List<int> Tokens;
        public string Field;
        public bool Above;
        public double Value;
        public bool Fired;
        public string Title;

        /// <summary>
        /// The sum of the field over the tokens, from the feed; NaN (never met) until each has a quote.
        /// </summary>
        public double Current()
        {
            return Tokens.Sum(t => double.Parse(Data.Feed.Get(t, Field) ?? "NaN", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Whether the value is met: above (or at) it, or below (or at) it.
        /// </summary>
        public bool Met(double current)
        {
            return Above ? current >= Value : current <= Value;
        }
    }

    public static class AlertStore
    {
        private static List<Alert> _alerts;

        private static string FilePath
        {
            get { return LoginManager.AllUsersPath + LoginManager.UserName + ".alerts"; }
        }

        /// <summary>
        /// The signed-in user's alerts, read from the file the first time (and after sign-in as
        /// another user); starts watching the feed.
        /// </summary>
        public static List<Alert> Alerts
        {
            get
            {
                if (_alerts != null && _user == LoginManager.UserName) return _alerts;
                _user = LoginManager.UserName;
                _alerts = !File.Exists(FilePath) ? new List<Alert>() : File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Select(f => new Alert
                {
                    Tokens = f[0].Split(',').Select(int.Parse).ToList(), Field = f[1], Above = f[2] == "A",
                    Value = double.Parse(f[3], CultureInfo.InvariantCulture), Fired = f[4] == "1", Title = f[5]
                }).ToList();
                EventManager.Remove("UpdateSymbol", Check);
                EventManager.Add("UpdateSymbol", Check);
                Data.Feed.AddRef(_alerts.Where(a => !a.Fired).SelectMany(a => a.Tokens));
                return _alerts;
            }
        }

        private static string _user;

        /// <summary>
        /// Raised after an alert is added, removed or fired.
        /// </summary>
        public static event Action Changed;

        public static void Add(Alert alert)
        {
            Alerts.Add(alert);
            Data.Feed.AddRef(alert.Tokens);
            Save();
        }

        public static void Remove(Alert alert)
        {
            Alerts.Remove(alert);
            if (!alert.Fired) Data.Feed.Release(alert.Tokens);
            Save();
        }

        private static void Save()
        {
            Directory.CreateDirectory(LoginManager.AllUsersPath);
            File.WriteAllLines(FilePath, Alerts.Select(a => string.Join("\t", string.Join(",", a.Tokens), a.Field, a.Above ? "A" : "B",
                a.Value.ToString(CultureInfo.InvariantCulture), a.Fired ? "1" : "0", a.Title)));
            if (Changed != null) Changed();
        }

        /// <summary>
        /// Fires each unfired alert on the token whose value is met: marks and saves it first, so
        /// it fires once, then tells the user.
        /// </summary>
        public static void Check(object token)
        {
            foreach (var a in Alerts.Where(a => !a.Fired && a.Tokens.Contains((int)token)).ToList())
            {
                var current = a.Current();
                if (!a.Met(current)) continue;
                a.Fired = true;
                Data.Feed.Release(a.Tokens);
                Save();
                ConfirmBox.Show("Alert: " + a.Title + " is " + current.ToString("0.00", CultureInfo.InvariantCulture) + " (" + (a.Above ? "above " : "below ")
                    + a.Value.ToString(CultureInfo.InvariantCulture) + ")", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }
    }
}
