namespace Prog
{
    partial class NewFlashData
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Core.CTableLayoutPanel mainLayoutPanel;
        private Core.CPanel topSummaryPanel;
        private Core.CLabel lblSummary;
        private Core.CPanel pnlFIIEquity;
        private Core.CPanel pnlFIIDebt;
        private Core.CPanel pnlDIIEquity;
        private Core.CPanel middleCardsPanel;
        private Core.CPanel pnlMarketActivity;
        private Core.CTableLayoutPanel tlpMarketActivity;
        private Core.CLabel lblMarketActivityTitle;
        private Core.RoundedBtn btnFII;
        private Core.RoundedBtn btnGDD;
        private Core.CPanel pnlGlobalIndices;
        private Core.CTableLayoutPanel tlpGlobalIndices;
        private Core.RoundedBtn btnWorldMkt;
        private Core.CLabel lblGlobalIndicesTitle;
        private Core.CPanel pnlRBIRates;
        private Core.CTableLayoutPanel tlpRBIRates;
        private Core.RoundedBtn btnRBIRate;
        private Core.CLabel lblRBITitle;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageFlash;
        private System.Windows.Forms.TabPage tabPageBM;
        private System.Windows.Forms.TabPage tabPageBBDeals;
        private System.Windows.Forms.TabPage tabPageIPO;
        private System.Windows.Forms.TabPage tabPageEODRep;
        private Core.CPanel pnlEOD;
        private Core.CLabel lblfiiDate;
        private Core.RoundedBtn roundedBtn1;
        private System.Windows.Forms.Label lblFIIEquityStatus;
        private System.Windows.Forms.Label lblFIIDebtStatus;
        private System.Windows.Forms.Label lblDIIEquityStatus;
        private Core.CPanel pnlNSE;
        private Core.CLabel lblNSETradedTitle;
        private Core.CLabel lblNSEGrossTitle;
        private Core.CLabel NSEDate;
        private Core.CPanel pnlBSE;
        private Core.CLabel lblBSETradedTitle;
        private Core.CLabel lblBSEGrossTitle;
        private Core.CLabel BSEDate;
        private Core.CPanel pnlIndex1;
        private Core.CLabel lblIndex1Name;
        private Core.CLabel lblIndex1Details;
        private Core.CPanel pnlIndex2;
        private Core.CLabel lblIndex2Name;
        private Core.CLabel lblIndex2Details;
        private Core.CPanel pnlIndex3;
        private Core.CLabel lblIndex3Name;
        private Core.CLabel lblIndex3Details;
        private Core.CPanel pnlIndex4;
        private Core.CLabel lblIndex4Name;
        private Core.CLabel lblIndex4Details;
        private Core.CPanel pnlBankRate;
        private Core.CLabel lblBankRateTitle;
        private Core.CPanel pnlRepoRate;
        private Core.CLabel lblRepoRateTitle;
        private Core.CPanel pnlReverseRepo;
        private Core.CLabel lblReverseRepoTitle;
        private Core.CPanel pnlMSF;
        private Core.CLabel lblMSFTitle;
        private TextWithSuffixPanel FIIEquityValue;
        private TextWithSuffixPanel BankRateValueMain;
        private TextWithSuffixPanel DIIEquityValue;
        private TextWithSuffixPanel FIIDebtValue;
        private TextWithSuffixPanel RepoRateValueMain;
        private TextWithSuffixPanel ReverseRepoValueMain;
        private TextWithSuffixPanel MSFValueMain;
        private TextWithSuffixPanel NSEGrossValueMain;
        private TextWithSuffixPanel NSETradedValueMain;
        private TextWithSuffixPanel NSEDelivValueMain;
        private TextWithSuffixPanel BSEGrossValueMain;
        private TextWithSuffixPanel BSETradedValueMain;
        private TextWithSuffixPanel BSEDelivValueMain;
        private Core.CLabel cLabel2;
        private Core.CLabel cLabel1;
        private Core.CLabel cLabel3;
        private Core.CLabel cLabel4;
        private System.Windows.Forms.Label nseLbl;
        private System.Windows.Forms.Label bseLbl;
        private CCompositeLabelPanel cCompositeLabelPanel3;
        private CCompositeLabelPanel cCompositeLabelPanel2;
        private CCompositeLabelPanel cCompositeLabelPanel1;
        private Core.CPanel cPanel2;
        private Core.CLabel lblIndex5Name;
        private Core.CLabel lblIndex5Details;
        private Core.CPanel cPanel1;
        private Core.CLabel lblIndex6Name;
        private Core.CLabel lblIndex6Details;
        private System.Windows.Forms.Label lblIndex5Pct;
        private System.Windows.Forms.Label lblIndex6Pct;
        private System.Windows.Forms.Label lblIndex1Pct;
        private System.Windows.Forms.Label lblIndex2Pct;
        private System.Windows.Forms.Label lblIndex3Pct;
        private System.Windows.Forms.Label lblIndex4Pct;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainLayoutPanel = new Core.CTableLayoutPanel(components);
            topSummaryPanel = new Core.CPanel();
            lblfiiDate = new Core.CLabel();
            pnlDIIEquity = new Core.CPanel();
            cCompositeLabelPanel3 = new CCompositeLabelPanel();
            DIIEquityValue = new TextWithSuffixPanel();
            lblDIIEquityStatus = new System.Windows.Forms.Label();
            pnlFIIDebt = new Core.CPanel();
            cCompositeLabelPanel2 = new CCompositeLabelPanel();
            FIIDebtValue = new TextWithSuffixPanel();
            lblFIIDebtStatus = new System.Windows.Forms.Label();
            btnFII = new Core.RoundedBtn();
            pnlFIIEquity = new Core.CPanel();
            cCompositeLabelPanel1 = new CCompositeLabelPanel();
            FIIEquityValue = new TextWithSuffixPanel();
            lblFIIEquityStatus = new System.Windows.Forms.Label();
            lblSummary = new Core.CLabel();
            middleCardsPanel = new Core.CPanel();
            pnlRBIRates = new Core.CPanel();
            tlpRBIRates = new Core.CTableLayoutPanel(components);
            pnlBankRate = new Core.CPanel();
            BankRateValueMain = new TextWithSuffixPanel();
            lblBankRateTitle = new Core.CLabel();
            pnlRepoRate = new Core.CPanel();
            RepoRateValueMain = new TextWithSuffixPanel();
            lblRepoRateTitle = new Core.CLabel();
            pnlReverseRepo = new Core.CPanel();
            ReverseRepoValueMain = new TextWithSuffixPanel();
            lblReverseRepoTitle = new Core.CLabel();
            pnlMSF = new Core.CPanel();
            MSFValueMain = new TextWithSuffixPanel();
            lblMSFTitle = new Core.CLabel();
            btnRBIRate = new Core.RoundedBtn();
            lblRBITitle = new Core.CLabel();
            roundedBtn1 = new Core.RoundedBtn();
            pnlGlobalIndices = new Core.CPanel();
            tlpGlobalIndices = new Core.CTableLayoutPanel(components);
            cPanel2 = new Core.CPanel();
            lblIndex5Pct = new System.Windows.Forms.Label();
            lblIndex5Name = new Core.CLabel();
            lblIndex5Details = new Core.CLabel();
            cPanel1 = new Core.CPanel();
            lblIndex6Pct = new System.Windows.Forms.Label();
            lblIndex6Name = new Core.CLabel();
            lblIndex6Details = new Core.CLabel();
            pnlIndex1 = new Core.CPanel();
            lblIndex1Pct = new System.Windows.Forms.Label();
            lblIndex1Name = new Core.CLabel();
            lblIndex1Details = new Core.CLabel();
            pnlIndex2 = new Core.CPanel();
            lblIndex2Pct = new System.Windows.Forms.Label();
            lblIndex2Name = new Core.CLabel();
            lblIndex2Details = new Core.CLabel();
            pnlIndex3 = new Core.CPanel();
            lblIndex3Pct = new System.Windows.Forms.Label();
            lblIndex3Name = new Core.CLabel();
            lblIndex3Details = new Core.CLabel();
            pnlIndex4 = new Core.CPanel();
            lblIndex4Pct = new System.Windows.Forms.Label();
            lblIndex4Name = new Core.CLabel();
            lblIndex4Details = new Core.CLabel();
            btnWorldMkt = new Core.RoundedBtn();
            lblGlobalIndicesTitle = new Core.CLabel();
            pnlMarketActivity = new Core.CPanel();
            tlpMarketActivity = new Core.CTableLayoutPanel(components);
            pnlNSE = new Core.CPanel();
            cLabel2 = new Core.CLabel();
            cLabel1 = new Core.CLabel();
            nseLbl = new System.Windows.Forms.Label();
            NSEGrossValueMain = new TextWithSuffixPanel();
            NSETradedValueMain = new TextWithSuffixPanel();
            NSEDelivValueMain = new TextWithSuffixPanel();
            lblNSETradedTitle = new Core.CLabel();
            lblNSEGrossTitle = new Core.CLabel();
            NSEDate = new Core.CLabel();
            pnlBSE = new Core.CPanel();
            cLabel3 = new Core.CLabel();
            cLabel4 = new Core.CLabel();
            bseLbl = new System.Windows.Forms.Label();
            BSEGrossValueMain = new TextWithSuffixPanel();
            BSETradedValueMain = new TextWithSuffixPanel();
            BSEDelivValueMain = new TextWithSuffixPanel();
            lblBSETradedTitle = new Core.CLabel();
            lblBSEGrossTitle = new Core.CLabel();
            BSEDate = new Core.CLabel();
            btnGDD = new Core.RoundedBtn();
            lblMarketActivityTitle = new Core.CLabel();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPageFlash = new System.Windows.Forms.TabPage();
            tabPageBM = new System.Windows.Forms.TabPage();
            tabPageBBDeals = new System.Windows.Forms.TabPage();
            tabPageIPO = new System.Windows.Forms.TabPage();
            tabPageEODRep = new System.Windows.Forms.TabPage();
            pnlEOD = new Core.CPanel();
            mainLayoutPanel.SuspendLayout();
            topSummaryPanel.SuspendLayout();
            pnlDIIEquity.SuspendLayout();
            pnlFIIDebt.SuspendLayout();
            pnlFIIEquity.SuspendLayout();
            middleCardsPanel.SuspendLayout();
            pnlRBIRates.SuspendLayout();
            tlpRBIRates.SuspendLayout();
            pnlBankRate.SuspendLayout();
            pnlRepoRate.SuspendLayout();
            pnlReverseRepo.SuspendLayout();
            pnlMSF.SuspendLayout();
            pnlGlobalIndices.SuspendLayout();
            tlpGlobalIndices.SuspendLayout();
            cPanel2.SuspendLayout();
            cPanel1.SuspendLayout();
            pnlIndex1.SuspendLayout();
            pnlIndex2.SuspendLayout();
            pnlIndex3.SuspendLayout();
            pnlIndex4.SuspendLayout();
            pnlMarketActivity.SuspendLayout();
            tlpMarketActivity.SuspendLayout();
            pnlNSE.SuspendLayout();
            pnlBSE.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageFlash.SuspendLayout();
            tabPageEODRep.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new System.Drawing.Size(900, 24);
            // 
            // TableContainer
            // 
            TableContainer.Location = new System.Drawing.Point(0, 24);
            TableContainer.Size = new System.Drawing.Size(900, 501);
            // 
            // mainLayoutPanel
            // 
            mainLayoutPanel.ColumnCount = 1;
            mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayoutPanel.Controls.Add(topSummaryPanel, 0, 0);
            mainLayoutPanel.Controls.Add(middleCardsPanel, 0, 1);
            mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            mainLayoutPanel.Name = "mainLayoutPanel";
            mainLayoutPanel.RowCount = 2;
            mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayoutPanel.Size = new System.Drawing.Size(892, 475);
            mainLayoutPanel.TabIndex = 0;
            // 
            // topSummaryPanel
            // 
            topSummaryPanel.BorderColor = System.Drawing.Color.Transparent;
            topSummaryPanel.BorderRadius = 0;
            topSummaryPanel.BorderWidth = 1;
            topSummaryPanel.Controls.Add(lblfiiDate);
            topSummaryPanel.Controls.Add(pnlDIIEquity);
            topSummaryPanel.Controls.Add(pnlFIIDebt);
            topSummaryPanel.Controls.Add(btnFII);
            topSummaryPanel.Controls.Add(pnlFIIEquity);
            topSummaryPanel.Controls.Add(lblSummary);
            topSummaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            topSummaryPanel.Location = new System.Drawing.Point(0, 0);
            topSummaryPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            topSummaryPanel.Name = "topSummaryPanel";
            topSummaryPanel.Size = new System.Drawing.Size(892, 136);
            topSummaryPanel.TabIndex = 0;
            // 
            // lblfiiDate
            // 
            lblfiiDate.AutoSize = true;
            lblfiiDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblfiiDate.ForeColor = System.Drawing.Color.DimGray;
            lblfiiDate.Location = new System.Drawing.Point(118, 7);
            lblfiiDate.Margin = new System.Windows.Forms.Padding(0);
            lblfiiDate.Name = "lblfiiDate";
            lblfiiDate.Size = new System.Drawing.Size(88, 15);
            lblfiiDate.TabIndex = 4;
            lblfiiDate.Text = " (dd/mm/yyyy)";
            // 
            // pnlDIIEquity
            // 
            pnlDIIEquity.Anchor = System.Windows.Forms.AnchorStyles.None;
            pnlDIIEquity.BackColor = System.Drawing.SystemColors.Control;
            pnlDIIEquity.BorderColor = System.Drawing.Color.Transparent;
            pnlDIIEquity.BorderRadius = 0;
            pnlDIIEquity.BorderWidth = 1;
            pnlDIIEquity.Controls.Add(cCompositeLabelPanel3);
            pnlDIIEquity.Controls.Add(DIIEquityValue);
            pnlDIIEquity.Controls.Add(lblDIIEquityStatus);
            pnlDIIEquity.Font = new System.Drawing.Font("Segoe UI", 9.55F, System.Drawing.FontStyle.Bold);
            pnlDIIEquity.Location = new System.Drawing.Point(608, 27);
            pnlDIIEquity.Margin = new System.Windows.Forms.Padding(0);
            pnlDIIEquity.Name = "pnlDIIEquity";
            pnlDIIEquity.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            pnlDIIEquity.Size = new System.Drawing.Size(268, 104);
            pnlDIIEquity.TabIndex = 3;
            // 
            // cCompositeLabelPanel3
            // 
            cCompositeLabelPanel3.BackColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel3.BackgroundColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel3.BorderColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel3.BorderRadius = 0;
            cCompositeLabelPanel3.BorderWidth = 0;
            cCompositeLabelPanel3.Location = new System.Drawing.Point(12, 5);
            cCompositeLabelPanel3.MainText = "DII";
            cCompositeLabelPanel3.MainTextFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            cCompositeLabelPanel3.Margin = new System.Windows.Forms.Padding(0);
            cCompositeLabelPanel3.Name = "cCompositeLabelPanel3";
            cCompositeLabelPanel3.Separator = "|";
            cCompositeLabelPanel3.Size = new System.Drawing.Size(68, 17);
            cCompositeLabelPanel3.SubText = "Equity";
            cCompositeLabelPanel3.SubTextFont = new System.Drawing.Font("Segoe UI", 9F);
            cCompositeLabelPanel3.TabIndex = 6;
            cCompositeLabelPanel3.TextSpacing = 0;
            // 
            // DIIEquityValue
            // 
            DIIEquityValue.AutoSize = true;
            DIIEquityValue.Location = new System.Drawing.Point(2, 26);
            DIIEquityValue.MainFont = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold);
            DIIEquityValue.MainText = "0.00";
            DIIEquityValue.Margin = new System.Windows.Forms.Padding(0);
            DIIEquityValue.Name = "DIIEquityValue";
            DIIEquityValue.Size = new System.Drawing.Size(147, 59);
            DIIEquityValue.SuffixFont = new System.Drawing.Font("Segoe UI", 16F);
            DIIEquityValue.SuffixText = "Cr";
            DIIEquityValue.TabIndex = 5;
            DIIEquityValue.WidthPoint = 14;
            // 
            // lblDIIEquityStatus
            // 
            lblDIIEquityStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblDIIEquityStatus.AutoSize = true;
            lblDIIEquityStatus.BackColor = System.Drawing.Color.FromArgb(((int)((byte)52)), ((int)((byte)167)), ((int)((byte)98)));
            lblDIIEquityStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblDIIEquityStatus.ForeColor = System.Drawing.Color.White;
            lblDIIEquityStatus.Location = new System.Drawing.Point(18, 86);
            lblDIIEquityStatus.Name = "lblDIIEquityStatus";
            lblDIIEquityStatus.Padding = new System.Windows.Forms.Padding(3);
            lblDIIEquityStatus.Size = new System.Drawing.Size(44, 17);
            lblDIIEquityStatus.TabIndex = 2;
            lblDIIEquityStatus.Text = "BOUGHT";
            // 
            // pnlFIIDebt
            // 
            pnlFIIDebt.Anchor = System.Windows.Forms.AnchorStyles.None;
            pnlFIIDebt.BackColor = System.Drawing.SystemColors.Control;
            pnlFIIDebt.BorderColor = System.Drawing.Color.Transparent;
            pnlFIIDebt.BorderRadius = 0;
            pnlFIIDebt.BorderWidth = 1;
            pnlFIIDebt.Controls.Add(cCompositeLabelPanel2);
            pnlFIIDebt.Controls.Add(FIIDebtValue);
            pnlFIIDebt.Controls.Add(lblFIIDebtStatus);
            pnlFIIDebt.Font = new System.Drawing.Font("Segoe UI", 9.55F, System.Drawing.FontStyle.Bold);
            pnlFIIDebt.Location = new System.Drawing.Point(301, 27);
            pnlFIIDebt.Margin = new System.Windows.Forms.Padding(0);
            pnlFIIDebt.Name = "pnlFIIDebt";
            pnlFIIDebt.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            pnlFIIDebt.Size = new System.Drawing.Size(291, 104);
            pnlFIIDebt.TabIndex = 2;
            // 
            // cCompositeLabelPanel2
            // 
            cCompositeLabelPanel2.BackColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel2.BackgroundColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel2.BorderColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel2.BorderRadius = 0;
            cCompositeLabelPanel2.BorderWidth = 0;
            cCompositeLabelPanel2.Location = new System.Drawing.Point(14, 7);
            cCompositeLabelPanel2.MainText = "FII";
            cCompositeLabelPanel2.MainTextFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            cCompositeLabelPanel2.Margin = new System.Windows.Forms.Padding(0);
            cCompositeLabelPanel2.Name = "cCompositeLabelPanel2";
            cCompositeLabelPanel2.Separator = "|";
            cCompositeLabelPanel2.Size = new System.Drawing.Size(68, 17);
            cCompositeLabelPanel2.SubText = "Debt";
            cCompositeLabelPanel2.SubTextFont = new System.Drawing.Font("Segoe UI", 9F);
            cCompositeLabelPanel2.TabIndex = 5;
            cCompositeLabelPanel2.TextSpacing = 0;
            // 
            // FIIDebtValue
            // 
            FIIDebtValue.AutoSize = true;
            FIIDebtValue.Location = new System.Drawing.Point(5, 26);
            FIIDebtValue.MainFont = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold);
            FIIDebtValue.MainText = "0.00";
            FIIDebtValue.Margin = new System.Windows.Forms.Padding(0);
            FIIDebtValue.Name = "FIIDebtValue";
            FIIDebtValue.Size = new System.Drawing.Size(147, 59);
            FIIDebtValue.SuffixFont = new System.Drawing.Font("Segoe UI", 16F);
            FIIDebtValue.SuffixText = "Cr";
            FIIDebtValue.TabIndex = 4;
            FIIDebtValue.WidthPoint = 14;
            // 
            // lblFIIDebtStatus
            // 
            lblFIIDebtStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblFIIDebtStatus.AutoSize = true;
            lblFIIDebtStatus.BackColor = System.Drawing.Color.FromArgb(((int)((byte)201)), ((int)((byte)53)), ((int)((byte)53)));
            lblFIIDebtStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblFIIDebtStatus.ForeColor = System.Drawing.Color.White;
            lblFIIDebtStatus.Location = new System.Drawing.Point(18, 85);
            lblFIIDebtStatus.Name = "lblFIIDebtStatus";
            lblFIIDebtStatus.Padding = new System.Windows.Forms.Padding(3);
            lblFIIDebtStatus.Size = new System.Drawing.Size(31, 17);
            lblFIIDebtStatus.TabIndex = 2;
            lblFIIDebtStatus.Text = "SOLD";
            // 
            // btnFII
            // 
            btnFII.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnFII.BackColor = System.Drawing.Color.LightGray;
            btnFII.BorderColor = System.Drawing.Color.White;
            btnFII.BorderRadius = 6;
            btnFII.BorderWidth = 0;
            btnFII.Cursor = System.Windows.Forms.Cursors.Hand;
            btnFII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnFII.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            btnFII.ForeColor = System.Drawing.Color.Black;
            btnFII.Location = new System.Drawing.Point(818, 2);
            btnFII.Margin = new System.Windows.Forms.Padding(0);
            btnFII.Name = "btnFII";
            btnFII.Size = new System.Drawing.Size(34, 20);
            btnFII.TabIndex = 3;
            btnFII.Text = "\u2022\u2009\u2022\u2009\u2022";
            btnFII.UseVisualStyleBackColor = false;
            btnFII.Click += new System.EventHandler(this.btnFII_Click);
            // 
            // pnlFIIEquity
            // 
            pnlFIIEquity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            pnlFIIEquity.BackColor = System.Drawing.SystemColors.Control;
            pnlFIIEquity.BorderColor = System.Drawing.Color.Transparent;
            pnlFIIEquity.BorderRadius = 0;
            pnlFIIEquity.BorderWidth = 1;
            pnlFIIEquity.Controls.Add(cCompositeLabelPanel1);
            pnlFIIEquity.Controls.Add(FIIEquityValue);
            pnlFIIEquity.Controls.Add(lblFIIEquityStatus);
            pnlFIIEquity.Font = new System.Drawing.Font("Segoe UI", 9.55F, System.Drawing.FontStyle.Bold);
            pnlFIIEquity.Location = new System.Drawing.Point(8, 27);
            pnlFIIEquity.Margin = new System.Windows.Forms.Padding(0);
            pnlFIIEquity.Name = "pnlFIIEquity";
            pnlFIIEquity.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            pnlFIIEquity.Size = new System.Drawing.Size(280, 104);
            pnlFIIEquity.TabIndex = 1;
            // 
            // cCompositeLabelPanel1
            // 
            cCompositeLabelPanel1.BackColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel1.BackgroundColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel1.BorderColor = System.Drawing.Color.Transparent;
            cCompositeLabelPanel1.BorderRadius = 0;
            cCompositeLabelPanel1.BorderWidth = 0;
            cCompositeLabelPanel1.Location = new System.Drawing.Point(12, 6);
            cCompositeLabelPanel1.MainText = "FII";
            cCompositeLabelPanel1.MainTextFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            cCompositeLabelPanel1.Margin = new System.Windows.Forms.Padding(0);
            cCompositeLabelPanel1.Name = "cCompositeLabelPanel1";
            cCompositeLabelPanel1.Separator = "|";
            cCompositeLabelPanel1.Size = new System.Drawing.Size(68, 17);
            cCompositeLabelPanel1.SubText = "Equity";
            cCompositeLabelPanel1.SubTextFont = new System.Drawing.Font("Segoe UI", 9F);
            cCompositeLabelPanel1.TabIndex = 4;
            cCompositeLabelPanel1.TextSpacing = 0;
            // 
            // FIIEquityValue
            // 
            FIIEquityValue.AutoSize = true;
            FIIEquityValue.Location = new System.Drawing.Point(5, 26);
            FIIEquityValue.MainFont = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold);
            FIIEquityValue.MainText = "0.00";
            FIIEquityValue.Margin = new System.Windows.Forms.Padding(0);
            FIIEquityValue.Name = "FIIEquityValue";
            FIIEquityValue.Size = new System.Drawing.Size(147, 59);
            FIIEquityValue.SuffixFont = new System.Drawing.Font("Segoe UI", 16F);
            FIIEquityValue.SuffixText = "Cr";
            FIIEquityValue.TabIndex = 3;
            FIIEquityValue.WidthPoint = 14;
            // 
            // lblFIIEquityStatus
            // 
            lblFIIEquityStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblFIIEquityStatus.AutoSize = true;
            lblFIIEquityStatus.BackColor = System.Drawing.Color.FromArgb(((int)((byte)201)), ((int)((byte)53)), ((int)((byte)53)));
            lblFIIEquityStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblFIIEquityStatus.ForeColor = System.Drawing.Color.White;
            lblFIIEquityStatus.Location = new System.Drawing.Point(18, 85);
            lblFIIEquityStatus.Name = "lblFIIEquityStatus";
            lblFIIEquityStatus.Padding = new System.Windows.Forms.Padding(3);
            lblFIIEquityStatus.Size = new System.Drawing.Size(31, 17);
            lblFIIEquityStatus.TabIndex = 2;
            lblFIIEquityStatus.Text = "SOLD";
            // 
            // lblSummary
            // 
            lblSummary.AutoSize = true;
            lblSummary.BackColor = System.Drawing.Color.Transparent;
            lblSummary.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblSummary.Location = new System.Drawing.Point(17, 6);
            lblSummary.Name = "lblSummary";
            lblSummary.Size = new System.Drawing.Size(105, 15);
            lblSummary.TabIndex = 0;
            lblSummary.Text = "FII / DII Summary";
            // 
            // middleCardsPanel
            // 
            middleCardsPanel.BackColor = System.Drawing.Color.Transparent;
            middleCardsPanel.BorderColor = System.Drawing.Color.Transparent;
            middleCardsPanel.BorderRadius = 0;
            middleCardsPanel.BorderWidth = 1;
            middleCardsPanel.Controls.Add(pnlRBIRates);
            middleCardsPanel.Controls.Add(pnlGlobalIndices);
            middleCardsPanel.Controls.Add(pnlMarketActivity);
            middleCardsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            middleCardsPanel.Location = new System.Drawing.Point(0, 140);
            middleCardsPanel.Margin = new System.Windows.Forms.Padding(0);
            middleCardsPanel.Name = "middleCardsPanel";
            middleCardsPanel.Size = new System.Drawing.Size(892, 335);
            middleCardsPanel.TabIndex = 1;
            // 
            // pnlRBIRates
            // 
            pnlRBIRates.BackColor = System.Drawing.Color.FromArgb(((int)((byte)240)), ((int)((byte)244)), ((int)((byte)248)));
            pnlRBIRates.BorderColor = System.Drawing.Color.Transparent;
            pnlRBIRates.BorderRadius = 8;
            pnlRBIRates.BorderWidth = 1;
            pnlRBIRates.Controls.Add(tlpRBIRates);
            pnlRBIRates.Controls.Add(btnRBIRate);
            pnlRBIRates.Controls.Add(lblRBITitle);
            pnlRBIRates.Controls.Add(roundedBtn1);
            pnlRBIRates.Location = new System.Drawing.Point(694, 0);
            pnlRBIRates.Name = "pnlRBIRates";
            pnlRBIRates.Padding = new System.Windows.Forms.Padding(10);
            pnlRBIRates.Size = new System.Drawing.Size(180, 318);
            pnlRBIRates.TabIndex = 2;
            // 
            // tlpRBIRates
            // 
            tlpRBIRates.BackColor = System.Drawing.Color.Transparent;
            tlpRBIRates.ColumnCount = 1;
            tlpRBIRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpRBIRates.Controls.Add(pnlBankRate, 0, 0);
            tlpRBIRates.Controls.Add(pnlRepoRate, 0, 1);
            tlpRBIRates.Controls.Add(pnlReverseRepo, 0, 2);
            tlpRBIRates.Controls.Add(pnlMSF, 0, 3);
            tlpRBIRates.Location = new System.Drawing.Point(16, 50);
            tlpRBIRates.Margin = new System.Windows.Forms.Padding(12);
            tlpRBIRates.Name = "tlpRBIRates";
            tlpRBIRates.RowCount = 4;
            tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlpRBIRates.Size = new System.Drawing.Size(148, 250);
            tlpRBIRates.TabIndex = 3;
            // 
            // pnlBankRate
            // 
            pnlBankRate.BackColor = System.Drawing.Color.Transparent;
            pnlBankRate.BorderColor = System.Drawing.Color.Transparent;
            pnlBankRate.BorderRadius = 0;
            pnlBankRate.BorderWidth = 0;
            pnlBankRate.Controls.Add(BankRateValueMain);
            pnlBankRate.Controls.Add(lblBankRateTitle);
            pnlBankRate.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBankRate.Location = new System.Drawing.Point(1, 1);
            pnlBankRate.Margin = new System.Windows.Forms.Padding(1);
            pnlBankRate.Name = "pnlBankRate";
            pnlBankRate.Size = new System.Drawing.Size(146, 60);
            pnlBankRate.TabIndex = 0;
            // 
            // BankRateValueMain
            // 
            BankRateValueMain.AutoSize = true;
            BankRateValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BankRateValueMain.Location = new System.Drawing.Point(10, 18);
            BankRateValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            BankRateValueMain.MainText = "0.00";
            BankRateValueMain.Margin = new System.Windows.Forms.Padding(0);
            BankRateValueMain.Name = "BankRateValueMain";
            BankRateValueMain.Size = new System.Drawing.Size(75, 30);
            BankRateValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BankRateValueMain.SuffixText = "%";
            BankRateValueMain.TabIndex = 1;
            BankRateValueMain.WidthPoint = 8;
            // 
            // lblBankRateTitle
            // 
            lblBankRateTitle.AutoSize = true;
            lblBankRateTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblBankRateTitle.ForeColor = System.Drawing.Color.Black;
            lblBankRateTitle.Location = new System.Drawing.Point(11, 0);
            lblBankRateTitle.Name = "lblBankRateTitle";
            lblBankRateTitle.Size = new System.Drawing.Size(69, 17);
            lblBankRateTitle.TabIndex = 0;
            lblBankRateTitle.Text = "Bank Rate";
            // 
            // pnlRepoRate
            // 
            pnlRepoRate.BackColor = System.Drawing.Color.Transparent;
            pnlRepoRate.BorderColor = System.Drawing.Color.Transparent;
            pnlRepoRate.BorderRadius = 0;
            pnlRepoRate.BorderWidth = 0;
            pnlRepoRate.Controls.Add(RepoRateValueMain);
            pnlRepoRate.Controls.Add(lblRepoRateTitle);
            pnlRepoRate.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlRepoRate.Location = new System.Drawing.Point(1, 63);
            pnlRepoRate.Margin = new System.Windows.Forms.Padding(1);
            pnlRepoRate.Name = "pnlRepoRate";
            pnlRepoRate.Size = new System.Drawing.Size(146, 60);
            pnlRepoRate.TabIndex = 1;
            // 
            // RepoRateValueMain
            // 
            RepoRateValueMain.AutoSize = true;
            RepoRateValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RepoRateValueMain.Location = new System.Drawing.Point(8, 16);
            RepoRateValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            RepoRateValueMain.MainText = "0.00";
            RepoRateValueMain.Margin = new System.Windows.Forms.Padding(0);
            RepoRateValueMain.Name = "RepoRateValueMain";
            RepoRateValueMain.Size = new System.Drawing.Size(75, 30);
            RepoRateValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RepoRateValueMain.SuffixText = "%";
            RepoRateValueMain.TabIndex = 2;
            RepoRateValueMain.WidthPoint = 8;
            // 
            // lblRepoRateTitle
            // 
            lblRepoRateTitle.AutoSize = true;
            lblRepoRateTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblRepoRateTitle.ForeColor = System.Drawing.Color.Black;
            lblRepoRateTitle.Location = new System.Drawing.Point(11, 0);
            lblRepoRateTitle.Name = "lblRepoRateTitle";
            lblRepoRateTitle.Size = new System.Drawing.Size(70, 17);
            lblRepoRateTitle.TabIndex = 0;
            lblRepoRateTitle.Text = "Repo Rate";
            // 
            // pnlReverseRepo
            // 
            pnlReverseRepo.BackColor = System.Drawing.Color.Transparent;
            pnlReverseRepo.BorderColor = System.Drawing.Color.Transparent;
            pnlReverseRepo.BorderRadius = 0;
            pnlReverseRepo.BorderWidth = 0;
            pnlReverseRepo.Controls.Add(ReverseRepoValueMain);
            pnlReverseRepo.Controls.Add(lblReverseRepoTitle);
            pnlReverseRepo.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlReverseRepo.Location = new System.Drawing.Point(1, 125);
            pnlReverseRepo.Margin = new System.Windows.Forms.Padding(1);
            pnlReverseRepo.Name = "pnlReverseRepo";
            pnlReverseRepo.Size = new System.Drawing.Size(146, 60);
            pnlReverseRepo.TabIndex = 2;
            // 
            // ReverseRepoValueMain
            // 
            ReverseRepoValueMain.AutoSize = true;
            ReverseRepoValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ReverseRepoValueMain.Location = new System.Drawing.Point(8, 16);
            ReverseRepoValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            ReverseRepoValueMain.MainText = "0.00";
            ReverseRepoValueMain.Margin = new System.Windows.Forms.Padding(0);
            ReverseRepoValueMain.Name = "ReverseRepoValueMain";
            ReverseRepoValueMain.Size = new System.Drawing.Size(75, 30);
            ReverseRepoValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ReverseRepoValueMain.SuffixText = "%";
            ReverseRepoValueMain.TabIndex = 2;
            ReverseRepoValueMain.WidthPoint = 8;
            // 
            // lblReverseRepoTitle
            // 
            lblReverseRepoTitle.AutoSize = true;
            lblReverseRepoTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblReverseRepoTitle.ForeColor = System.Drawing.Color.Black;
            lblReverseRepoTitle.Location = new System.Drawing.Point(11, 0);
            lblReverseRepoTitle.Name = "lblReverseRepoTitle";
            lblReverseRepoTitle.Size = new System.Drawing.Size(121, 17);
            lblReverseRepoTitle.TabIndex = 0;
            lblReverseRepoTitle.Text = "Reverse Repo Rate";
            // 
            // pnlMSF
            // 
            pnlMSF.BackColor = System.Drawing.Color.Transparent;
            pnlMSF.BorderColor = System.Drawing.Color.Transparent;
            pnlMSF.BorderRadius = 0;
            pnlMSF.BorderWidth = 0;
            pnlMSF.Controls.Add(MSFValueMain);
            pnlMSF.Controls.Add(lblMSFTitle);
            pnlMSF.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMSF.Location = new System.Drawing.Point(1, 187);
            pnlMSF.Margin = new System.Windows.Forms.Padding(1);
            pnlMSF.Name = "pnlMSF";
            pnlMSF.Size = new System.Drawing.Size(146, 62);
            pnlMSF.TabIndex = 3;
            // 
            // MSFValueMain
            // 
            MSFValueMain.AutoSize = true;
            MSFValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            MSFValueMain.Location = new System.Drawing.Point(8, 17);
            MSFValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            MSFValueMain.MainText = "0.00";
            MSFValueMain.Margin = new System.Windows.Forms.Padding(0);
            MSFValueMain.Name = "MSFValueMain";
            MSFValueMain.Size = new System.Drawing.Size(75, 30);
            MSFValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            MSFValueMain.SuffixText = "%";
            MSFValueMain.TabIndex = 2;
            MSFValueMain.WidthPoint = 8;
            // 
            // lblMSFTitle
            // 
            lblMSFTitle.AutoSize = true;
            lblMSFTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblMSFTitle.ForeColor = System.Drawing.Color.Black;
            lblMSFTitle.Location = new System.Drawing.Point(11, 0);
            lblMSFTitle.Name = "lblMSFTitle";
            lblMSFTitle.Size = new System.Drawing.Size(65, 17);
            lblMSFTitle.TabIndex = 0;
            lblMSFTitle.Text = "MSF Rate";
            // 
            // btnRBIRate
            // 
            btnRBIRate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnRBIRate.BackColor = System.Drawing.Color.LightGray;
            btnRBIRate.BorderColor = System.Drawing.Color.White;
            btnRBIRate.BorderRadius = 6;
            btnRBIRate.BorderWidth = 0;
            btnRBIRate.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRBIRate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRBIRate.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            btnRBIRate.ForeColor = System.Drawing.Color.Black;
            btnRBIRate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btnRBIRate.Location = new System.Drawing.Point(122, 13);
            btnRBIRate.Margin = new System.Windows.Forms.Padding(0);
            btnRBIRate.Name = "btnRBIRate";
            btnRBIRate.Size = new System.Drawing.Size(34, 20);
            btnRBIRate.TabIndex = 2;
            btnRBIRate.Text = "\u2022\u2009\u2022\u2009\u2022";
            btnRBIRate.UseVisualStyleBackColor = false;
            btnRBIRate.Click += new System.EventHandler(this.btnRBIRate_Click);
            // 
            // lblRBITitle
            // 
            lblRBITitle.AutoSize = true;
            lblRBITitle.BackColor = System.Drawing.Color.Transparent;
            lblRBITitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            lblRBITitle.Location = new System.Drawing.Point(28, 16);
            lblRBITitle.Name = "lblRBITitle";
            lblRBITitle.Size = new System.Drawing.Size(79, 18);
            lblRBITitle.TabIndex = 0;
            lblRBITitle.Text = "RBI Rates";
            // 
            // roundedBtn1
            // 
            roundedBtn1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            roundedBtn1.BackColor = System.Drawing.Color.LightGray;
            roundedBtn1.BorderColor = System.Drawing.Color.White;
            roundedBtn1.BorderRadius = 6;
            roundedBtn1.BorderWidth = 0;
            roundedBtn1.Cursor = System.Windows.Forms.Cursors.Hand;
            roundedBtn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            roundedBtn1.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            roundedBtn1.ForeColor = System.Drawing.Color.Black;
            roundedBtn1.Location = new System.Drawing.Point(132, -139);
            roundedBtn1.Margin = new System.Windows.Forms.Padding(1);
            roundedBtn1.Name = "roundedBtn1";
            roundedBtn1.Size = new System.Drawing.Size(37, 24);
            roundedBtn1.TabIndex = 3;
            roundedBtn1.Text = "\u2022\u2009\u2022\u2009\u2022";
            roundedBtn1.UseVisualStyleBackColor = false;
            roundedBtn1.Click += new System.EventHandler(this.btnFII_Click);
            // 
            // pnlGlobalIndices
            // 
            pnlGlobalIndices.BackColor = System.Drawing.Color.FromArgb(((int)((byte)240)), ((int)((byte)244)), ((int)((byte)248)));
            pnlGlobalIndices.BorderColor = System.Drawing.Color.Transparent;
            pnlGlobalIndices.BorderRadius = 8;
            pnlGlobalIndices.BorderWidth = 1;
            pnlGlobalIndices.Controls.Add(tlpGlobalIndices);
            pnlGlobalIndices.Controls.Add(btnWorldMkt);
            pnlGlobalIndices.Controls.Add(lblGlobalIndicesTitle);
            pnlGlobalIndices.Location = new System.Drawing.Point(382, 0);
            pnlGlobalIndices.Name = "pnlGlobalIndices";
            pnlGlobalIndices.Padding = new System.Windows.Forms.Padding(16);
            pnlGlobalIndices.Size = new System.Drawing.Size(302, 318);
            pnlGlobalIndices.TabIndex = 1;
            // 
            // tlpGlobalIndices
            // 
            tlpGlobalIndices.BackColor = System.Drawing.Color.Transparent;
            tlpGlobalIndices.ColumnCount = 2;
            tlpGlobalIndices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpGlobalIndices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpGlobalIndices.Controls.Add(cPanel2, 0, 2);
            tlpGlobalIndices.Controls.Add(cPanel1, 1, 2);
            tlpGlobalIndices.Controls.Add(pnlIndex1, 0, 0);
            tlpGlobalIndices.Controls.Add(pnlIndex2, 1, 0);
            tlpGlobalIndices.Controls.Add(pnlIndex3, 0, 1);
            tlpGlobalIndices.Controls.Add(pnlIndex4, 1, 1);
            tlpGlobalIndices.Location = new System.Drawing.Point(12, 50);
            tlpGlobalIndices.Name = "tlpGlobalIndices";
            tlpGlobalIndices.RowCount = 3;
            tlpGlobalIndices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tlpGlobalIndices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tlpGlobalIndices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tlpGlobalIndices.Size = new System.Drawing.Size(275, 250);
            tlpGlobalIndices.TabIndex = 3;
            // 
            // cPanel2
            // 
            cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)((byte)228)), ((int)((byte)231)), ((int)((byte)235)));
            cPanel2.BorderColor = System.Drawing.Color.Transparent;
            cPanel2.BorderRadius = 6;
            cPanel2.BorderWidth = 0;
            cPanel2.Controls.Add(lblIndex5Pct);
            cPanel2.Controls.Add(lblIndex5Name);
            cPanel2.Controls.Add(lblIndex5Details);
            cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            cPanel2.Location = new System.Drawing.Point(4, 170);
            cPanel2.Margin = new System.Windows.Forms.Padding(4);
            cPanel2.Name = "cPanel2";
            cPanel2.Size = new System.Drawing.Size(129, 76);
            cPanel2.TabIndex = 5;
            // 
            // lblIndex5Pct
            // 
            lblIndex5Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblIndex5Pct.Location = new System.Drawing.Point(5, 26);
            lblIndex5Pct.Name = "lblIndex5Pct";
            lblIndex5Pct.Size = new System.Drawing.Size(76, 25);
            lblIndex5Pct.TabIndex = 7;
            lblIndex5Pct.Text = "0.00%";
            // 
            // lblIndex5Name
            // 
            lblIndex5Name.AutoSize = true;
            lblIndex5Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblIndex5Name.ForeColor = System.Drawing.Color.Black;
            lblIndex5Name.Location = new System.Drawing.Point(8, 8);
            lblIndex5Name.Name = "lblIndex5Name";
            lblIndex5Name.Size = new System.Drawing.Size(42, 13);
            lblIndex5Name.TabIndex = 0;
            lblIndex5Name.Text = "Index3";
            // 
            // lblIndex5Details
            // 
            lblIndex5Details.AutoSize = true;
            lblIndex5Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblIndex5Details.ForeColor = System.Drawing.Color.Black;
            lblIndex5Details.Location = new System.Drawing.Point(8, 53);
            lblIndex5Details.Name = "lblIndex5Details";
            lblIndex5Details.Size = new System.Drawing.Size(46, 15);
            lblIndex5Details.TabIndex = 2;
            lblIndex5Details.Text = "0.0 | 0.0";
            // 
            // cPanel1
            // 
            cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)((byte)228)), ((int)((byte)231)), ((int)((byte)235)));
            cPanel1.BorderColor = System.Drawing.Color.Transparent;
            cPanel1.BorderRadius = 6;
            cPanel1.BorderWidth = 0;
            cPanel1.Controls.Add(lblIndex6Pct);
            cPanel1.Controls.Add(lblIndex6Name);
            cPanel1.Controls.Add(lblIndex6Details);
            cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            cPanel1.Location = new System.Drawing.Point(141, 170);
            cPanel1.Margin = new System.Windows.Forms.Padding(4);
            cPanel1.Name = "cPanel1";
            cPanel1.Size = new System.Drawing.Size(130, 76);
            cPanel1.TabIndex = 4;
            // 
            // lblIndex6Pct
            // 
            lblIndex6Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblIndex6Pct.Location = new System.Drawing.Point(6, 26);
            lblIndex6Pct.Name = "lblIndex6Pct";
            lblIndex6Pct.Size = new System.Drawing.Size(76, 25);
            lblIndex6Pct.TabIndex = 8;
            lblIndex6Pct.Text = "0.00%";
            // 
            // lblIndex6Name
            // 
            lblIndex6Name.AutoSize = true;
            lblIndex6Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblIndex6Name.ForeColor = System.Drawing.Color.Black;
            lblIndex6Name.Location = new System.Drawing.Point(8, 8);
            lblIndex6Name.Name = "lblIndex6Name";
            lblIndex6Name.Size = new System.Drawing.Size(42, 13);
            lblIndex6Name.TabIndex = 0;
            lblIndex6Name.Text = "Index3";
            // 
            // lblIndex6Details
            // 
            lblIndex6Details.AutoSize = true;
            lblIndex6Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblIndex6Details.ForeColor = System.Drawing.Color.Black;
            lblIndex6Details.Location = new System.Drawing.Point(8, 53);
            lblIndex6Details.Name = "lblIndex6Details";
            lblIndex6Details.Size = new System.Drawing.Size(46, 15);
            lblIndex6Details.TabIndex = 2;
            lblIndex6Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex1
            // 
            pnlIndex1.BackColor = System.Drawing.Color.FromArgb(((int)((byte)228)), ((int)((byte)231)), ((int)((byte)235)));
            pnlIndex1.BorderColor = System.Drawing.Color.Transparent;
            pnlIndex1.BorderRadius = 6;
            pnlIndex1.BorderWidth = 1;
            pnlIndex1.Controls.Add(lblIndex1Pct);
            pnlIndex1.Controls.Add(lblIndex1Name);
            pnlIndex1.Controls.Add(lblIndex1Details);
            pnlIndex1.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlIndex1.Location = new System.Drawing.Point(4, 4);
            pnlIndex1.Margin = new System.Windows.Forms.Padding(4);
            pnlIndex1.Name = "pnlIndex1";
            pnlIndex1.Size = new System.Drawing.Size(129, 75);
            pnlIndex1.TabIndex = 0;
            // 
            // lblIndex1Pct
            // 
            lblIndex1Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblIndex1Pct.Location = new System.Drawing.Point(5, 24);
            lblIndex1Pct.Name = "lblIndex1Pct";
            lblIndex1Pct.Size = new System.Drawing.Size(76, 25);
            lblIndex1Pct.TabIndex = 3;
            lblIndex1Pct.Text = "0.00%";
            // 
            // lblIndex1Name
            // 
            lblIndex1Name.AutoSize = true;
            lblIndex1Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblIndex1Name.ForeColor = System.Drawing.Color.Black;
            lblIndex1Name.Location = new System.Drawing.Point(8, 8);
            lblIndex1Name.Name = "lblIndex1Name";
            lblIndex1Name.Size = new System.Drawing.Size(42, 13);
            lblIndex1Name.TabIndex = 0;
            lblIndex1Name.Text = "Index1";
            // 
            // lblIndex1Details
            // 
            lblIndex1Details.AutoSize = true;
            lblIndex1Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblIndex1Details.ForeColor = System.Drawing.Color.Black;
            lblIndex1Details.Location = new System.Drawing.Point(8, 53);
            lblIndex1Details.Name = "lblIndex1Details";
            lblIndex1Details.Size = new System.Drawing.Size(46, 15);
            lblIndex1Details.TabIndex = 2;
            lblIndex1Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex2
            // 
            pnlIndex2.BackColor = System.Drawing.Color.FromArgb(((int)((byte)228)), ((int)((byte)231)), ((int)((byte)235)));
            pnlIndex2.BorderColor = System.Drawing.Color.Transparent;
            pnlIndex2.BorderRadius = 6;
            pnlIndex2.BorderWidth = 0;
            pnlIndex2.Controls.Add(lblIndex2Pct);
            pnlIndex2.Controls.Add(lblIndex2Name);
            pnlIndex2.Controls.Add(lblIndex2Details);
            pnlIndex2.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlIndex2.Location = new System.Drawing.Point(141, 4);
            pnlIndex2.Margin = new System.Windows.Forms.Padding(4);
            pnlIndex2.Name = "pnlIndex2";
            pnlIndex2.Size = new System.Drawing.Size(130, 75);
            pnlIndex2.TabIndex = 1;
            // 
            // lblIndex2Pct
            // 
            lblIndex2Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblIndex2Pct.Location = new System.Drawing.Point(6, 25);
            lblIndex2Pct.Name = "lblIndex2Pct";
            lblIndex2Pct.Size = new System.Drawing.Size(76, 25);
            lblIndex2Pct.TabIndex = 4;
            lblIndex2Pct.Text = "0.00%";
            // 
            // lblIndex2Name
            // 
            lblIndex2Name.AutoSize = true;
            lblIndex2Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblIndex2Name.ForeColor = System.Drawing.Color.Black;
            lblIndex2Name.Location = new System.Drawing.Point(8, 8);
            lblIndex2Name.Name = "lblIndex2Name";
            lblIndex2Name.Size = new System.Drawing.Size(42, 13);
            lblIndex2Name.TabIndex = 0;
            lblIndex2Name.Text = "Index2";
            // 
            // lblIndex2Details
            // 
            lblIndex2Details.AutoSize = true;
            lblIndex2Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblIndex2Details.ForeColor = System.Drawing.Color.Black;
            lblIndex2Details.Location = new System.Drawing.Point(8, 53);
            lblIndex2Details.Name = "lblIndex2Details";
            lblIndex2Details.Size = new System.Drawing.Size(46, 15);
            lblIndex2Details.TabIndex = 2;
            lblIndex2Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex3
            // 
            pnlIndex3.BackColor = System.Drawing.Color.FromArgb(((int)((byte)228)), ((int)((byte)231)), ((int)((byte)235)));
            pnlIndex3.BorderColor = System.Drawing.Color.Transparent;
            pnlIndex3.BorderRadius = 6;
            pnlIndex3.BorderWidth = 0;
            pnlIndex3.Controls.Add(lblIndex3Pct);
            pnlIndex3.Controls.Add(lblIndex3Name);
            pnlIndex3.Controls.Add(lblIndex3Details);
            pnlIndex3.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlIndex3.Location = new System.Drawing.Point(4, 87);
            pnlIndex3.Margin = new System.Windows.Forms.Padding(4);
            pnlIndex3.Name = "pnlIndex3";
            pnlIndex3.Size = new System.Drawing.Size(129, 75);
            pnlIndex3.TabIndex = 2;
            // 
            // lblIndex3Pct
            // 
            lblIndex3Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblIndex3Pct.Location = new System.Drawing.Point(5, 25);
            lblIndex3Pct.Name = "lblIndex3Pct";
            lblIndex3Pct.Size = new System.Drawing.Size(76, 25);
            lblIndex3Pct.TabIndex = 5;
            lblIndex3Pct.Text = "0.00%";
            // 
            // lblIndex3Name
            // 
            lblIndex3Name.AutoSize = true;
            lblIndex3Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblIndex3Name.ForeColor = System.Drawing.Color.Black;
            lblIndex3Name.Location = new System.Drawing.Point(8, 8);
            lblIndex3Name.Name = "lblIndex3Name";
            lblIndex3Name.Size = new System.Drawing.Size(42, 13);
            lblIndex3Name.TabIndex = 0;
            lblIndex3Name.Text = "Index3";
            // 
            // lblIndex3Details
            // 
            lblIndex3Details.AutoSize = true;
            lblIndex3Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblIndex3Details.ForeColor = System.Drawing.Color.Black;
            lblIndex3Details.Location = new System.Drawing.Point(8, 53);
            lblIndex3Details.Name = "lblIndex3Details";
            lblIndex3Details.Size = new System.Drawing.Size(46, 15);
            lblIndex3Details.TabIndex = 2;
            lblIndex3Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex4
            // 
            pnlIndex4.BackColor = System.Drawing.Color.FromArgb(((int)((byte)228)), ((int)((byte)231)), ((int)((byte)235)));
            pnlIndex4.BorderColor = System.Drawing.Color.Transparent;
            pnlIndex4.BorderRadius = 6;
            pnlIndex4.BorderWidth = 0;
            pnlIndex4.Controls.Add(lblIndex4Pct);
            pnlIndex4.Controls.Add(lblIndex4Name);
            pnlIndex4.Controls.Add(lblIndex4Details);
            pnlIndex4.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlIndex4.Location = new System.Drawing.Point(141, 87);
            pnlIndex4.Margin = new System.Windows.Forms.Padding(4);
            pnlIndex4.Name = "pnlIndex4";
            pnlIndex4.Size = new System.Drawing.Size(130, 75);
            pnlIndex4.TabIndex = 3;
            // 
            // lblIndex4Pct
            // 
            lblIndex4Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblIndex4Pct.Location = new System.Drawing.Point(6, 25);
            lblIndex4Pct.Name = "lblIndex4Pct";
            lblIndex4Pct.Size = new System.Drawing.Size(76, 25);
            lblIndex4Pct.TabIndex = 6;
            lblIndex4Pct.Text = "0.00%";
            // 
            // lblIndex4Name
            // 
            lblIndex4Name.AutoSize = true;
            lblIndex4Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblIndex4Name.ForeColor = System.Drawing.Color.Black;
            lblIndex4Name.Location = new System.Drawing.Point(8, 8);
            lblIndex4Name.Name = "lblIndex4Name";
            lblIndex4Name.Size = new System.Drawing.Size(42, 13);
            lblIndex4Name.TabIndex = 0;
            lblIndex4Name.Text = "Index4";
            // 
            // lblIndex4Details
            // 
            lblIndex4Details.AutoSize = true;
            lblIndex4Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblIndex4Details.ForeColor = System.Drawing.Color.Black;
            lblIndex4Details.Location = new System.Drawing.Point(8, 53);
            lblIndex4Details.Name = "lblIndex4Details";
            lblIndex4Details.Size = new System.Drawing.Size(46, 15);
            lblIndex4Details.TabIndex = 2;
            lblIndex4Details.Text = "0.0 | 0.0";
            // 
            // btnWorldMkt
            // 
            btnWorldMkt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnWorldMkt.BackColor = System.Drawing.Color.LightGray;
            btnWorldMkt.BorderColor = System.Drawing.Color.White;
            btnWorldMkt.BorderRadius = 6;
            btnWorldMkt.BorderWidth = 0;
            btnWorldMkt.Cursor = System.Windows.Forms.Cursors.Hand;
            btnWorldMkt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnWorldMkt.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            btnWorldMkt.ForeColor = System.Drawing.Color.Black;
            btnWorldMkt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btnWorldMkt.Location = new System.Drawing.Point(241, 11);
            btnWorldMkt.Margin = new System.Windows.Forms.Padding(0);
            btnWorldMkt.Name = "btnWorldMkt";
            btnWorldMkt.Size = new System.Drawing.Size(34, 20);
            btnWorldMkt.TabIndex = 2;
            btnWorldMkt.Text = "\u2022\u2009\u2022\u2009\u2022";
            btnWorldMkt.UseVisualStyleBackColor = false;
            btnWorldMkt.Click += new System.EventHandler(this.btnWorldMkt_Click);
            // 
            // lblGlobalIndicesTitle
            // 
            lblGlobalIndicesTitle.AutoSize = true;
            lblGlobalIndicesTitle.BackColor = System.Drawing.Color.Transparent;
            lblGlobalIndicesTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            lblGlobalIndicesTitle.Location = new System.Drawing.Point(14, 16);
            lblGlobalIndicesTitle.Name = "lblGlobalIndicesTitle";
            lblGlobalIndicesTitle.Size = new System.Drawing.Size(180, 18);
            lblGlobalIndicesTitle.TabIndex = 0;
            lblGlobalIndicesTitle.Text = "Global Indices (Delayed)";
            // 
            // pnlMarketActivity
            // 
            pnlMarketActivity.BackColor = System.Drawing.Color.FromArgb(((int)((byte)240)), ((int)((byte)244)), ((int)((byte)248)));
            pnlMarketActivity.BorderColor = System.Drawing.Color.Transparent;
            pnlMarketActivity.BorderRadius = 8;
            pnlMarketActivity.BorderWidth = 1;
            pnlMarketActivity.Controls.Add(tlpMarketActivity);
            pnlMarketActivity.Controls.Add(btnGDD);
            pnlMarketActivity.Controls.Add(lblMarketActivityTitle);
            pnlMarketActivity.Location = new System.Drawing.Point(11, 0);
            pnlMarketActivity.Margin = new System.Windows.Forms.Padding(0);
            pnlMarketActivity.Name = "pnlMarketActivity";
            pnlMarketActivity.Padding = new System.Windows.Forms.Padding(16);
            pnlMarketActivity.Size = new System.Drawing.Size(360, 318);
            pnlMarketActivity.TabIndex = 0;
            // 
            // tlpMarketActivity
            // 
            tlpMarketActivity.BackColor = System.Drawing.Color.Transparent;
            tlpMarketActivity.ColumnCount = 2;
            tlpMarketActivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpMarketActivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpMarketActivity.Controls.Add(pnlNSE, 0, 0);
            tlpMarketActivity.Controls.Add(pnlBSE, 1, 0);
            tlpMarketActivity.Location = new System.Drawing.Point(5, 47);
            tlpMarketActivity.Name = "tlpMarketActivity";
            tlpMarketActivity.RowCount = 1;
            tlpMarketActivity.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMarketActivity.Size = new System.Drawing.Size(348, 264);
            tlpMarketActivity.TabIndex = 5;
            // 
            // pnlNSE
            // 
            pnlNSE.BackColor = System.Drawing.Color.Transparent;
            pnlNSE.BorderColor = System.Drawing.Color.Transparent;
            pnlNSE.BorderRadius = 0;
            pnlNSE.BorderWidth = 1;
            pnlNSE.Controls.Add(cLabel2);
            pnlNSE.Controls.Add(cLabel1);
            pnlNSE.Controls.Add(nseLbl);
            pnlNSE.Controls.Add(NSEGrossValueMain);
            pnlNSE.Controls.Add(NSETradedValueMain);
            pnlNSE.Controls.Add(NSEDelivValueMain);
            pnlNSE.Controls.Add(lblNSETradedTitle);
            pnlNSE.Controls.Add(lblNSEGrossTitle);
            pnlNSE.Controls.Add(NSEDate);
            pnlNSE.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlNSE.Location = new System.Drawing.Point(4, 4);
            pnlNSE.Margin = new System.Windows.Forms.Padding(4);
            pnlNSE.Name = "pnlNSE";
            pnlNSE.Size = new System.Drawing.Size(166, 256);
            pnlNSE.TabIndex = 0;
            // 
            // cLabel2
            // 
            cLabel2.AutoSize = true;
            cLabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cLabel2.ForeColor = System.Drawing.Color.Black;
            cLabel2.Location = new System.Drawing.Point(54, 20);
            cLabel2.Name = "cLabel2";
            cLabel2.Size = new System.Drawing.Size(65, 13);
            cLabel2.TabIndex = 13;
            cLabel2.Text = "Percentage";
            // 
            // cLabel1
            // 
            cLabel1.AutoSize = true;
            cLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cLabel1.ForeColor = System.Drawing.Color.Black;
            cLabel1.Location = new System.Drawing.Point(54, 7);
            cLabel1.Name = "cLabel1";
            cLabel1.Size = new System.Drawing.Size(49, 13);
            cLabel1.TabIndex = 12;
            cLabel1.Text = "Delivery";
            // 
            // nseLbl
            // 
            nseLbl.BackColor = System.Drawing.Color.FromArgb(((int)((byte)132)), ((int)((byte)22)), ((int)((byte)101)));
            nseLbl.ForeColor = System.Drawing.Color.White;
            nseLbl.Location = new System.Drawing.Point(14, 6);
            nseLbl.Margin = new System.Windows.Forms.Padding(0);
            nseLbl.Name = "nseLbl";
            nseLbl.Size = new System.Drawing.Size(35, 25);
            nseLbl.TabIndex = 11;
            nseLbl.Text = "NSE";
            nseLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NSEGrossValueMain
            // 
            NSEGrossValueMain.AutoSize = true;
            NSEGrossValueMain.Location = new System.Drawing.Point(9, 171);
            NSEGrossValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            NSEGrossValueMain.MainText = "0.0000";
            NSEGrossValueMain.Name = "NSEGrossValueMain";
            NSEGrossValueMain.Size = new System.Drawing.Size(106, 32);
            NSEGrossValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            NSEGrossValueMain.SuffixText = "L";
            NSEGrossValueMain.TabIndex = 10;
            NSEGrossValueMain.WidthPoint = 9;
            // 
            // NSETradedValueMain
            // 
            NSETradedValueMain.AutoSize = true;
            NSETradedValueMain.Location = new System.Drawing.Point(9, 111);
            NSETradedValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            NSETradedValueMain.MainText = "0.0000";
            NSETradedValueMain.Name = "NSETradedValueMain";
            NSETradedValueMain.Size = new System.Drawing.Size(99, 32);
            NSETradedValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            NSETradedValueMain.SuffixText = "L";
            NSETradedValueMain.TabIndex = 9;
            NSETradedValueMain.WidthPoint = 9;
            // 
            // NSEDelivValueMain
            // 
            NSEDelivValueMain.AutoSize = true;
            NSEDelivValueMain.Location = new System.Drawing.Point(5, 39);
            NSEDelivValueMain.MainFont = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            NSEDelivValueMain.MainText = "0.00";
            NSEDelivValueMain.Name = "NSEDelivValueMain";
            NSEDelivValueMain.Size = new System.Drawing.Size(105, 45);
            NSEDelivValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            NSEDelivValueMain.SuffixText = "%";
            NSEDelivValueMain.TabIndex = 8;
            // 
            // lblNSETradedTitle
            // 
            lblNSETradedTitle.AutoSize = true;
            lblNSETradedTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblNSETradedTitle.ForeColor = System.Drawing.Color.Black;
            lblNSETradedTitle.Location = new System.Drawing.Point(12, 96);
            lblNSETradedTitle.Name = "lblNSETradedTitle";
            lblNSETradedTitle.Size = new System.Drawing.Size(116, 13);
            lblNSETradedTitle.TabIndex = 3;
            lblNSETradedTitle.Text = "Total Traded Quantity";
            // 
            // lblNSEGrossTitle
            // 
            lblNSEGrossTitle.AutoSize = true;
            lblNSEGrossTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblNSEGrossTitle.ForeColor = System.Drawing.Color.Black;
            lblNSEGrossTitle.Location = new System.Drawing.Point(12, 155);
            lblNSEGrossTitle.Name = "lblNSEGrossTitle";
            lblNSEGrossTitle.Size = new System.Drawing.Size(127, 13);
            lblNSEGrossTitle.TabIndex = 5;
            lblNSEGrossTitle.Text = "Gross Delivery Quantity";
            // 
            // NSEDate
            // 
            NSEDate.AutoSize = true;
            NSEDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            NSEDate.ForeColor = System.Drawing.Color.Black;
            NSEDate.Location = new System.Drawing.Point(13, 227);
            NSEDate.Name = "NSEDate";
            NSEDate.Size = new System.Drawing.Size(79, 13);
            NSEDate.TabIndex = 7;
            NSEDate.Text = "dd/MMM/yyyy";
            // 
            // pnlBSE
            // 
            pnlBSE.BackColor = System.Drawing.Color.Transparent;
            pnlBSE.BorderColor = System.Drawing.Color.Transparent;
            pnlBSE.BorderRadius = 0;
            pnlBSE.BorderWidth = 1;
            pnlBSE.Controls.Add(cLabel3);
            pnlBSE.Controls.Add(cLabel4);
            pnlBSE.Controls.Add(bseLbl);
            pnlBSE.Controls.Add(BSEGrossValueMain);
            pnlBSE.Controls.Add(BSETradedValueMain);
            pnlBSE.Controls.Add(BSEDelivValueMain);
            pnlBSE.Controls.Add(lblBSETradedTitle);
            pnlBSE.Controls.Add(lblBSEGrossTitle);
            pnlBSE.Controls.Add(BSEDate);
            pnlBSE.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBSE.Location = new System.Drawing.Point(178, 4);
            pnlBSE.Margin = new System.Windows.Forms.Padding(4);
            pnlBSE.Name = "pnlBSE";
            pnlBSE.Size = new System.Drawing.Size(166, 256);
            pnlBSE.TabIndex = 1;
            // 
            // cLabel3
            // 
            cLabel3.AutoSize = true;
            cLabel3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cLabel3.ForeColor = System.Drawing.Color.Black;
            cLabel3.Location = new System.Drawing.Point(51, 20);
            cLabel3.Name = "cLabel3";
            cLabel3.Size = new System.Drawing.Size(65, 13);
            cLabel3.TabIndex = 15;
            cLabel3.Text = "Percentage";
            // 
            // cLabel4
            // 
            cLabel4.AutoSize = true;
            cLabel4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cLabel4.ForeColor = System.Drawing.Color.Black;
            cLabel4.Location = new System.Drawing.Point(51, 7);
            cLabel4.Name = "cLabel4";
            cLabel4.Size = new System.Drawing.Size(49, 13);
            cLabel4.TabIndex = 14;
            cLabel4.Text = "Delivery";
            // 
            // bseLbl
            // 
            bseLbl.BackColor = System.Drawing.Color.FromArgb(((int)((byte)15)), ((int)((byte)69)), ((int)((byte)156)));
            bseLbl.ForeColor = System.Drawing.Color.White;
            bseLbl.Location = new System.Drawing.Point(10, 6);
            bseLbl.Margin = new System.Windows.Forms.Padding(0);
            bseLbl.Name = "bseLbl";
            bseLbl.Size = new System.Drawing.Size(35, 25);
            bseLbl.TabIndex = 12;
            bseLbl.Text = "BSE";
            bseLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BSEGrossValueMain
            // 
            BSEGrossValueMain.AutoSize = true;
            BSEGrossValueMain.Location = new System.Drawing.Point(5, 171);
            BSEGrossValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BSEGrossValueMain.MainText = "0.0000";
            BSEGrossValueMain.Name = "BSEGrossValueMain";
            BSEGrossValueMain.Size = new System.Drawing.Size(106, 32);
            BSEGrossValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BSEGrossValueMain.SuffixText = "L";
            BSEGrossValueMain.TabIndex = 11;
            BSEGrossValueMain.WidthPoint = 9;
            // 
            // BSETradedValueMain
            // 
            BSETradedValueMain.AutoSize = true;
            BSETradedValueMain.Location = new System.Drawing.Point(6, 110);
            BSETradedValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BSETradedValueMain.MainText = "0.0000";
            BSETradedValueMain.Name = "BSETradedValueMain";
            BSETradedValueMain.Size = new System.Drawing.Size(99, 32);
            BSETradedValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BSETradedValueMain.SuffixText = "L";
            BSETradedValueMain.TabIndex = 10;
            BSETradedValueMain.WidthPoint = 9;
            // 
            // BSEDelivValueMain
            // 
            BSEDelivValueMain.AutoSize = true;
            BSEDelivValueMain.Location = new System.Drawing.Point(2, 39);
            BSEDelivValueMain.MainFont = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BSEDelivValueMain.MainText = "0.00";
            BSEDelivValueMain.Name = "BSEDelivValueMain";
            BSEDelivValueMain.Size = new System.Drawing.Size(105, 45);
            BSEDelivValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BSEDelivValueMain.SuffixText = "%";
            BSEDelivValueMain.TabIndex = 9;
            // 
            // lblBSETradedTitle
            // 
            lblBSETradedTitle.AutoSize = true;
            lblBSETradedTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblBSETradedTitle.ForeColor = System.Drawing.Color.Black;
            lblBSETradedTitle.Location = new System.Drawing.Point(9, 96);
            lblBSETradedTitle.Name = "lblBSETradedTitle";
            lblBSETradedTitle.Size = new System.Drawing.Size(116, 13);
            lblBSETradedTitle.TabIndex = 3;
            lblBSETradedTitle.Text = "Total Traded Quantity";
            // 
            // lblBSEGrossTitle
            // 
            lblBSEGrossTitle.AutoSize = true;
            lblBSEGrossTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblBSEGrossTitle.ForeColor = System.Drawing.Color.Black;
            lblBSEGrossTitle.Location = new System.Drawing.Point(8, 156);
            lblBSEGrossTitle.Name = "lblBSEGrossTitle";
            lblBSEGrossTitle.Size = new System.Drawing.Size(127, 13);
            lblBSEGrossTitle.TabIndex = 5;
            lblBSEGrossTitle.Text = "Gross Delivery Quantity";
            // 
            // BSEDate
            // 
            BSEDate.AutoSize = true;
            BSEDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BSEDate.ForeColor = System.Drawing.Color.Black;
            BSEDate.Location = new System.Drawing.Point(11, 228);
            BSEDate.Name = "BSEDate";
            BSEDate.Size = new System.Drawing.Size(79, 13);
            BSEDate.TabIndex = 7;
            BSEDate.Text = "dd/MMM/yyyy";
            // 
            // btnGDD
            // 
            btnGDD.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnGDD.BackColor = System.Drawing.Color.LightGray;
            btnGDD.BorderColor = System.Drawing.Color.White;
            btnGDD.BorderRadius = 6;
            btnGDD.BorderWidth = 0;
            btnGDD.Cursor = System.Windows.Forms.Cursors.Hand;
            btnGDD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnGDD.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            btnGDD.ForeColor = System.Drawing.Color.Black;
            btnGDD.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btnGDD.Location = new System.Drawing.Point(298, 12);
            btnGDD.Margin = new System.Windows.Forms.Padding(0);
            btnGDD.Name = "btnGDD";
            btnGDD.Size = new System.Drawing.Size(34, 20);
            btnGDD.TabIndex = 4;
            btnGDD.Text = "\u2022\u2009\u2022\u2009\u2022";
            btnGDD.UseVisualStyleBackColor = false;
            btnGDD.Click += new System.EventHandler(this.btnGDD_Click);
            // 
            // lblMarketActivityTitle
            // 
            lblMarketActivityTitle.AutoSize = true;
            lblMarketActivityTitle.BackColor = System.Drawing.Color.Transparent;
            lblMarketActivityTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            lblMarketActivityTitle.Location = new System.Drawing.Point(20, 16);
            lblMarketActivityTitle.Name = "lblMarketActivityTitle";
            lblMarketActivityTitle.Size = new System.Drawing.Size(111, 18);
            lblMarketActivityTitle.TabIndex = 0;
            lblMarketActivityTitle.Text = "Market Activity";
            // 
            // tabControl1
            // 
            tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            tabControl1.Controls.Add(tabPageFlash);
            tabControl1.Controls.Add(tabPageBM);
            tabControl1.Controls.Add(tabPageBBDeals);
            tabControl1.Controls.Add(tabPageIPO);
            tabControl1.Controls.Add(tabPageEODRep);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            tabControl1.Location = new System.Drawing.Point(0, 24);
            tabControl1.Margin = new System.Windows.Forms.Padding(0);
            tabControl1.Name = "tabControl1";
            tabControl1.Padding = new System.Drawing.Point(0, 0);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(900, 501);
            tabControl1.TabIndex = 1;
            tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageFlash
            // 
            tabPageFlash.Controls.Add(mainLayoutPanel);
            tabPageFlash.Location = new System.Drawing.Point(4, 4);
            tabPageFlash.Margin = new System.Windows.Forms.Padding(0);
            tabPageFlash.Name = "tabPageFlash";
            tabPageFlash.Size = new System.Drawing.Size(892, 475);
            tabPageFlash.TabIndex = 0;
            tabPageFlash.Text = "Flash Data";
            // 
            // tabPageBM
            // 
            tabPageBM.Location = new System.Drawing.Point(4, 4);
            tabPageBM.Margin = new System.Windows.Forms.Padding(0);
            tabPageBM.Name = "tabPageBM";
            tabPageBM.Size = new System.Drawing.Size(892, 475);
            tabPageBM.TabIndex = 1;
            tabPageBM.Text = "Board Meetings";
            tabPageBM.UseVisualStyleBackColor = true;
            // 
            // tabPageBBDeals
            // 
            tabPageBBDeals.Location = new System.Drawing.Point(4, 4);
            tabPageBBDeals.Margin = new System.Windows.Forms.Padding(0);
            tabPageBBDeals.Name = "tabPageBBDeals";
            tabPageBBDeals.Size = new System.Drawing.Size(892, 475);
            tabPageBBDeals.TabIndex = 2;
            tabPageBBDeals.Text = "Bulk/Block Deals";
            tabPageBBDeals.UseVisualStyleBackColor = true;
            // 
            // tabPageIPO
            // 
            tabPageIPO.Location = new System.Drawing.Point(4, 4);
            tabPageIPO.Margin = new System.Windows.Forms.Padding(0);
            tabPageIPO.Name = "tabPageIPO";
            tabPageIPO.Size = new System.Drawing.Size(892, 475);
            tabPageIPO.TabIndex = 3;
            tabPageIPO.Text = "Recent IPO's";
            tabPageIPO.UseVisualStyleBackColor = true;
            // 
            // tabPageEODRep
            // 
            tabPageEODRep.Controls.Add(pnlEOD);
            tabPageEODRep.Location = new System.Drawing.Point(4, 4);
            tabPageEODRep.Margin = new System.Windows.Forms.Padding(0);
            tabPageEODRep.Name = "tabPageEODRep";
            tabPageEODRep.Size = new System.Drawing.Size(892, 475);
            tabPageEODRep.TabIndex = 4;
            tabPageEODRep.Text = "EOD Reports";
            tabPageEODRep.UseVisualStyleBackColor = true;
            // 
            // pnlEOD
            // 
            pnlEOD.BackColor = System.Drawing.Color.FromArgb(((int)((byte)250)), ((int)((byte)250)), ((int)((byte)250)));
            pnlEOD.BorderColor = System.Drawing.Color.Transparent;
            pnlEOD.BorderRadius = 0;
            pnlEOD.BorderWidth = 1;
            pnlEOD.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlEOD.Location = new System.Drawing.Point(0, 0);
            pnlEOD.Margin = new System.Windows.Forms.Padding(0);
            pnlEOD.Name = "pnlEOD";
            pnlEOD.Size = new System.Drawing.Size(892, 475);
            pnlEOD.TabIndex = 0;
            // 
            // NewFlashData
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Font = new System.Drawing.Font("Arial", 8.25F);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "NewFlashData";
            Size = new System.Drawing.Size(900, 525);
            Controls.SetChildIndex(ToolBarContainer, 0);
            Controls.SetChildIndex(TableContainer, 0);
            Controls.SetChildIndex(tabControl1, 0);
            mainLayoutPanel.ResumeLayout(false);
            topSummaryPanel.ResumeLayout(false);
            topSummaryPanel.PerformLayout();
            pnlDIIEquity.ResumeLayout(false);
            pnlDIIEquity.PerformLayout();
            pnlFIIDebt.ResumeLayout(false);
            pnlFIIDebt.PerformLayout();
            pnlFIIEquity.ResumeLayout(false);
            pnlFIIEquity.PerformLayout();
            middleCardsPanel.ResumeLayout(false);
            pnlRBIRates.ResumeLayout(false);
            pnlRBIRates.PerformLayout();
            tlpRBIRates.ResumeLayout(false);
            pnlBankRate.ResumeLayout(false);
            pnlBankRate.PerformLayout();
            pnlRepoRate.ResumeLayout(false);
            pnlRepoRate.PerformLayout();
            pnlReverseRepo.ResumeLayout(false);
            pnlReverseRepo.PerformLayout();
            pnlMSF.ResumeLayout(false);
            pnlMSF.PerformLayout();
            pnlGlobalIndices.ResumeLayout(false);
            pnlGlobalIndices.PerformLayout();
            tlpGlobalIndices.ResumeLayout(false);
            cPanel2.ResumeLayout(false);
            cPanel2.PerformLayout();
            cPanel1.ResumeLayout(false);
            cPanel1.PerformLayout();
            pnlIndex1.ResumeLayout(false);
            pnlIndex1.PerformLayout();
            pnlIndex2.ResumeLayout(false);
            pnlIndex2.PerformLayout();
            pnlIndex3.ResumeLayout(false);
            pnlIndex3.PerformLayout();
            pnlIndex4.ResumeLayout(false);
            pnlIndex4.PerformLayout();
            pnlMarketActivity.ResumeLayout(false);
            pnlMarketActivity.PerformLayout();
            tlpMarketActivity.ResumeLayout(false);
            pnlNSE.ResumeLayout(false);
            pnlNSE.PerformLayout();
            pnlBSE.ResumeLayout(false);
            pnlBSE.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPageFlash.ResumeLayout(false);
            tabPageEODRep.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
