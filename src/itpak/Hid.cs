namespace itpak
{
    /// <summary>
    /// HID device state (CommonModule.m_myHID).
    /// </summary>
    public class Hid
    {
        // A field, not a property: it is passed by ref to HidD_GetAttributes.
        public HidApiDeclarations.HIDD_ATTRIBUTES m_deviceAttributes;
    }
}
