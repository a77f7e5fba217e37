/*
 * A tool strip of the program's screens.
 */
using System.Windows.Forms;

namespace Core
{
    public class CToolStrip : ToolStrip
    {
    }
}
