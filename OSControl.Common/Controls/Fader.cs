namespace OSControl.Common.Controls
{
    /// <summary>
    /// An OSC fader
    /// </summary>
    public class Fader : System.Windows.Forms.TrackBar, IOscControl
    {
    }
}
