namespace OSControl.Common.Controls
{
    /// <summary>
    /// An OSC button
    /// </summary>
    public class Button : System.Windows.Forms.Button, IOscControl
    {
    }
}
