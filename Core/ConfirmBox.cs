/*
 * The program's message box: a small modal form with the message, an icon and the asked buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    public class ConfirmBox : Form
    {
        public enum Buttons { OK, OKCancel, YesNo }

        public enum Icons { None, Information, Question, Warning, Error }

        private ConfirmBox(string text, Buttons buttons, Icons icon)
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
            var sysIcon = icon == Icons.Information ? SystemIcons.Information : icon == Icons.Question ? SystemIcons.Question
                : icon == Icons.Warning ? SystemIcons.Warning : icon == Icons.Error ? SystemIcons.Error : null;
            if (sysIcon != null)
                table.Controls.Add(new PictureBox { Image = sysIcon.ToBitmap(), Size = new Size(32, 32) }, 0, 0);
            table.Controls.Add(new Label { Text = text, UseMnemonic = false, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(8) }, 1, 0);
            var flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
            var results = buttons == Buttons.OK ? new[] { DialogResult.OK }
                : buttons == Buttons.OKCancel ? new[] { DialogResult.Cancel, DialogResult.OK } : new[] { DialogResult.No, DialogResult.Yes };
            foreach (var r in results)
            {
                var b = new Button { Text = r.ToString(), DialogResult = r };
                flow.Controls.Add(b);
                AcceptButton = b;
            }
            CancelButton = (Button)flow.Controls[0];
            table.Controls.Add(flow, 1, 1);
            Controls.Add(table);
        }

        public static DialogResult Show(string text, Buttons buttons = Buttons.OK, Icons icon = Icons.None)
        {
            using (var box = new ConfirmBox(text, buttons, icon))
                return box.ShowDialog();
        }
    }
}
