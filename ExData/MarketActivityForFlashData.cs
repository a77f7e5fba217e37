/*
 * An exchange's market activity of the flash data: delivery % and quantities in lakhs.
 */
namespace ExData
{
    public class MarketActivityForFlashData
    {
        public string DeliveryPercent = "";
        public string TotalTradedQty = "";
        public string GrossDelivQty = "";
    }
}
