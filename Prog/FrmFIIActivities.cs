/*
 * The FII and DII buying, selling and net per day, in crore.
 */
using Controls;

namespace Prog
{
    public class FrmFIIActivities : ReportTable
    {
        public FrmFIIActivities() : base("FII/DII Activities", "fiidii.aspx", "Date", "Category<", "Buy (Cr)", "Sell (Cr)", "Net (Cr)")
        {
        }
    }
}
