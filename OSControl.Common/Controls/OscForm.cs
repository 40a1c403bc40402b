using System.Windows.Forms;

namespace OSControl.Common.Controls
{
    /// <summary>
    /// The form at the root of every design
    /// </summary>
    public class OscForm : Form
    {
    }
}
