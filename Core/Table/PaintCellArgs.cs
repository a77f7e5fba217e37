/*
 * What a table asks about one cell when it shows it: the row and column it is, and the text and
 * colour the handler gives back.
 */
using System.Drawing;

namespace Core.Table
{
    public class PaintCellArgs
    {
        public int Row;
        public string ID;
        public string CellValue;
        /// <summary>
        /// Left empty, the column's colour is used.
        /// </summary>
        public Color TextColor;
        /// <summary>
        /// Shows the cell in the selection's back colour.
        /// </summary>
        public bool Selected;
        /// <summary>
        /// Left empty, the grid's back colour is used.
        /// </summary>
        public Color FillColor;
        /// <summary>
        /// Draws the text in the regular weight.
        /// </summary>
        public bool TextRegular;
    }
}
