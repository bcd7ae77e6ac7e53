namespace ATSIICore.Measurement.Capricorn
{
	/// <summary>
	/// List of possible address modes
	/// </summary>
	public enum EAddressMode
	{
		/// <summary>
		/// Values start at 1, so default(EAddressMode) is zero and has no name. AddressMode_MAX
		/// bounds the range.
		/// </summary>
		StaticIP				= 0x01,
		DHCP					= 0x02,
		DHCP_withAutoIP		= 0x03,
		AddressMode_MAX		= 0x04,
	}
}
