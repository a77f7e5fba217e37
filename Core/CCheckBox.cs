/*
 * A check box of the program's screens.
 */
using System.Windows.Forms;

namespace Core
{
    public class CCheckBox : CheckBox
    {
    }
}
