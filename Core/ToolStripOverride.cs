/*
 * Draws a tool strip without its border line, so a strip inside a screen's bar looks flat.
 */
using System.Windows.Forms;

namespace Core
{
    public class ToolStripOverride : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
