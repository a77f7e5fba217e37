/*
 * A global index of the flash data.
 */
namespace ExData
{
    public class GlobalIndicesForFlashData
    {
        public string Name = "";
        public string Ltp = "";
        public string Chg = "";
        public string Chgper = "";
    }
}
