using System;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Res;
using Symbols;

namespace SDlg
{
    public partial class SelectIndicesDialog:Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;
        private FlowLayoutPanel flCommand;
        private ListBox chklstIndices;
        public int MarketId;

        public SelectIndicesDialog()
        {
            InitializeComponent();
            SetCaption();
            LoadList();
        }

        public SelectIndicesDialog(bool isCustomIndex)
        {
            InitializeComponent();
            SetCaption();
            LoadCustomIndexList();
        }

        private void SetCaption()
        {
            this.Text = "Select Indices";
            this.Icon = Core.Res.Images.AppIcon;
            btnOk.Text = "OK";
            btnCancel.Text = "Cancel";
        }

        /// <summary>
        /// Populates the underlying list object with available Indexes 
        /// </summary>
        private void LoadList()
        {
            chklstIndices.Items.Clear();
            String[] aString = SIMap.Indices();
            
            if (aString == null || aString.Length < 1)
            {
                return;
            }

            for (int i = 0; i < aString.Length; i++)
            {
                chklstIndices.Items.Add(aString[i]);
            }


            
        }

        private void LoadCustomIndexList()
        {
            chklstIndices.Items.Clear();
            string[] aString = SIMap.CustomIndex.ToArray();
            if (aString == null || aString.Length < 1)
            {
                return;

            }
            for (int i = 0; i < aString.Length; i++)
                {
                    chklstIndices.Items.Add(aString[i]);
                }


        }

        public static string Show()
        {
           
            using (var o = new SelectIndicesDialog())
            if (o.ShowDialog() == DialogResult.OK)
            {
                return o.chklstIndices.SelectedItem?.ToString() ?? "";
            }

            return "";
        }

        public static string ShowCustomIndex()
        {
            using (var o = new SelectIndicesDialog(true))
            if (o.ShowDialog() == DialogResult.OK)
            {
                return o.chklstIndices.SelectedItem?.ToString() ?? "";
            }

            return "";
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flCommand = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chklstIndices = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.flCommand, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chklstIndices, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 277);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // flCommand
            // 
            this.flCommand.Controls.Add(this.btnOk);
            this.flCommand.Controls.Add(this.btnCancel);
            this.flCommand.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flCommand.Location = new System.Drawing.Point(218, 0);
            this.flCommand.Margin = new System.Windows.Forms.Padding(0);
            this.flCommand.Name = "flCommand";
            this.flCommand.Size = new System.Drawing.Size(70, 100);
            this.flCommand.TabIndex = 2;
            this.flCommand.WrapContents = false;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(63, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(3, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chklstIndices
            // 
            this.chklstIndices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklstIndices.FormattingEnabled = true;
            this.chklstIndices.ItemHeight = 14;
            this.chklstIndices.Location = new System.Drawing.Point(3, 3);
            this.chklstIndices.Name = "chklstIndices";
            this.chklstIndices.Size = new System.Drawing.Size(212, 271);
            this.chklstIndices.TabIndex = 3;
            // 
            // SelectIndicesDialog
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 283);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectIndicesDialog";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flCommand.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
