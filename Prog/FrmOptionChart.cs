/*
 * The option chain's OI change chart: FrmOIChart's bars of the change in open interest.
 */
namespace Prog
{
    public class FrmOptionChart : FrmOIChart
    {
        protected override string Field
        {
            get { return "SYMBOL_CHANGEOI"; }
        }

        protected override string Title
        {
            get { return "OI Change Chart"; }
        }
    }
}
