/*
 * The RBI policy rates with their effective dates.
 */
namespace Controls
{
    public class FrmRBIRef : ReportTable
    {
        public FrmRBIRef() : base("RBI Rates", "rbirates.aspx", "Rate", "%", "Effective From")
        {
        }
    }
}
