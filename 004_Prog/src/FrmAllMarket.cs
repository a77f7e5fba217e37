/*
 * The market grid of a list of symbols.
 */
namespace Prog
{
    public class FrmAllMarket : Core.WndFrame
    {
    }
}
