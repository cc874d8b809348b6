using System.Windows.Forms;

namespace NORNEREN
{
    // SHELL to be completed by the helper of issue 21.
    public class SpellBox : TextBox
    {
    }
}
