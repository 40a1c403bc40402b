namespace OSControl.Common.Controls
{
    /// <summary>
    /// An OSC knob
    /// </summary>
    public class Knob : System.Windows.Forms.TrackBar, IOscControl
    {
    }
}
