/*
 * One column of a table: its ID (the key of its header text and of the cell handlers), width,
 * place, whether it shows, its alignment and its text colours for the light and dark themes.
 */
using System.Drawing;

namespace Core.Table
{
    public class TableColumn
    {
        public readonly string Id;
        public readonly int Width;
        public readonly int Index;
        public bool Visible;
        public readonly bool RightAlign;
        public readonly Color LightColor;
        public readonly Color DarkColor;

        public TableColumn(string id, int width, int index, bool visible, bool rightAlign)
            : this(id, width, index, visible, rightAlign, Color.Empty, Color.Empty)
        {
        }

        /// <summary>
        /// A left-aligned column with its theme colours.
        /// </summary>
        public TableColumn(string id, int width, int index, bool visible, Color lightColor, Color darkColor)
            : this(id, width, index, visible, false, lightColor, darkColor)
        {
        }

        public TableColumn(string id, int width, int index, bool visible, bool rightAlign, Color lightColor, Color darkColor)
        {
            Id = id;
            Width = width;
            Index = index;
            Visible = visible;
            RightAlign = rightAlign;
            LightColor = lightColor;
            DarkColor = darkColor;
        }
    }
}
