/*
 * Instrument LED colors, steady or flashing, with Off at 0x00; LEDStateMax is one past the last
 * real state, 0x08.
 */
namespace ATSIICore.Measurement.Capricorn
{
    public enum ELEDState
    {
        Off				= 0x00,
        Red				= 0x01,
        Orange			= 0x02,
        Green			= 0x03,
        FlashingRed		= 0x04,
        FlashingOrange	= 0x05,
        FlashingGreen	= 0x06,
        FlashingRedGreen= 0x07,
        FlashingRedOrange=0x08,
        LEDStateMax		= 0x09,
    }
}
