/*
 * The S/R levels window: the indices list beside the index's support and resistance levels;
 * opened with an index name, the list selects that index, and picking an index in the list (its
 * "IndicesChanged" event) shows that index's levels.
 */
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmSRSLevels : WSForm
    {
        private readonly RSI _levels;
        private readonly FrmSectors _list;
        private string _named; // the index it was opened with, kept over the list's own selections till the user picks
        private readonly string _lastSelected = global::Controls.SecCmenu.IdxName; // before this window's list selects one

        public FrmSRSLevels()
        {
            Text = Core.Res.Strings.Get("FrmSRSLevels");
            Icon = Core.Res.Images.AppIcon;
            Size = new System.Drawing.Size(980, 360);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            _list = new FrmSectors(true, false) { Dock = DockStyle.Fill };
            var names = Symbols.SIMap.Indices();
            _levels = new RSI(names.Length > 0 ? names[0] : "", true) { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_list);
            split.Panel2.Controls.Add(_levels);
            Controls.Add(split);
            split.SplitterDistance = 560; // once the split has the window's width
            OnUserPick(_list);
            EventManager.Add("IndicesChanged", Follow);
            EventManager.Add("UpdateIndex", ShowNamed);
        }

        /// <summary>
        /// Opened with an index name (the index menu's item), or else on the index last selected in
        /// an indices list (their tool bar's item), it shows that index's levels.
        /// </summary>
        protected override void SetText()
        {
            _levels.IndexChanged(_named = Args as string ?? _lastSelected);
        }

        /// <summary>
        /// The list shows the index it opened with as its selection, once its rows hold it.
        /// </summary>
        private void ShowNamed(object o)
        {
            if (_named != null) _list.SelectIndex(_named);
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
            EventManager.Remove("UpdateIndex", ShowNamed);
            base.OnFormClosed(e);
        }
    }
}
