/*
 * The S/R levels window: the indices list beside the index's support and resistance levels;
 * opened with an index name, or picking an index in the list (its "IndicesChanged" event) shows that index's levels.
 */
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmSRSLevels : WSForm
    {
        private readonly RSI _levels;
        private string _named; // the index it was opened with, kept over the list's own selections till the user picks

        public FrmSRSLevels()
        {
            Text = Core.Res.Strings.Get("FrmSRSLevels");
            Icon = Core.Res.Images.AppIcon;
            Size = new System.Drawing.Size(980, 360);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            var indices = new FrmSectors(true, false) { Dock = DockStyle.Fill };
            var names = Symbols.SIMap.Indices();
            _levels = new RSI(names.Length > 0 ? names[0] : "", true) { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(indices);
            split.Panel2.Controls.Add(_levels);
            Controls.Add(split);
            split.SplitterDistance = 560; // once the split has the window's width
            OnUserPick(indices);
            EventManager.Add("IndicesChanged", Follow);
        }

        /// <summary>
        /// Opened with an index name (the index menu's item), it shows that index's levels.
        /// </summary>
        protected override void SetText()
        {
            _levels.IndexChanged(_named = Args as string);
        }

        private void Follow(object name)
        {
            if (_named == null) _levels.IndexChanged(name);
        }

        private void OnUserPick(Control c)
        {
            c.MouseDown += (s, e) => _named = null;
            c.KeyDown += (s, e) => _named = null;
            foreach (Control child in c.Controls) OnUserPick(child);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Remove("IndicesChanged", Follow);
            base.OnFormClosed(e);
        }
    }
}
