/*
 * A flow layout panel of the program's screens.
 */
using System.Windows.Forms;

namespace Core
{
    public class CFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
