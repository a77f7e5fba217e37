/*
 * One symbol's moving averages at the last and the previous close: short period (p1) and long
 * period (p2), as the data server gave them.
 */
namespace Controls
{
    public class DMACross
    {
        public string p1lsclose;
        public string p2lsclose;
        public string p1pclose;
        public string p2pclose;
    }
}
