/*
 * The menu of a table row's index: its items open the index's windows for idxname, which the
 * table sets on row selection.
 */
using System.Windows.Forms;
using Core;

namespace Controls
{
    public class SecCmenu
    {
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
    }
}
