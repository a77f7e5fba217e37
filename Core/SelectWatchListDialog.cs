/*
 * Asks for a watchlist: one of the user's, or, where a new one is allowed, a new name.
 */
using System.Windows.Forms;

namespace Core
{
    public class SelectWatchListDialog : Form
    {
        private readonly ComboBox cbWatchList = new ComboBox { Width = 220 };

        public SelectWatchListDialog(bool allowNew)
        {
            Text = "Select WatchList";
            Icon = Res.Images.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            cbWatchList.DropDownStyle = allowNew ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            cbWatchList.Items.AddRange(WL.WList.GetWL());
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var table = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = allowNew ? "Pick a watchlist or name a new one" : "Pick a watchlist", AutoSize = true });
            table.Controls.Add(cbWatchList);
            var flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
            flow.Controls.Add(btnCancel);
            flow.Controls.Add(btnOk);
            table.Controls.Add(flow);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string SelectedWLName
        {
            get { return cbWatchList.Text.Trim(); }
        }
    }
}
