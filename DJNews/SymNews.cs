/*
 * Shows news for one symbol as a table over a detail text box, laid out in a horizontal split. The
 * control registers for the "UpdateDJSymNews" event. Each event carries a symbol token, and
 * Process then fetches that symbol's news, parses it into NewsInfo rows and repaints the table.
 * Selecting a row fetches that item's full story into the lower pane. News keeps the raw response
 * strings and NewsData keeps the parsed rows. Both are replaced on every refresh, and painting and
 * selection read them afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

using Core.Controls;
using AppLogs;
using Symbols;
using Strings;

namespace DJNews
{
    /// <summary>
    /// One table row as it is displayed: a formatted date string, the ticker, the source and the
    /// headline.
    /// </summary>
    public class NewsInfo
    {
       public string Date="";
       public string Ticker="";
       public string Source="";
       public string HeadLine="";
       public NewsInfo(string Date,string Ticker,string Source,string HeadLine)
       {
           this.Date = Date;
           this.Ticker = Ticker;
           this.Source = Source;
           this.HeadLine = HeadLine;
       }
    }
    public class SymNews : UserControl
    {
        /// <summary>
        /// PaintValue compares cell IDs against these same column names, so renaming a column here
        /// also means changing it there.
        /// </summary>
        TableColumn[] col = new TableColumn[] 
                                                    { 
                                                        new TableColumn("Date",100,0,true,false),
                                                          new TableColumn("Ticker",65,1,true,false),
                                                        new TableColumn("Source",65,2,true,false),
                                                        new TableColumn("Headline",200,3,true,false),

                                                    };

        TableManager tm;
        Table tbl;
        /// <summary>
        /// Set by the constructor and OnUpdateDJSymNews; Process does nothing while it is zero or
        /// negative.
        /// </summary>
        int token;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDetailedNews;
        private System.Windows.Forms.PictureBox imgLoading;
        private System.Windows.Forms.SplitContainer splitContainer1;

        public SymNews(int tok)
        {
            InitializeComponent();
            token = tok;
            // The loading image is shown while a story's detail is being fetched and hidden once
            // it is done.
            imgLoading.Image = Images.Images.Get("ajax");
            TableCreation();
           
        }
        private void TableCreation()
        {
            tm = TableManagers.Get();

            tbl = new Table(tm, col);

            tbl.ItemsFont = new Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            tbl.PaintCell += new Table.OnPaintCell(tbl_PaintCell);
            tbl.RowSelectionChanged += new Table.OnRowSelectionChanged(tbl_RowSelectionChanged);


            splitContainer1.Panel1.Controls.Add(tbl.Grid);

            // Subscribes to symbol-change broadcasts; OnHandleDestroyed removes the same name and
            // handler, so no events reach a destroyed control.
            Core.EventManager.Add("UpdateDJSymNews", new Core.EventManager.CommandEventHandler(OnUpdateDJSymNews));
        }

        void OnUpdateDJSymNews(object obj)
        {
            // A payload that does not parse leaves token at zero, and Process then returns at
            // once.
            Int32.TryParse(obj.ToString(),out token);
            // Events may be raised off the UI thread; Process updates controls and the parent's
            // caption, so it is marshalled to the UI thread first.
            if (InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                {


                    Process();

                }));
            }
            else
                Process();
        }
        /// <summary>
        /// The parsed rows that the table paints from; NewsData.Count becomes the table's row
        /// count.
        /// </summary>
        List<NewsInfo> NewsData;
        /// <summary>
        /// The records the rows show, one a row, indexed by the selected row when the detail is
        /// fetched.
        /// </summary>
        List<string> News;
        void tbl_RowSelectionChanged(int rowIndex)
        {
            txtDetailedNews.Text = "";
            txtDetailedNews.Visible = false;
            imgLoading.Visible = true;
            // When there is nothing to show, the method returns with the pane cleared: the loading
            // image and the text box hidden.
            if (rowIndex < 0 || News == null || News.Count <= 0)
            {
                imgLoading.Visible = false;
                return;
            }
          // Invoke runs DetailedProcess synchronously, so the loading image is hidden only after
          // the detail has been set.
          this.Invoke(new DisplayDetailNews(DetailedProcess), new object[] { rowIndex });
          imgLoading.Visible = false;         
        }
        delegate void DisplayDetailNews(int row);
        public void DetailedProcess(int row)
        {
            try
            {
                // A record is pipe-separated and needs at least 8 fields; field 1 is the key for
                // the detail request and field 2 is checked for the "News App" prefix.
                string[] data = News[row].Split(new string[] { "|" }, StringSplitOptions.None);
                if (data.Length < 8)
                    return;

                if (!data[2].Trim().StartsWith("News App"))
                {

                    // Blocks while the detailed story is requested by the key in field 1.
                    string result = DowJonesNewsReq.DetailedNews(data[1].Trim());

                    if (!result.Equals("NONews") && !result.Equals("") || result.Trim().StartsWith("News App"))
                    {
                        this.txtDetailedNews.Text = result;

                    }

                }
                else
                    this.txtDetailedNews.Text = "Not avilable";
                // The box is made visible even when the response was not accepted above; in that
                // case it shows the empty text cleared on selection.
                txtDetailedNews.Visible = true;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the text box stays hidden.
                AppLogs.Logs.Write(ex, "");
            }
        }

        void tbl_PaintCell(PaintCellArgs e)
        {
            if (NewsData == null||NewsData.Count==0)
                return;
            // The table can ask for rows beyond the parsed list while its row count is being
            // updated; those cells are left unpainted.
            if (e.Row >= NewsData.Count)
                return;
            PaintValue(e, NewsData[e.Row]);
        }

        /// <summary>
        /// Maps a column ID to the matching field. An unknown ID paints an empty string; "Date"
        /// falls through the later else-if chain unchanged.
        /// </summary>
        private static void PaintValue(PaintCellArgs e, NewsInfo d)
        {
            String V = "";
            if (e.ID == "Date")
            {
                V = d.Date;
            }
            if (e.ID == "Ticker")
            {
                V = d.Ticker;
            }
            else if (e.ID == "Source")
            {
                V=d.Source; 

            }
            else if (e.ID == "Headline")
            {
                V = d.HeadLine;

            }
            e.CellValue = V;

        }      

        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            Logs.WriteFeatureCount("SymNews");
            Process();
    
        }   

          
        void Process()
        {
            if (token <= 0)
                return;
            try
            {
                // Sets the caption on the hosting window, keeping it in step with the symbol that
                // has just been selected.
                this.Parent.Text = Strings.Strings.Get("DowJonesNews") + " For " + Symbols.Symbols.MarketName(token) + ":" + Symbols.Symbols.Name(token);
                string ticker = Symbols.Symbols.Ticker(token);

                News = null;
                Int32 SCode;
                // The scrip code is looked up from the market ID and ticker; if it does not parse,
                // SCode is zero and that zero is passed on.
                Int32.TryParse(Symbols.Symbols.BSEScripCode(Symbols.Symbols.MarketID(token), ticker), out SCode);
                News = DowJonesNewsReq.DowJonesScripCode(SCode) ?? new List<string>();
                NewsData = new List<NewsInfo>();
                var records = new List<string>();
                for (int i = 0; i < News.Count; i++)
                {
                    // One response string may hold several records separated by three CRLF pairs,
                    // and each record becomes at most one row.
                    foreach (string s in News[i].Split(new string[] { "\r\n\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {

                        string[] nwsData = s.Split(new string[] { "|" }, StringSplitOptions.None);
                        
                        // Records with fewer than 8 pipe fields are skipped.
                        if (nwsData.Length >= 8)
                        {
                            DateTime dt = new DateTime();
                            if (nwsData[4] != "")
                            {
                                // An 8-character field 4 is read as yyyyMMdd: characters 0 to 3
                                // give the year, 4 to 5 the month and 6 to 7 the day. Any other
                                // non-empty value, or an empty one, falls back to today's date.
                                if (nwsData[4].Length == 8)
                                {
                                    int year, month, date;
                                    Int32.TryParse(nwsData[4].Substring(0, 4), out year);
                                    Int32.TryParse(nwsData[4].Substring(4, 2), out month);
                                    Int32.TryParse(nwsData[4].Substring(6, 2), out date);
                                    dt = new DateTime(year, month, date);

                                }
                                else
                                    dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                            }
                            else
                                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                            // The Date column shows the date as dd-MMM-yyyy, a space, then field
                            // 5. The ticker is the symbol's own, the source is always "News App"
                            // and the headline is the trimmed field 2.
                            NewsInfo nwInfo = new NewsInfo(dt.ToString("dd-MMM-yyyy") + " " + nwsData[5], ticker, "News App", nwsData[2].Trim());
                            NewsData.Add(nwInfo);
                            records.Add(s);
                        }
                    }
                }
               
                News = records;
                // The row count must be set before invalidating so that the table requests exactly
                // one paint per parsed row.
                tbl.RowCount = NewsData.Count;
                tbl.InvalidateTable();
                // Selects the first row so the detail pane loads without a click; with no news,
                // this only clears the pane.
                tbl_RowSelectionChanged(0);




            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "SymNews.Process");
            }

        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Removal happens when the window handle goes away, so events stop reaching this
            // control before it is disposed.
            Core.EventManager.Remove("UpdateDJSymNews", new Core.EventManager.CommandEventHandler(OnUpdateDJSymNews));
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtDetailedNews = new System.Windows.Forms.TextBox();
            this.imgLoading = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDetailedNews
            // 
            this.txtDetailedNews.AllowDrop = true;
            this.txtDetailedNews.BackColor = System.Drawing.SystemColors.Control;
            this.txtDetailedNews.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtDetailedNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDetailedNews.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDetailedNews.Location = new System.Drawing.Point(0, 0);
            this.txtDetailedNews.Multiline = true;
            this.txtDetailedNews.Name = "txtDetailedNews";
            this.txtDetailedNews.ReadOnly = true;
            this.txtDetailedNews.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDetailedNews.Size = new System.Drawing.Size(578, 208);
            this.txtDetailedNews.TabIndex = 0;
            this.txtDetailedNews.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDetailedNews.Visible = false;
            // 
            // imgLoading
            // 
            this.imgLoading.Location = new System.Drawing.Point(350, 50);
            this.imgLoading.Name = "imgLoading";
            this.imgLoading.Size = new System.Drawing.Size(100, 50);
            this.imgLoading.TabIndex = 1;
            this.imgLoading.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel2.Controls.Add(this.txtDetailedNews);
            this.splitContainer1.Panel2.Controls.Add(this.imgLoading);
            this.splitContainer1.Size = new System.Drawing.Size(578, 283);
            this.splitContainer1.SplitterDistance = 71;
            this.splitContainer1.TabIndex = 1;
            // 
            // SymNews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SymNews";
            this.Size = new System.Drawing.Size(578, 283);
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).EndInit();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
    }
}
