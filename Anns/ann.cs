/*
 * One announcement: an exchange's notice about a symbol, as a line of the announcements service
 * gives it (see Announcements), with the exchange's name and the symbol's token added.
 */
namespace Anns
{
    public class ann
    {
        /// <summary>
        /// The exchange's name (NSE, BSE).
        /// </summary>
        public string MID;
        public string SeqNo;
        /// <summary>
        /// yyyyMMdd and HH:mm.
        /// </summary>
        public string ADate;
        public string ATime;
        public string Ticker;
        public string MarketID;
        public string Symbol;
        public string HeadLine;
        public string RSSLink;
        public string Category;
        public string Company;
        public int token;

        public ann(string mid, string seqNo, string aDate, string aTime, string ticker, string marketId, string symbol,
            string headLine, string rssLink, string category, string company)
        {
            MID = mid;
            SeqNo = seqNo;
            ADate = aDate;
            ATime = aTime;
            Ticker = ticker;
            MarketID = marketId;
            Symbol = symbol;
            HeadLine = headLine;
            RSSLink = rssLink;
            Category = category;
            Company = company;
        }
    }
}
