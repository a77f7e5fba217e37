/*
 * Builds the card's fixed layout: header, price block, day range bar, open/close/turnover row,
 * bid-ask snapshot, tab strip and the six highlight rows. The light-style defaults set here are
 * later overridden by ThemeChanged and SetAlternatingRowColors.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Prog
{
    partial class CTXDetailedQuoteFuture : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static, so it is built once when the type is first used; a later change to DataServerIP
        /// is not picked up.
        /// </summary>
        private static String _curl = "https://" + Core.LoginManager.DataServerIP;

        #region Fields

        private string _activeTab = "Performance";
        private System.ComponentModel.IContainer components;
        private Core.CPanel pnlMain;
        private Core.CPanel pnlHeader, pnlPrice, pnlOHLC, pnlBidAsk, pnlTabs, pnlHighlights;
        private Core.CPanel pnlPerformanceIndicator;
        private Core.CLabel lblperf, lblSymbol, lblCompanyName, lblCurrentPrice, lblLastTradeTime, lblChangeAmount, lblChangePercent, lblDayRange;
        /// <summary>
        /// Used only for the unusual-volume check in UpdateDisplay.
        /// </summary>
        private readonly Controls.SecCmenu _cMenuInd = new Controls.SecCmenu();

        #endregion
        #region Initialization
        /// <summary>
        /// Layout is suspended on every container while children are added and resumed at the end,
        /// so layout runs once. The parent containers are added before their children's properties
        /// are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Core.CPanel();
            this.pnlHeader = new Core.CPanel();
            this.lblSymbol = new Core.CLabel();
            this.btnBse = new System.Windows.Forms.Button();
            this.btnpeergroupworkspace = new System.Windows.Forms.Button();
            this.lblCompanyName = new Core.CLabel();
            this.pnlPrice = new Core.CPanel();
            this.lblqty = new Core.CLabel();
            this.cLabel4 = new Core.CLabel();
            this.lblAvgPriceValue = new Core.CLabel();
            this.lblAvgPrice = new Core.CLabel();
            this.lblVolumeValue = new Core.CLabel();
            this.lblVolume = new Core.CLabel();
            this.pnlChange = new Core.CPanel();
            this.lblChangeTitle = new Core.CLabel();
            this.lblChangePercent = new Core.CLabel();
            this.lblChangeAmount = new Core.CLabel();
            this.lblLastTradeTime = new Core.CLabel();
            this.lblCurrentPrice = new Core.CLabel();
            this.pnlDayRange = new Core.CPanel();
            this.dayRangeBar1 = new Prog.DayRangeBar();
            this.tablelayoutpaneldayrange = new Core.CTableLayoutPanel(this.components);
            this.lblDayRangeLow = new Core.CLabel();
            this.lblDayRangeValue = new Core.CLabel();
            this.lblDayRangeHigh = new Core.CLabel();
            this.lblCurrentPriceMarker = new Core.CLabel();
            this.lblDayRange = new Core.CLabel();
            this.pnlOHLC = new Core.CPanel();
            this.lblTurnover = new Core.CLabel();
            this.lblTurnoverLabel = new Core.CLabel();
            this.lblPclose = new Core.CLabel();
            this.lblOpenValue = new Core.CLabel();
            this.lblPrevCloseLabel = new Core.CLabel();
            this.lblOpen = new Core.CLabel();
            this.pnlBidAsk = new Core.CPanel();
            this.panel1 = new Core.CPanel();
            this.cPanel6 = new Core.CPanel();
            this.lblTotalAskLabel = new Core.CLabel();
            this.lblTotalAskValue = new Core.CLabel();
            this.cPanel5 = new Core.CPanel();
            this.lblRatioLabel = new Core.CLabel();
            this.lblRatioValue = new Core.CLabel();
            this.cPanel4 = new Core.CPanel();
            this.lblTotalBidLabel = new Core.CLabel();
            this.lblTotalBidValue = new Core.CLabel();
            this.cPanel2 = new Core.CPanel();
            this.cLabel1 = new Core.CLabel();
            this.lblSpreadLabel = new Core.CLabel();
            this.lblSpreadPercentValue = new Core.CLabel();
            this.pnlBidAskData = new Core.CPanel();
            this.cPanel3 = new Core.CPanel();
            this.lblBestAskLabel = new Core.CLabel();
            this.lblBestAskValue = new Core.CLabel();
            this.cPanel1 = new Core.CPanel();
            this.lblBaseBidLabel = new Core.CLabel();
            this.lblBaseBidValue = new Core.CLabel();
            this.lblBidAskSnapshot = new Core.CLabel();
            this.pnlTabs = new Core.CPanel();
            this.lblperf = new Core.CLabel();
            this.pnlPerformanceIndicator = new Core.CPanel();
            this.pnlHighlights = new Core.CPanel();
            this.panel3 = new Core.CPanel();
            this.lblOIValue = new Core.CLabel();
            this.lblopenintrest = new Core.CLabel();
            this.panel4 = new Core.CPanel();
            this.lblticksizevalue = new Core.CLabel();
            this.lblticksize = new Core.CLabel();
            this.panel2 = new Core.CPanel();
            this.lbloichgvalue = new Core.CLabel();
            this.lblchangeinoi = new Core.CLabel();
            this.pnlMarketLot = new Core.CPanel();
            this.lblMktLotValue = new Core.CLabel();
            this.lblmktlot = new Core.CLabel();
            this.pnlLastTradingDate = new Core.CPanel();
            this.lbllasttradingdatevalue = new Core.CLabel();
            this.lblltd = new Core.CLabel();
            this.pnlHighlightsHeader = new Core.CPanel();
            this.lblexpdate = new Core.CLabel();
            this.lblexpdatevalue = new Core.CLabel();
            this.pnlTechnicalsIndicator = new Core.CPanel();
            this.pnlOverviewIndicator = new Core.CPanel();
            this.lblPerformance = new Core.CLabel();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlPrice.SuspendLayout();
            this.pnlChange.SuspendLayout();
            this.pnlDayRange.SuspendLayout();
            this.tablelayoutpaneldayrange.SuspendLayout();
            this.pnlOHLC.SuspendLayout();
            this.pnlBidAsk.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.pnlBidAskData.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.pnlHighlights.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlMarketLot.SuspendLayout();
            this.pnlLastTradingDate.SuspendLayout();
            this.pnlHighlightsHeader.SuspendLayout();

            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BorderColor = System.Drawing.Color.Transparent;
            this.pnlMain.BorderWidth = 1;
            this.pnlMain.Controls.Add(this.pnlHeader);
            this.pnlMain.Controls.Add(this.pnlPrice);
            this.pnlMain.Controls.Add(this.pnlDayRange);
            this.pnlMain.Controls.Add(this.pnlOHLC);
            this.pnlMain.Controls.Add(this.pnlBidAsk);

            this.pnlMain.Controls.Add(this.pnlTabs);
            this.pnlMain.Controls.Add(this.pnlHighlights);
             
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(481, 555);
            this.pnlMain.TabIndex = 0;



            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.BorderColor = System.Drawing.Color.Transparent;
            this.pnlHeader.BorderWidth = 1;
            this.pnlHeader.Controls.Add(this.lblSymbol);
            this.pnlHeader.Controls.Add(this.btnBse);
            this.pnlHeader.Controls.Add(this.btnpeergroupworkspace);
            this.pnlHeader.Controls.Add(this.lblCompanyName);
            this.pnlHeader.Location = new System.Drawing.Point(12, 4);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(457, 44);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.Location = new System.Drawing.Point(2, 4);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(0, 15);
            this.lblSymbol.TabIndex = 4;
            this.lblSymbol.Click += new System.EventHandler(this.lblSymbol_Click);
            // 
            // btnBse
            // 
            this.btnBse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnBse.Location = new System.Drawing.Point(400, 4);
            this.btnBse.Name = "btnBse";
            this.btnBse.Size = new System.Drawing.Size(38, 23);
            this.btnBse.TabIndex = 3;
            this.btnBse.Text = "BSE";
            this.btnBse.UseVisualStyleBackColor = false;
            this.btnBse.Visible = false;
            // 
            // btnpeergroupworkspace
            // 
            this.btnpeergroupworkspace.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnpeergroupworkspace.Location = new System.Drawing.Point(349, 4);
            this.btnpeergroupworkspace.Name = "btnpeergroupworkspace";
            this.btnpeergroupworkspace.Size = new System.Drawing.Size(46, 23);
            this.btnpeergroupworkspace.TabIndex = 2;
            this.btnpeergroupworkspace.Text = "PEERS";
            this.btnpeergroupworkspace.UseVisualStyleBackColor = false;
            this.btnpeergroupworkspace.Visible = false;
            this.btnpeergroupworkspace.Click += new System.EventHandler(this.btnpeergroupworkspace_Click);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCompanyName.Location = new System.Drawing.Point(2, 23);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(0, 15);
            this.lblCompanyName.TabIndex = 1;
            // 
            // pnlPrice
            // 
            this.pnlPrice.BorderColor = System.Drawing.Color.Transparent;
            this.pnlPrice.BorderWidth = 1;
            this.pnlPrice.Controls.Add(this.lblqty);
            this.pnlPrice.Controls.Add(this.cLabel4);
            this.pnlPrice.Controls.Add(this.lblAvgPriceValue);
            this.pnlPrice.Controls.Add(this.lblAvgPrice);
            this.pnlPrice.Controls.Add(this.lblVolumeValue);
            this.pnlPrice.Controls.Add(this.lblVolume);
            this.pnlPrice.Controls.Add(this.pnlChange);
            this.pnlPrice.Controls.Add(this.lblLastTradeTime);
            this.pnlPrice.Controls.Add(this.lblCurrentPrice);
            this.pnlPrice.Location = new System.Drawing.Point(12, 45);
            this.pnlPrice.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlPrice.Name = "pnlPrice";
            this.pnlPrice.Size = new System.Drawing.Size(454, 89);
            this.pnlPrice.TabIndex = 1;
            // 
            // lblqty
            //  
            this.lblqty.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblqty.Location = new System.Drawing.Point(390, 61);
            this.lblqty.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblqty.Name = "lblqty";
            this.lblqty.Size = new System.Drawing.Size(66, 17);
            this.lblqty.TabIndex = 8;
            this.lblqty.Text = "0";
            this.lblqty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cLabel4
            // 
            this.cLabel4.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cLabel4.ForeColor = System.Drawing.Color.DimGray;
            this.cLabel4.Location = new System.Drawing.Point(390, 46);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(55, 12);
            this.cLabel4.TabIndex = 7;
            this.cLabel4.Text = "Qty";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAvgPriceValue
            // 
            this.lblAvgPriceValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgPriceValue.Location = new System.Drawing.Point(249, 61);
            this.lblAvgPriceValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAvgPriceValue.Name = "lblAvgPriceValue";
            this.lblAvgPriceValue.Size = new System.Drawing.Size(83, 16);
            this.lblAvgPriceValue.TabIndex = 6;
            this.lblAvgPriceValue.Text = "0";
            this.lblAvgPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAvgPrice
            // 
            this.lblAvgPrice.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblAvgPrice.ForeColor = System.Drawing.Color.DimGray;
            this.lblAvgPrice.Location = new System.Drawing.Point(249, 46);
            this.lblAvgPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAvgPrice.Name = "lblAvgPrice";
            this.lblAvgPrice.Size = new System.Drawing.Size(60, 14);
            this.lblAvgPrice.TabIndex = 5;
            this.lblAvgPrice.Text = "Avg Price";
            this.lblAvgPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolumeValue
            // 
            this.lblVolumeValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolumeValue.Location = new System.Drawing.Point(134, 61);
            this.lblVolumeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVolumeValue.Name = "lblVolumeValue";
            this.lblVolumeValue.Size = new System.Drawing.Size(84, 16);
            this.lblVolumeValue.TabIndex = 4;
            this.lblVolumeValue.Text = "0";
            this.lblVolumeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolume
            // 
            this.lblVolume.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblVolume.ForeColor = System.Drawing.Color.DimGray;
            this.lblVolume.Location = new System.Drawing.Point(135, 46);
            this.lblVolume.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(69, 13);
            this.lblVolume.TabIndex = 3;
            this.lblVolume.Text = "Volume";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlChange
            // 
            this.pnlChange.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
            this.pnlChange.BorderColor = System.Drawing.Color.Transparent;
            this.pnlChange.BorderWidth = 1;
            this.pnlChange.Controls.Add(this.lblChangeTitle);
            this.pnlChange.Controls.Add(this.lblChangePercent);
            this.pnlChange.Controls.Add(this.lblChangeAmount);
            this.pnlChange.Location = new System.Drawing.Point(5, 46);
            this.pnlChange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlChange.Name = "pnlChange";
            this.pnlChange.Size = new System.Drawing.Size(113, 36);
            this.pnlChange.TabIndex = 2;
            // 
            // lblChangeTitle
            // 
            this.lblChangeTitle.AutoSize = true;
            this.lblChangeTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeTitle.ForeColor = System.Drawing.Color.White;
            this.lblChangeTitle.Location = new System.Drawing.Point(5, 1);
            this.lblChangeTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangeTitle.Name = "lblChangeTitle";
            this.lblChangeTitle.Size = new System.Drawing.Size(47, 13);
            this.lblChangeTitle.TabIndex = 2;
            this.lblChangeTitle.Text = "Change";
            // 
            // lblChangePercent
            // 
            this.lblChangePercent.AutoSize = true;
            this.lblChangePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangePercent.ForeColor = System.Drawing.Color.White;
            this.lblChangePercent.Location = new System.Drawing.Point(44, 18);
            this.lblChangePercent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangePercent.Name = "lblChangePercent";
            this.lblChangePercent.Size = new System.Drawing.Size(42, 15);
            this.lblChangePercent.TabIndex = 1;
            this.lblChangePercent.Text = "(-3.31)";
            // 
            // lblChangeAmount
            // 
            this.lblChangeAmount.AutoSize = true;
            this.lblChangeAmount.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeAmount.ForeColor = System.Drawing.Color.White;
            this.lblChangeAmount.Location = new System.Drawing.Point(2, 18);
            this.lblChangeAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangeAmount.Name = "lblChangeAmount";
            this.lblChangeAmount.Size = new System.Drawing.Size(39, 15);
            this.lblChangeAmount.TabIndex = 0;
            this.lblChangeAmount.Text = "0.21%";
            // 
            // lblLastTradeTime
            // 
            this.lblLastTradeTime.AutoSize = true;
            this.lblLastTradeTime.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastTradeTime.ForeColor = System.Drawing.Color.DimGray;
            this.lblLastTradeTime.Location = new System.Drawing.Point(2, 5);
            this.lblLastTradeTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLastTradeTime.Name = "lblLastTradeTime";
            this.lblLastTradeTime.Size = new System.Drawing.Size(116, 13);
            this.lblLastTradeTime.TabIndex = 1;
            this.lblLastTradeTime.Text = "LTT: 14-10-25 15:25:55";
            // 
            // lblCurrentPrice
            // 
            this.lblCurrentPrice.AutoSize = true;
            this.lblCurrentPrice.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPrice.ForeColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.lblCurrentPrice.Location = new System.Drawing.Point(-1, 14);
            this.lblCurrentPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentPrice.Name = "lblCurrentPrice";
            this.lblCurrentPrice.Size = new System.Drawing.Size(92, 32);
            this.lblCurrentPrice.TabIndex = 0;
            this.lblCurrentPrice.Text = "741.50";
            // 
            // pnlDayRange
            // 
            this.pnlDayRange.BackColor = System.Drawing.Color.White;
            this.pnlDayRange.BorderColor = System.Drawing.Color.Transparent;
            this.pnlDayRange.BorderWidth = 1;
            this.pnlDayRange.Controls.Add(this.dayRangeBar1);
            this.pnlDayRange.Controls.Add(this.tablelayoutpaneldayrange);
            this.pnlDayRange.Controls.Add(this.lblCurrentPriceMarker);
            this.pnlDayRange.Controls.Add(this.lblDayRange);
            this.pnlDayRange.Location = new System.Drawing.Point(12, 139);
            this.pnlDayRange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlDayRange.Name = "pnlDayRange";
            this.pnlDayRange.Size = new System.Drawing.Size(456, 70);
            this.pnlDayRange.TabIndex = 2;
            //
            // dayRangeBar1
            // 
            this.dayRangeBar1.BackColor = System.Drawing.Color.White;
            this.dayRangeBar1.Location = new System.Drawing.Point(0, 9);
            this.dayRangeBar1.LTP = 741.5F;
            this.dayRangeBar1.Margin = new System.Windows.Forms.Padding(0);
            this.dayRangeBar1.MaxValue = 748.15F;
            this.dayRangeBar1.MidValue = "18.70 (1.02%)";
            this.dayRangeBar1.MinimumSize = new System.Drawing.Size(150, 80);
            this.dayRangeBar1.MinValue = 739.65F;
            this.dayRangeBar1.Name = "dayRangeBar1";
            this.dayRangeBar1.Size = new System.Drawing.Size(456, 80);
            this.dayRangeBar1.TabIndex = 7;
            this.dayRangeBar1.Text = "dayRangeBar1";
            this.dayRangeBar1.Tick = "";
            this.dayRangeBar1.Token = 0;
            // 
            // tablelayoutpaneldayrange 
            // 
            this.tablelayoutpaneldayrange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tablelayoutpaneldayrange.ColumnCount = 5;
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
         
            this.tablelayoutpaneldayrange.Controls.Add(this.lblDayRangeLow, 0, 0);
            this.tablelayoutpaneldayrange.Controls.Add(this.lblDayRangeValue, 2, 0);
            this.tablelayoutpaneldayrange.Controls.Add(this.lblDayRangeHigh, 4, 0);
            this.tablelayoutpaneldayrange.Location = new System.Drawing.Point(72, 5);
            this.tablelayoutpaneldayrange.Name = "tablelayoutpaneldayrange";
            this.tablelayoutpaneldayrange.RowCount = 1;
            this.tablelayoutpaneldayrange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,100F));
            this.tablelayoutpaneldayrange.Size = new System.Drawing.Size(36, 10);
            this.tablelayoutpaneldayrange.TabIndex = 6;
            this.tablelayoutpaneldayrange.Visible = false;
            

            // 
            // lblDayRangeLow
            // 
            this.lblDayRangeLow.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblDayRangeLow.AutoSize = true;
            this.lblDayRangeLow.Font = new System.Drawing.Font("Segoe UI", 6.5F);
            this.lblDayRangeLow.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRangeLow.Location = new System.Drawing.Point(2, 0);
            this.lblDayRangeLow.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRangeLow.Name = "lblDayRangeLow";
            this.lblDayRangeLow.Size = new System.Drawing.Size(3, 10);
            this.lblDayRangeLow.TabIndex = 3;
            this.lblDayRangeLow.Text = "₹739.05";
            this.lblDayRangeLow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDayRangeValue
            // 
            this.lblDayRangeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblDayRangeValue.AutoSize = true;
            this.lblDayRangeValue.BackColor = System.Drawing.Color.Transparent; 
            this.lblDayRangeValue.Font = new System.Drawing.Font("Segoe UI", 6.5F, System.Drawing.FontStyle.Bold);
            this.lblDayRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(136)))));
            this.lblDayRangeValue.Location = new System.Drawing.Point(16, 0);
            this.lblDayRangeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRangeValue.Name = "lblDayRangeValue";
            this.lblDayRangeValue.Size = new System.Drawing.Size(3, 10);
            this.lblDayRangeValue.TabIndex = 2;
            this.lblDayRangeValue.Text = "8.5 (1.15%)";
            this.lblDayRangeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDayRangeHigh
            // 
            this.lblDayRangeHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Right)));
            this.lblDayRangeHigh.Font = new System.Drawing.Font("Segoe UI", 6.5F);
            this.lblDayRangeHigh.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRangeHigh.Location = new System.Drawing.Point(30, 0);
            this.lblDayRangeHigh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRangeHigh.Name = "lblDayRangeHigh";
            this.lblDayRangeHigh.Size = new System.Drawing.Size(4, 10);
            this.lblDayRangeHigh.TabIndex = 4;
            this.lblDayRangeHigh.Text = "₹748.15";
            this.lblDayRangeHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCurrentPriceMarker
            // 
            this.lblCurrentPriceMarker.AutoSize = true;
            this.lblCurrentPriceMarker.Font = new System.Drawing.Font("Segoe UI", 6.5F);
            this.lblCurrentPriceMarker.ForeColor = System.Drawing.Color.DimGray;
            this.lblCurrentPriceMarker.Location = new System.Drawing.Point(114, 3);
            this.lblCurrentPriceMarker.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentPriceMarker.Name = "lblCurrentPriceMarker";
            this.lblCurrentPriceMarker.Size = new System.Drawing.Size(47, 12);
            this.lblCurrentPriceMarker.TabIndex = 5;
            this.lblCurrentPriceMarker.Text = "₹741.50 ▲";
            this.lblCurrentPriceMarker.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblCurrentPriceMarker.Visible = false;
            // 
            // lblDayRange
            // 
            this.lblDayRange.AutoSize = true;
            this.lblDayRange.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.lblDayRange.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRange.Location = new System.Drawing.Point(7, -1);
            this.lblDayRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRange.Name = "lblDayRange";
            this.lblDayRange.Size = new System.Drawing.Size(61, 12);
            this.lblDayRange.TabIndex = 0;
            this.lblDayRange.Text = "DAY RANGE";
            // 
            // pnlOHLC
            // 
            this.pnlOHLC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlOHLC.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOHLC.BorderWidth = 1;
            this.pnlOHLC.Controls.Add(this.lblTurnover);
            this.pnlOHLC.Controls.Add(this.lblTurnoverLabel);
            this.pnlOHLC.Controls.Add(this.lblPclose);
            this.pnlOHLC.Controls.Add(this.lblOpenValue);
            this.pnlOHLC.Controls.Add(this.lblPrevCloseLabel);
            this.pnlOHLC.Controls.Add(this.lblOpen);
            this.pnlOHLC.Location = new System.Drawing.Point(17, 214);
            this.pnlOHLC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlOHLC.Name = "pnlOHLC";
            this.pnlOHLC.Size = new System.Drawing.Size(451, 34);
            this.pnlOHLC.TabIndex = 3;
            // 
            // lblTurnover
            // 
            this.lblTurnover.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTurnover.Location = new System.Drawing.Point(359, 16);
            this.lblTurnover.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTurnover.Name = "lblTurnover";
            this.lblTurnover.Size = new System.Drawing.Size(90, 14);
            this.lblTurnover.TabIndex = 7;
            this.lblTurnover.Text = "0.00";
            this.lblTurnover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTurnoverLabel
            // 
            this.lblTurnoverLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTurnoverLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblTurnoverLabel.Location = new System.Drawing.Point(359, 1);
            this.lblTurnoverLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTurnoverLabel.Name = "lblTurnoverLabel";
            this.lblTurnoverLabel.Size = new System.Drawing.Size(72, 13);
            this.lblTurnoverLabel.TabIndex = 3;
            this.lblTurnoverLabel.Text = "Turnover (Cr)";
            this.lblTurnoverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPclose
            // 
            this.lblPclose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPclose.Location = new System.Drawing.Point(188, 17);
            this.lblPclose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPclose.Name = "lblPclose";
            this.lblPclose.Size = new System.Drawing.Size(81, 14);
            this.lblPclose.TabIndex = 5;
            this.lblPclose.Text = "0.00";
            this.lblPclose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenValue.Location = new System.Drawing.Point(16, 16);
            this.lblOpenValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(86, 15);
            this.lblOpenValue.TabIndex = 4;
            this.lblOpenValue.Text = "0.00";
            this.lblOpenValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrevCloseLabel
            // 
            this.lblPrevCloseLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevCloseLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblPrevCloseLabel.Location = new System.Drawing.Point(188, 1);
            this.lblPrevCloseLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrevCloseLabel.Name = "lblPrevCloseLabel";
            this.lblPrevCloseLabel.Size = new System.Drawing.Size(71, 13);
            this.lblPrevCloseLabel.TabIndex = 1;
            this.lblPrevCloseLabel.Text = "P . Close";
            this.lblPrevCloseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpen
            // 
            this.lblOpen.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpen.ForeColor = System.Drawing.Color.DimGray;
            this.lblOpen.Location = new System.Drawing.Point(16, 1);
            this.lblOpen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(54, 13);
            this.lblOpen.TabIndex = 0;
            this.lblOpen.Text = "Open";
            this.lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBidAsk
            // 
            this.pnlBidAsk.BackColor = System.Drawing.Color.White;
            this.pnlBidAsk.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBidAsk.BorderWidth = 1;
            this.pnlBidAsk.Controls.Add(this.panel1);
            this.pnlBidAsk.Controls.Add(this.cPanel2);
            this.pnlBidAsk.Controls.Add(this.pnlBidAskData);
            this.pnlBidAsk.Controls.Add(this.lblBidAskSnapshot);
            this.pnlBidAsk.Location = new System.Drawing.Point(2, 252);
            this.pnlBidAsk.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBidAsk.Name = "pnlBidAsk";
            this.pnlBidAsk.Size = new System.Drawing.Size(478, 111);
            this.pnlBidAsk.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderWidth = 1;
            this.panel1.Controls.Add(this.cPanel6);
            this.panel1.Controls.Add(this.cPanel5);
            this.panel1.Controls.Add(this.cPanel4);
            this.panel1.Location = new System.Drawing.Point(12, 66);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(456, 44);
            this.panel1.TabIndex = 2;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel6.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel6.BorderWidth = 1;
            this.cPanel6.Controls.Add(this.lblTotalAskLabel);
            this.cPanel6.Controls.Add(this.lblTotalAskValue);
            this.cPanel6.Location = new System.Drawing.Point(259, 3);
            this.cPanel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel6.Name = "cPanel6";
            this.cPanel6.Size = new System.Drawing.Size(195, 38);
            this.cPanel6.TabIndex = 3;
            // 
            // lblTotalAskLabel
            // 
            this.lblTotalAskLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalAskLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalAskLabel.Location = new System.Drawing.Point(15, 4);
            this.lblTotalAskLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalAskLabel.Name = "lblTotalAskLabel";
            this.lblTotalAskLabel.Size = new System.Drawing.Size(80, 11);
            this.lblTotalAskLabel.TabIndex = 14;
            this.lblTotalAskLabel.Text = "Total Ask";
            this.lblTotalAskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalAskValue
            // 
            this.lblTotalAskValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotalAskValue.Location = new System.Drawing.Point(17, 17);
            this.lblTotalAskValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalAskValue.Name = "lblTotalAskValue";
            this.lblTotalAskValue.Size = new System.Drawing.Size(165, 19);
            this.lblTotalAskValue.TabIndex = 15;
            this.lblTotalAskValue.Text = "0";
            this.lblTotalAskValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.LightGray;
            this.cPanel5.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel5.BorderWidth = 1;
            this.cPanel5.Controls.Add(this.lblRatioLabel);
            this.cPanel5.Controls.Add(this.lblRatioValue);
            this.cPanel5.Location = new System.Drawing.Point(187, 0);
            this.cPanel5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new System.Drawing.Size(70, 47);
            this.cPanel5.TabIndex = 17;
            // 
            // lblRatioLabel
            // 
            this.lblRatioLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblRatioLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblRatioLabel.Location = new System.Drawing.Point(12, 7);
            this.lblRatioLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRatioLabel.Name = "lblRatioLabel";
            this.lblRatioLabel.Size = new System.Drawing.Size(52, 12);
            this.lblRatioLabel.TabIndex = 12;
            this.lblRatioLabel.Text = "Ratio";
            this.lblRatioLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRatioValue
            // 
            this.lblRatioValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblRatioValue.Location = new System.Drawing.Point(21, 22);
            this.lblRatioValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRatioValue.Name = "lblRatioValue";
            this.lblRatioValue.Size = new System.Drawing.Size(31, 13);
            this.lblRatioValue.TabIndex = 19;
            this.lblRatioValue.Text = "0";
            this.lblRatioValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel4.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel4.BorderWidth = 1;
            this.cPanel4.Controls.Add(this.lblTotalBidLabel);
            this.cPanel4.Controls.Add(this.lblTotalBidValue);
            this.cPanel4.Location = new System.Drawing.Point(2, 3);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(183, 38);
            this.cPanel4.TabIndex = 16;
            // 
            // lblTotalBidLabel
            // 
            this.lblTotalBidLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalBidLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalBidLabel.Location = new System.Drawing.Point(71, 4);
            this.lblTotalBidLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalBidLabel.Name = "lblTotalBidLabel";
            this.lblTotalBidLabel.Size = new System.Drawing.Size(94, 11);
            this.lblTotalBidLabel.TabIndex = 10;
            this.lblTotalBidLabel.Text = "Total Bid";
            this.lblTotalBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalBidValue
            // 
            this.lblTotalBidValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotalBidValue.Location = new System.Drawing.Point(0, 17);
            this.lblTotalBidValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalBidValue.Name = "lblTotalBidValue";
            this.lblTotalBidValue.Size = new System.Drawing.Size(165, 19);
            this.lblTotalBidValue.TabIndex = 11;
            this.lblTotalBidValue.Text = "0";
            this.lblTotalBidValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.LightGray;
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderWidth = 1;
            this.cPanel2.Controls.Add(this.cLabel1);
            this.cPanel2.Controls.Add(this.lblSpreadLabel);
            this.cPanel2.Controls.Add(this.lblSpreadPercentValue);
            this.cPanel2.Location = new System.Drawing.Point(200, 15);
            this.cPanel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(70, 47);
            this.cPanel2.TabIndex = 7;
            // 
            // cLabel1
            // 
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cLabel1.Location = new System.Drawing.Point(-1, 14);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(71, 12);
            this.cLabel1.TabIndex = 5;
            this.cLabel1.Text = "0";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSpreadLabel
            // 
            this.lblSpreadLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSpreadLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblSpreadLabel.Location = new System.Drawing.Point(2, -3);
            this.lblSpreadLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpreadLabel.Name = "lblSpreadLabel";
            this.lblSpreadLabel.Size = new System.Drawing.Size(65, 19);
            this.lblSpreadLabel.TabIndex = 1;
            this.lblSpreadLabel.Text = "Spread";
            this.lblSpreadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSpreadPercentValue
            // 
            this.lblSpreadPercentValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSpreadPercentValue.Location = new System.Drawing.Point(2, 26);
            this.lblSpreadPercentValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpreadPercentValue.Name = "lblSpreadPercentValue";
            this.lblSpreadPercentValue.Size = new System.Drawing.Size(67, 20);
            this.lblSpreadPercentValue.TabIndex = 4;
            this.lblSpreadPercentValue.Text = "0";
            this.lblSpreadPercentValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBidAskData
            // 
            this.pnlBidAskData.BackColor = System.Drawing.Color.White;
            this.pnlBidAskData.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBidAskData.BorderWidth = 1;
            this.pnlBidAskData.Controls.Add(this.cPanel3);
            this.pnlBidAskData.Controls.Add(this.cPanel1);
            this.pnlBidAskData.Location = new System.Drawing.Point(12, 17);
            this.pnlBidAskData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlBidAskData.Name = "pnlBidAskData";
            this.pnlBidAskData.Size = new System.Drawing.Size(456, 44);
            this.pnlBidAskData.TabIndex = 1;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel3.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel3.BorderWidth = 1;
            this.cPanel3.Controls.Add(this.lblBestAskLabel);
            this.cPanel3.Controls.Add(this.lblBestAskValue);
            this.cPanel3.Location = new System.Drawing.Point(260, 3);
            this.cPanel3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(195, 38);
            this.cPanel3.TabIndex = 8;
            // 
            // lblBestAskLabel
            // 
            this.lblBestAskLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBestAskLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBestAskLabel.Location = new System.Drawing.Point(15, 3);
            this.lblBestAskLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBestAskLabel.Name = "lblBestAskLabel";
            this.lblBestAskLabel.Size = new System.Drawing.Size(80, 11);
            this.lblBestAskLabel.TabIndex = 2;
            this.lblBestAskLabel.Text = "Best Ask";
            this.lblBestAskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBestAskValue
            // 
            this.lblBestAskValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblBestAskValue.Location = new System.Drawing.Point(15, 16);
            this.lblBestAskValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBestAskValue.Name = "lblBestAskValue";
            this.lblBestAskValue.Size = new System.Drawing.Size(166, 18);
            this.lblBestAskValue.TabIndex = 5;
            this.lblBestAskValue.Text = "0.00 (0 Qty)";
            this.lblBestAskValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cPanel1
            // 
            this.cPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderWidth = 1;
            this.cPanel1.Controls.Add(this.lblBaseBidLabel);
            this.cPanel1.Controls.Add(this.lblBaseBidValue);
            this.cPanel1.Location = new System.Drawing.Point(3, 3);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(183, 38);
            this.cPanel1.TabIndex = 6;
            // 
            // lblBaseBidLabel
            // 
            this.lblBaseBidLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblBaseBidLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaseBidLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBaseBidLabel.Location = new System.Drawing.Point(71, 2);
            this.lblBaseBidLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBaseBidLabel.Name = "lblBaseBidLabel";
            this.lblBaseBidLabel.Size = new System.Drawing.Size(94, 11);
            this.lblBaseBidLabel.TabIndex = 0;
            this.lblBaseBidLabel.Text = "Best Bid";
            this.lblBaseBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBaseBidValue
            // 
            this.lblBaseBidValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblBaseBidValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblBaseBidValue.Location = new System.Drawing.Point(64, 16);
            this.lblBaseBidValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblBaseBidValue.Name = "lblBaseBidValue";
            this.lblBaseBidValue.Size = new System.Drawing.Size(103, 18);
            this.lblBaseBidValue.TabIndex = 3;
            this.lblBaseBidValue.Text = "(0 Qty) 0.00";
            this.lblBaseBidValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBidAskSnapshot
            // 
            this.lblBidAskSnapshot.AutoSize = true;
            this.lblBidAskSnapshot.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBidAskSnapshot.ForeColor = System.Drawing.Color.DimGray;
            this.lblBidAskSnapshot.Location = new System.Drawing.Point(7, 3);
            this.lblBidAskSnapshot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBidAskSnapshot.Name = "lblBidAskSnapshot";
            this.lblBidAskSnapshot.Size = new System.Drawing.Size(111, 13);
            this.lblBidAskSnapshot.TabIndex = 0;
            this.lblBidAskSnapshot.Text = "BID-ASK SNAPSHOT";
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.pnlTabs.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTabs.BorderWidth = 1;
            this.pnlTabs.Controls.Add(this.lblperf);
            this.pnlTabs.Controls.Add(this.pnlPerformanceIndicator);
            this.pnlTabs.Location = new System.Drawing.Point(2, 365);
            this.pnlTabs.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(477, 26);
            this.pnlTabs.TabIndex = 6;
            // 
            // lblperf
            // 
            this.lblperf.AutoSize = true;
            this.lblperf.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblperf.ForeColor = System.Drawing.Color.DimGray;
            this.lblperf.Location = new System.Drawing.Point(11, 2);
            this.lblperf.Name = "lblperf";
            this.lblperf.Size = new System.Drawing.Size(82, 17);
            this.lblperf.TabIndex = 2;
            this.lblperf.Text = "Performance";
            // 
            // pnlPerformanceIndicator 
            // 
            this.pnlPerformanceIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pnlPerformanceIndicator.BorderColor = System.Drawing.Color.Transparent;
            this.pnlPerformanceIndicator.BorderWidth = 1;
            this.pnlPerformanceIndicator.ForeColor = System.Drawing.Color.FromArgb(0, 175, 240);
            this.pnlPerformanceIndicator.Location = new System.Drawing.Point(13, 21);
            this.pnlPerformanceIndicator.Name = "pnlPerformanceIndicator";
            this.pnlPerformanceIndicator.Size = new System.Drawing.Size(80, 3);
            this.pnlPerformanceIndicator.TabIndex = 1;
            // 
            // pnlHighlights
            // 
            this.pnlHighlights.BackColor = System.Drawing.Color.White;
            this.pnlHighlights.BorderColor = System.Drawing.Color.Transparent;
            this.pnlHighlights.BorderWidth = 1;
            this.pnlHighlights.Controls.Add(this.panel3);
            this.pnlHighlights.Controls.Add(this.panel4);
            this.pnlHighlights.Controls.Add(this.panel2);
            this.pnlHighlights.Controls.Add(this.pnlMarketLot);
            this.pnlHighlights.Controls.Add(this.pnlLastTradingDate);
            this.pnlHighlights.Controls.Add(this.pnlHighlightsHeader);

            this.pnlHighlights.Location = new System.Drawing.Point(12, 397);
            this.pnlHighlights.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlHighlights.Name = "pnlHighlights";
            this.pnlHighlights.Size = new System.Drawing.Size(467, 141);
            this.pnlHighlights.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderColor = System.Drawing.Color.Transparent;
            this.panel3.BorderWidth = 1;
            this.panel3.Controls.Add(this.lblOIValue);
            this.panel3.Controls.Add(this.lblopenintrest);
            this.panel3.Location = new System.Drawing.Point(5, 92);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(453, 22);
            this.panel3.TabIndex = 3;
            // 
            // lblOIValue
            // 
            this.lblOIValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblOIValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblOIValue.Location = new System.Drawing.Point(319, 3);
            this.lblOIValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOIValue.Name = "lblOIValue";
            this.lblOIValue.Size = new System.Drawing.Size(105, 16);
            this.lblOIValue.TabIndex = 2;
            this.lblOIValue.Text = "0";
            this.lblOIValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblopenintrest
            // 
            this.lblopenintrest.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblopenintrest.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblopenintrest.ForeColor = System.Drawing.Color.DimGray;
            this.lblopenintrest.Location = new System.Drawing.Point(1, 1);
            this.lblopenintrest.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblopenintrest.Name = "lblopenintrest";
            this.lblopenintrest.Size = new System.Drawing.Size(115, 16);
            this.lblopenintrest.TabIndex = 0;
            this.lblopenintrest.Text = "Open Intrest";
            this.lblopenintrest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel4.BorderColor = System.Drawing.Color.Transparent;
            this.panel4.BorderWidth = 1;
            this.panel4.Controls.Add(this.lblticksizevalue);
            this.panel4.Controls.Add(this.lblticksize);
            this.panel4.Location = new System.Drawing.Point(5, 70);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(453, 22);
            this.panel4.TabIndex = 3;
            // 
            // lblticksizevalue
            // 
            this.lblticksizevalue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblticksizevalue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblticksizevalue.Location = new System.Drawing.Point(359, 3);
            this.lblticksizevalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblticksizevalue.Name = "lblticksizevalue";
            this.lblticksizevalue.Size = new System.Drawing.Size(65, 16);
            this.lblticksizevalue.TabIndex = 2;
            this.lblticksizevalue.Text = "0";
            this.lblticksizevalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblticksize
            // 
            this.lblticksize.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblticksize.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblticksize.ForeColor = System.Drawing.Color.DimGray;
            this.lblticksize.Location = new System.Drawing.Point(1, 1);
            this.lblticksize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblticksize.Name = "lblticksize";
            this.lblticksize.Size = new System.Drawing.Size(115, 16);
            this.lblticksize.TabIndex = 0;
            this.lblticksize.Text = "Tick Size";
            this.lblticksize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderColor = System.Drawing.Color.Transparent;
            this.panel2.BorderWidth = 0;
            this.panel2.Controls.Add(this.lbloichgvalue);
            this.panel2.Controls.Add(this.lblchangeinoi);
            this.panel2.Location = new System.Drawing.Point(5, 114);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 22);
            this.panel2.TabIndex = 3;
            // 
            // lbloichgvalue
            // 
            this.lbloichgvalue.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lbloichgvalue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbloichgvalue.Location = new System.Drawing.Point(319, 3);
            this.lbloichgvalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbloichgvalue.Name = "lbloichgvalue";
            this.lbloichgvalue.Size = new System.Drawing.Size(105, 16);
            this.lbloichgvalue.TabIndex = 2;
            this.lbloichgvalue.Text = "0";
            this.lbloichgvalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblchangeinoi
            // 
            this.lblchangeinoi.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblchangeinoi.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblchangeinoi.ForeColor = System.Drawing.Color.DimGray;
            this.lblchangeinoi.Location = new System.Drawing.Point(1, 1);
            this.lblchangeinoi.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblchangeinoi.Name = "lblchangeinoi";
            this.lblchangeinoi.Size = new System.Drawing.Size(115, 16);
            this.lblchangeinoi.TabIndex = 0;
            this.lblchangeinoi.Text = "Change in OI";
            this.lblchangeinoi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMarketLot
            // 
            this.pnlMarketLot.BackColor = System.Drawing.Color.White;
            this.pnlMarketLot.BorderColor = System.Drawing.Color.Transparent;
            this.pnlMarketLot.BorderWidth = 1;
            this.pnlMarketLot.Controls.Add(this.lblMktLotValue);
            this.pnlMarketLot.Controls.Add(this.lblmktlot);
            this.pnlMarketLot.Location = new System.Drawing.Point(5, 48);
            this.pnlMarketLot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlMarketLot.Name = "pnlMarketLot";
            this.pnlMarketLot.Size = new System.Drawing.Size(453, 22);
            this.pnlMarketLot.TabIndex = 2;
            // 
            // lblMktLotValue
            // 
            this.lblMktLotValue.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblMktLotValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMktLotValue.Location = new System.Drawing.Point(359, 3);
            this.lblMktLotValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMktLotValue.Name = "lblMktLotValue";
            this.lblMktLotValue.Size = new System.Drawing.Size(65, 16);
            this.lblMktLotValue.TabIndex = 2;
            this.lblMktLotValue.Text = "0";
            this.lblMktLotValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblmktlot
            // 
            this.lblmktlot.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblmktlot.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblmktlot.ForeColor = System.Drawing.Color.DimGray;
            this.lblmktlot.Location = new System.Drawing.Point(1, 1);
            this.lblmktlot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblmktlot.Name = "lblmktlot";
            this.lblmktlot.Size = new System.Drawing.Size(115, 16);
            this.lblmktlot.TabIndex = 0;
            this.lblmktlot.Text = "Market Lot";
            this.lblmktlot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLastTradingDate
            // 
            this.pnlLastTradingDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlLastTradingDate.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLastTradingDate.BorderWidth = 1;
            this.pnlLastTradingDate.Controls.Add(this.lbllasttradingdatevalue);
            this.pnlLastTradingDate.Controls.Add(this.lblltd);
            this.pnlLastTradingDate.Location = new System.Drawing.Point(5, 26);
            this.pnlLastTradingDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlLastTradingDate.Name = "pnlLastTradingDate";
            this.pnlLastTradingDate.Size = new System.Drawing.Size(453, 22);
            this.pnlLastTradingDate.TabIndex = 1;
            // 
            // lbllasttradingdatevalue
            // 
            this.lbllasttradingdatevalue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lbllasttradingdatevalue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbllasttradingdatevalue.Location = new System.Drawing.Point(359, 3);
            this.lbllasttradingdatevalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbllasttradingdatevalue.Name = "lbllasttradingdatevalue";
            this.lbllasttradingdatevalue.Size = new System.Drawing.Size(65, 16);
            this.lbllasttradingdatevalue.TabIndex = 2;
            this.lbllasttradingdatevalue.Text = "30-12-2025";
            this.lbllasttradingdatevalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblltd
            // 
            this.lblltd.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Left)));
            this.lblltd.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblltd.ForeColor = System.Drawing.Color.DimGray;
            this.lblltd.Location = new System.Drawing.Point(1, 1);
            this.lblltd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblltd.Name = "lblltd";
            this.lblltd.Size = new System.Drawing.Size(115, 16);
            this.lblltd.TabIndex = 0;
            this.lblltd.Text = "Last Trading Date";
            this.lblltd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHighlightsHeader
            // 
            this.pnlHighlightsHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlHighlightsHeader.BorderColor = System.Drawing.Color.Transparent;
            this.pnlHighlightsHeader.BorderWidth = 1;
            this.pnlHighlightsHeader.Controls.Add(this.lblexpdate);
            this.pnlHighlightsHeader.Controls.Add(this.lblexpdatevalue);
            this.pnlHighlightsHeader.Location = new System.Drawing.Point(5, 4);
            this.pnlHighlightsHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlHighlightsHeader.Name = "pnlHighlightsHeader";
            this.pnlHighlightsHeader.Size = new System.Drawing.Size(453, 22);
            this.pnlHighlightsHeader.TabIndex = 0;
            // 
            // lblexpdate
            // 
            this.lblexpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblexpdate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblexpdate.ForeColor = System.Drawing.Color.DimGray;
            this.lblexpdate.Location = new System.Drawing.Point(1, 1);
            this.lblexpdate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblexpdate.Name = "lblexpdate";
            this.lblexpdate.Size = new System.Drawing.Size(115, 16);
            this.lblexpdate.TabIndex = 3;
            this.lblexpdate.Text = "Expiry Date";
            this.lblexpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblexpdatevalue
            // 
            this.lblexpdatevalue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblexpdatevalue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblexpdatevalue.Location = new System.Drawing.Point(342, 3);
            this.lblexpdatevalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblexpdatevalue.Name = "lblexpdatevalue";
            this.lblexpdatevalue.Size = new System.Drawing.Size(82, 16);
            this.lblexpdatevalue.TabIndex = 2;
            this.lblexpdatevalue.Text = "30-12-2025";
            this.lblexpdatevalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTechnicalsIndicator
            // 
            this.pnlTechnicalsIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlTechnicalsIndicator.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTechnicalsIndicator.BorderWidth = 1;
            this.pnlTechnicalsIndicator.Location = new System.Drawing.Point(0, 0);
            this.pnlTechnicalsIndicator.Name = "pnlTechnicalsIndicator";
            this.pnlTechnicalsIndicator.Size = new System.Drawing.Size(200, 100);
            this.pnlTechnicalsIndicator.TabIndex = 0;

            // 
            // pnlOverviewIndicator
            // 
            this.pnlOverviewIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlOverviewIndicator.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOverviewIndicator.BorderWidth = 1;
            this.pnlOverviewIndicator.Location = new System.Drawing.Point(0, 0);
            this.pnlOverviewIndicator.Name = "pnlOverviewIndicator";
            this.pnlOverviewIndicator.Size = new System.Drawing.Size(200, 100);
            this.pnlOverviewIndicator.TabIndex = 0;

            this.lblPerformance.ForeColor = System.Drawing.Color.Black;
            this.lblPerformance.Location = new System.Drawing.Point(0, 0);
            this.lblPerformance.Name = "lblPerformance";
            this.lblPerformance.Size = new System.Drawing.Size(100, 23);
            this.lblPerformance.TabIndex = 0;
            this.pnlMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlPrice.ResumeLayout(false);
            this.pnlPrice.PerformLayout();
            this.pnlChange.ResumeLayout(false);
            this.pnlChange.PerformLayout();
            this.pnlDayRange.ResumeLayout(false);
            this.pnlDayRange.PerformLayout();
            this.tablelayoutpaneldayrange.ResumeLayout(false);
            this.tablelayoutpaneldayrange.PerformLayout();
            this.pnlOHLC.ResumeLayout(false);
            this.pnlBidAsk.ResumeLayout(false);
            this.pnlBidAsk.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.pnlBidAskData.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.pnlTabs.PerformLayout();
            this.pnlHighlights.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlMarketLot.ResumeLayout(false);
            this.pnlLastTradingDate.ResumeLayout(false);
            this.pnlHighlightsHeader.ResumeLayout(false);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Segoe UI", 7.25F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "CTXDetailedQuoteFuture";
            this.Size = new System.Drawing.Size(481, 555);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// cLabel1 holds the spread amount shown in the bid/ask block.
        /// </summary>
        private CLabel lblPrevCloseLabel, cLabel1;
        private CLabel lblTotalBidLabel, lblTurnoverLabel, lblTotalAskLabel;
        private CLabel lblTotalAskValue, lblTotalBidValue, lblOpenValue, lblPclose, lblDayRangeHigh, lblDayRangeLow, lblDayRangeValue, lblTurnover;
        private CPanel panel1, cPanel6, cPanel5, cPanel4, cPanel3, cPanel2, cPanel1;
        private CLabel lblRatioValue, lblRatioLabel;
        private CLabel lblBestAskLabel, lblBestAskValue, lblBaseBidLabel, lblBaseBidValue;

        private CLabel lblVolume, lblVolumeValue, lblAvgPrice, lblSpreadLabel, lblSpreadPercentValue, lblAvgPriceValue, lblCurrentPriceMarker, lblBidAskSnapshot, lblOpen, lblqty;
        private CPanel pnlBidAskData, pnlOverviewIndicator, pnlTechnicalsIndicator, pnlDayRange, pnlHighlightsHeader;
        private CLabel lbllasttradingdatevalue, lblltd;
        private CLabel lblPerformance, lblmktlot;
        private Button btnpeergroupworkspace;
        private Button btnBse;
        private DayRangeBar dayRangeBar1;
        private CLabel lblMktLotValue;
        private CTableLayoutPanel tablelayoutpaneldayrange;
        private CLabel lblexpdate, lblexpdatevalue;
        private CPanel panel4, panel2, pnlMarketLot, pnlLastTradingDate, panel3;
        private CLabel cLabel4;
        private CLabel lblChangeTitle;
        private CPanel pnlChange;
        private CLabel lblOIValue;
        private CLabel lblopenintrest;
        private CLabel lblticksizevalue;
        private CLabel lblticksize;
        private CLabel lbloichgvalue;
        private CLabel lblchangeinoi;
        #endregion
    }
}
