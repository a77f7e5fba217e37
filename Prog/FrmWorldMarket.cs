/*
 * The world indices with their change and % change.
 */
using Controls;

namespace Prog
{
    public class FrmWorldMarket : ReportTable
    {
        public FrmWorldMarket() : base("World Market", "worldmarket.aspx", "Index", "Value", "Change", "% Change")
        {
        }
    }
}
