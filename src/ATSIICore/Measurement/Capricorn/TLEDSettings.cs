using System.Runtime.InteropServices;

namespace ATSIICore.Measurement.Capricorn
{
  /// <summary>
  /// LED configuration sent to the Capricorn firmware with the SetLEDConfiguration command (packed as the firmware reads it).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct TLEDSettings
  {
    /// <summary>State (colour, flashing) the LED shows.</summary>
    public ELEDState LEDState;

    /// <summary>
    /// True keeps the state shown until the host sets another one (error states); false lets the instrument
    /// change it on its own events again (default state).
    /// </summary>
    [MarshalAs(UnmanagedType.U1)]
    public bool Latched;

    /// <summary>
    /// The packed layout is LEDState followed by Latched as a single byte (U1), not the default
    /// four-byte BOOL. Field order is the order the firmware reads.
    /// </summary>
    public TLEDSettings(ELEDState ledState, bool bLatched)
    {
      LEDState = ledState;
      Latched = bLatched;
    }
  }
}
