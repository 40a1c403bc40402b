namespace OSControl.Common.Controls
{
    /// <summary>
    /// An OSC scope
    /// </summary>
    public class Scope : System.Windows.Forms.PictureBox, IOscControl
    {
    }
}
