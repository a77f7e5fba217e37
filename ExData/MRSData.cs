/*
 * One period's support and resistance levels as the data server sends them: the pivot, three
 * resistances and three supports by the Classic method, and by the Fibonacci method (f-prefixed,
 * sharing the pivot). A level the server did not send is null.
 */
namespace ExData
{
    public class MRSData
    {
        public string pp, rl1, rl2, rl3, sl1, sl2, sl3;
        public string frl1, frl2, frl3, fsl1, fsl2, fsl3;
    }
}
