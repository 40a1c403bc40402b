namespace OSControl.Common.Controls
{
    /// <summary>
    /// An OSC led
    /// </summary>
    public class Led : System.Windows.Forms.CheckBox, IOscControl
    {
    }
}
