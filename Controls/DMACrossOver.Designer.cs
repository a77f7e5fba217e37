using System.ComponentModel;
using System.Windows.Forms;
using Core;

namespace Controls
{
    public partial class DMACrossOver 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblDate = new Core.CLabel();
            this.img = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel();
            this.rdobuy = new Core.CRadioButton();
            this.rdosell = new Core.CRadioButton();
            this.lblp1 = new Core.CLabel();
            this.txtprd1 = new System.Windows.Forms.TextBox();
            this.lblp2 = new Core.CLabel();
            this.txtprd2 = new System.Windows.Forms.TextBox();
            this.pnldisplay = new Core.CPanel();
            this.btnApply = new System.Windows.Forms.Button();
            this.cbwl = new System.Windows.Forms.ComboBox();
            this.btnaddWL = new System.Windows.Forms.Button();
            this.cbxch = new System.Windows.Forms.ComboBox();
            this.cbtbname = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.TableContainer.SuspendLayout();
            this.img.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(567, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Size = new System.Drawing.Size(567, 309);
            // 
            // LblDate
            // 
            this.LblDate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LblDate.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.LblDate, 3);
            this.LblDate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblDate.Location = new System.Drawing.Point(563, 287);
            this.LblDate.Margin = new System.Windows.Forms.Padding(0);
            this.LblDate.Name = "LblDate";
            this.LblDate.Size = new System.Drawing.Size(0, 14);
            this.LblDate.TabIndex = 1;
            this.LblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // img
            // 
            this.img.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tableLayoutPanel1.SetColumnSpan(this.img, 2);
            this.img.Dock = System.Windows.Forms.DockStyle.None;
            this.img.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2});
            this.img.Location = new System.Drawing.Point(0, 284);
            this.img.Name = "img";
            this.img.Size = new System.Drawing.Size(135, 21);
            this.img.TabIndex = 10;
            this.img.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(118, 16);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel1";
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 5);
            this.flowLayoutPanel1.Controls.Add(this.rdobuy);
            this.flowLayoutPanel1.Controls.Add(this.rdosell);
            this.flowLayoutPanel1.Controls.Add(this.lblp1);
            this.flowLayoutPanel1.Controls.Add(this.txtprd1);
            this.flowLayoutPanel1.Controls.Add(this.lblp2);
            this.flowLayoutPanel1.Controls.Add(this.txtprd2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 25);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(296, 19);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // rdobuy
            // 
            this.rdobuy.AutoSize = true;
            this.rdobuy.Checked = true;
            this.rdobuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdobuy.Location = new System.Drawing.Point(3, 3);
            this.rdobuy.Name = "rdobuy";
            this.rdobuy.Size = new System.Drawing.Size(44, 18);
            this.rdobuy.TabIndex = 0;
            this.rdobuy.TabStop = true;
            this.rdobuy.Text = "Buy";
            this.rdobuy.UseVisualStyleBackColor = true;
            // 
            // rdosell
            // 
            this.rdosell.AutoSize = true;
            this.rdosell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdosell.Location = new System.Drawing.Point(53, 3);
            this.rdosell.Name = "rdosell";
            this.rdosell.Size = new System.Drawing.Size(42, 18);
            this.rdosell.TabIndex = 1;
            this.rdosell.TabStop = true;
            this.rdosell.Text = "Sell";
            this.rdosell.UseVisualStyleBackColor = true;
            // 
            // lblp1
            // 
            this.lblp1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblp1.Location = new System.Drawing.Point(101, 0);
            this.lblp1.Name = "lblp1";
            this.lblp1.Size = new System.Drawing.Size(66, 24);
            this.lblp1.TabIndex = 2;
            this.lblp1.Text = "Short Period";
            this.lblp1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtprd1
            // 
            this.txtprd1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtprd1.Location = new System.Drawing.Point(173, 3);
            this.txtprd1.MaxLength = 4;
            this.txtprd1.Name = "txtprd1";
            this.txtprd1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtprd1.Size = new System.Drawing.Size(19, 20);
            this.txtprd1.TabIndex = 3;
            this.txtprd1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbox_KeyPress);
            // 
            // lblp2
            // 
            this.lblp2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblp2.Location = new System.Drawing.Point(198, 0);
            this.lblp2.Name = "lblp2";
            this.lblp2.Size = new System.Drawing.Size(64, 24);
            this.lblp2.TabIndex = 4;
            this.lblp2.Text = "Long Period";
            this.lblp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtprd2
            // 
            this.txtprd2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtprd2.Location = new System.Drawing.Point(268, 3);
            this.txtprd2.MaxLength = 4;
            this.txtprd2.Name = "txtprd2";
            this.txtprd2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtprd2.Size = new System.Drawing.Size(23, 20);
            this.txtprd2.TabIndex = 5;
            this.txtprd2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbox_KeyPress);
            // 
            // pnldisplay
            // 
            this.pnldisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.pnldisplay, 5);
            this.pnldisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnldisplay.Location = new System.Drawing.Point(3, 50);
            this.pnldisplay.Name = "pnldisplay";
            this.pnldisplay.Size = new System.Drawing.Size(557, 231);
            this.pnldisplay.TabIndex = 2;
            // 
            // btnApply
            // 
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(361, 0);
            this.btnApply.Margin = new System.Windows.Forms.Padding(0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(65, 22);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cbwl
            // 
            this.cbwl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbwl.DropDownWidth = 171;
            this.cbwl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbwl.FormattingEnabled = true;
            this.cbwl.Location = new System.Drawing.Point(159, 0);
            this.cbwl.Margin = new System.Windows.Forms.Padding(0);
            this.cbwl.Name = "cbwl";
            this.cbwl.Size = new System.Drawing.Size(200, 22);
            this.cbwl.TabIndex = 4;
            this.cbwl.SelectedIndexChanged += new System.EventHandler(this.cbwl_SelectedIndexChanged);
            // 
            // btnaddWL
            // 
            this.btnaddWL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnaddWL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnaddWL.Location = new System.Drawing.Point(453, 0);
            this.btnaddWL.Margin = new System.Windows.Forms.Padding(0);
            this.btnaddWL.Name = "btnaddWL";
            this.btnaddWL.Size = new System.Drawing.Size(110, 22);
            this.btnaddWL.TabIndex = 6;
            this.btnaddWL.Text = "Add to WatchList";
            this.btnaddWL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnaddWL.UseVisualStyleBackColor = true;
            this.btnaddWL.Click += new System.EventHandler(this.btnaddWL_Click);
            // 
            // cbxch
            // 
            this.cbxch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxch.DropDownWidth = 50;
            this.cbxch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxch.FormattingEnabled = true;
            this.cbxch.Location = new System.Drawing.Point(0, 0);
            this.cbxch.Margin = new System.Windows.Forms.Padding(0);
            this.cbxch.Name = "cbxch";
            this.cbxch.Size = new System.Drawing.Size(50, 22);
            this.cbxch.TabIndex = 3;
            this.cbxch.SelectedIndexChanged += new System.EventHandler(this.cbxch_SelectedIndexChanged);
            // 
            // cbtbname
            // 
            this.cbtbname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbtbname.DropDownWidth = 50;
            this.cbtbname.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbtbname.FormattingEnabled = true;
            this.cbtbname.Location = new System.Drawing.Point(52, 0);
            this.cbtbname.Margin = new System.Windows.Forms.Padding(0);
            this.cbtbname.Name = "cbtbname";
            this.cbtbname.Size = new System.Drawing.Size(105, 22);
            this.cbtbname.TabIndex = 7;
            this.cbtbname.SelectedIndexChanged += new System.EventHandler(this.cbtbname_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 202F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbtbname, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbxch, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnaddWL, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbwl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnldisplay, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.LblDate, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.img, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(563, 305);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // DMACrossOver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DMACrossOver";
            this.Size = new System.Drawing.Size(567, 333);
            this.TableContainer.ResumeLayout(false);
            this.img.ResumeLayout(false);
            this.img.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CLabel LblDate;
        private StatusStrip img;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private CTableLayoutPanel tableLayoutPanel1;
        private ComboBox cbtbname;
        private CPanel pnldisplay;
        private CFlowLayoutPanel flowLayoutPanel1;
        private CRadioButton rdobuy;
        private CRadioButton rdosell;
        private CLabel lblp1;
        private TextBox txtprd1;
        private CLabel lblp2;
        private TextBox txtprd2;
        private ComboBox cbxch;
        private Button btnaddWL;
        private ComboBox cbwl;
        private Button btnApply;
    }
}
