/*
 * The traded and delivered quantity (lakhs) and delivery % per day and exchange.
 */
using Controls;

namespace Prog
{
    public class FrmGrossDeliverydata : ReportTable
    {
        public FrmGrossDeliverydata() : base("Gross Delivery Data", "delivery.aspx", "Date", "Exch<", "Traded (Lakh)", "Delivery (Lakh)", "Delivery %")
        {
        }
    }
}
