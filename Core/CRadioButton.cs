/*
 * A radio button of the program's screens.
 */
using System.Windows.Forms;

namespace Core
{
    public class CRadioButton : RadioButton
    {
    }
}
