using System.ComponentModel;
using System.Windows.Forms;
using Core;
using System.Drawing;
namespace SDlg
{
    partial class FrmBrokerwatchlist
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private CTableLayoutPanel tableLayoutPanel1;
        private LinkLabel lnkbrowse;
        private LinkLabel lnksample;
        private CPanel pnlimport;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new CTableLayoutPanel(components);
            this.lnkbrowse = new LinkLabel();
            this.lnksample = new LinkLabel();
            this.pnlimport = new CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 

            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.lnkbrowse, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lnksample, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlimport, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(184, 67);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // lnkbrowse
            // 
            this.lnkbrowse.ActiveLinkColor = System.Drawing.Color.Black;
            this.lnkbrowse.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkbrowse.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lnkbrowse.LinkBehavior = LinkBehavior.NeverUnderline;

            this.lnkbrowse.LinkColor = System.Drawing.Color.Black;
            this.lnkbrowse.Location = new System.Drawing.Point(6, 8);
            this.lnkbrowse.Name = "lnkbrowse";
            this.lnkbrowse.Padding = new System.Windows.Forms.Padding(3);
            this.lnkbrowse.Size = new System.Drawing.Size(71, 21);
            this.lnkbrowse.TabIndex = 0;
            this.lnkbrowse.TabStop = true;
            this.lnkbrowse.AutoSize = true;
            this.lnkbrowse.Text = "Import File";
            // 
            // lnksample
            // 
            this.lnksample.ActiveLinkColor = System.Drawing.Color.Black;
            this.lnksample.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lnksample.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnksample.LinkBehavior = LinkBehavior.AlwaysUnderline;

            this.lnksample.LinkColor = System.Drawing.Color.Blue;
            this.lnksample.Location = new System.Drawing.Point(6, 38);
            this.lnksample.Name = "lnksample";
            this.lnksample.Padding = new System.Windows.Forms.Padding(3);
            this.lnksample.Size = new System.Drawing.Size(79, 21);
            this.lnksample.TabIndex = 1;
            this.lnksample.TabStop = true;
            this.lnksample.AutoSize = true;
            this.lnksample.Text = "Sample File";
            this.lnksample.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel2_LinkClicked);
            // 
            // pnlimport
            // 
            this.pnlimport.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlimport.Location = new System.Drawing.Point(104, 6);
            this.pnlimport.Name = "pnlimport";
            this.pnlimport.Size = new System.Drawing.Size(24, 25);
            this.pnlimport.TabIndex = 2;
            // 
            // FrmBrokerwatchlist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(184, 67);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBrokerwatchlist";
            this.Text = "Import Watchlist";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
