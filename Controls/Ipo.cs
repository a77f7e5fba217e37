/*
 * The recent IPOs: issue and listing price, listing date, last price and the gain on the issue price.
 */
namespace Controls
{
    public class Ipo : ReportTable
    {
        public Ipo() : base("Recent IPO's", "ipos.aspx", "Name", "Issue Price", "Listing Date", "Listing Price", "LTP", "Gain %")
        {
        }
    }
}
