/*
 * What "MAINCHART" asks the charting module to show: a symbol or index by name.
 */
namespace Core
{
    public class ChartSelection
    {
        public readonly string Name;

        public ChartSelection(string name)
        {
            Name = name;
        }
    }
}
