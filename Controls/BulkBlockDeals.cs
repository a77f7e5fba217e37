/*
 * The bulk and block deals of the day.
 */
namespace Controls
{
    public class BulkBlockDeals : ReportTable
    {
        public BulkBlockDeals() : base("Bulk/Block Deals", "deals.aspx", "Deal", "Exch<", "Symbol<", "Client<", "Buy/Sell<", "Quantity", "Price")
        {
        }
    }
}
