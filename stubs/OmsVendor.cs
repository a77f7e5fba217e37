/*
 * The order-management systems the program works with (a host's vendor; None when there is none).
 */
namespace Core
{
    public enum OmsVendor
    {
        None,
        ki
    }
}
