/*
 * Shows the server settings that LoginManager reads and saves the edited ones.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Login
{
    /// <summary>
    /// A fixed-size dialog over four LoginManager server settings; Save stores and persists all
    /// four, while Cancel or Esc leaves them as they were.
    /// </summary>
    public class FrmConSetting : Form
    {
        private readonly TextBox txtDataServer = new TextBox { Width = 220 };
        private readonly TextBox txtAuthentication = new TextBox { Width = 220 };
        private readonly TextBox txtAnalytics = new TextBox { Width = 220 };
        private readonly TextBox txtProtocol = new TextBox { Width = 220 };

        /// <summary>
        /// Each box is filled from LoginManager once, when the dialog is built, so the next opening
        /// shows what was saved. The rows take table rows 0 to 3, which leaves row 4 for the
        /// buttons.
        /// </summary>
        public FrmConSetting()
        {
            Text = "Connection Settings";
            Icon = Core.Res.Images.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            var table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(table, "Data Server", txtDataServer, LoginManager.DataServerIP);
            AddRow(table, "Authentication Server", txtAuthentication, LoginManager.AuthenticationIP);
            AddRow(table, "Analytics Server", txtAnalytics, LoginManager.AnalyticsIP);
            // Flash requests join this text straight onto the data server address, so it must hold
            // the whole prefix before the host.
            AddRow(table, "Protocol", txtProtocol, LoginManager.HttpProtocal);
            var btnSave = new Button { Text = "Save" };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnSave.Click += btnSave_Click;
            // With RightToLeft, Cancel is added first and sits at the right edge, with Save to its
            // left.
            var flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
            flow.Controls.Add(btnCancel);
            flow.Controls.Add(btnSave);
            table.Controls.Add(flow, 1, 4);
            Controls.Add(table);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The label and then the box are added without a cell position, so the two-column table
        /// puts them in its next free cells. The order of the calls therefore sets the order of the
        /// rows.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, TextBox box, string value)
        {
            box.Text = value;
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The trimmed text is stored as it is, so a blank box saves an empty string. All four
            // values are set before SaveServers is called.
            LoginManager.DataServerIP = txtDataServer.Text.Trim();
            LoginManager.AuthenticationIP = txtAuthentication.Text.Trim();
            LoginManager.AnalyticsIP = txtAnalytics.Text.Trim();
            LoginManager.HttpProtocal = txtProtocol.Text.Trim();
            LoginManager.SaveServers();
            DialogResult = DialogResult.OK;
        }
    }
}
