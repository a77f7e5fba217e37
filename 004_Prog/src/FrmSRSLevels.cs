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

        public FrmSRSLevels()
        {
            Text = Core.Res.Strings.Get("FrmSRSLevels");
            Icon = Core.Res.Images.AppIcon;
            Size = new System.Drawing.Size(900, 360);
            var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 560 };
            var indices = new FrmSectors(true, false) { Dock = DockStyle.Fill };
            var names = Symbols.SIMap.Indices();
            _levels = new RSI(names.Length > 0 ? names[0] : "", true) { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(indices);
            split.Panel2.Controls.Add(_levels);
            Controls.Add(split);
            EventManager.Add("IndicesChanged", _levels.IndexChanged);
        }

        /// <summary>
        /// Opened with an index name (the index menu's item), it shows that index's levels.
        /// </summary>
        protected override void SetText()
        {
            _levels.IndexChanged(Args as string);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Remove("IndicesChanged", _levels.IndexChanged);
            base.OnFormClosed(e);
        }
    }
}
