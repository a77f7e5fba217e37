/*
 * Part of the stand-in for the order-management system (see TradeFactory.cs), a host program that
 * is not part of this project: the vendors the program knows (None when the user has none).
 */
namespace Core
{
    public enum OmsVendor
    {
        None,
        ki
    }
}
