namespace OSControl.Common.Controls
{
    /// <summary>
    /// The interface of the OSC controls. The toolbox reads its assembly for the control images.
    /// </summary>
    public interface IOscControl
    {
    }
}
