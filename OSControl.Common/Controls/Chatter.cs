namespace OSControl.Common.Controls
{
    /// <summary>
    /// An OSC chatter, a text box for messages
    /// </summary>
    public class Chatter : System.Windows.Forms.TextBox, IOscControl
    {
    }
}
