/*
 * A label of the program's screens.
 */
using System.Windows.Forms;

namespace Core
{
    public class CLabel : Label
    {
    }
}
