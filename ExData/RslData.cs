/*
 * A symbol's weekly (W) and monthly (M) levels by one method: pivot, three resistances, three
 * supports.
 */
namespace ExData
{
    public class RslData
    {
        public float Wpp, Wrl1, Wrl2, Wrl3, Wsl1, Wsl2, Wsl3;
        public float Mpp, Mrl1, Mrl2, Mrl3, Msl1, Msl2, Msl3;
    }
}
