using AlraLio.ColorEnumerations;

namespace ATSIICore
{
	/// <summary>
	/// Asks the user the calibration standard of an imported colour whose calibration standard is unknown.
	/// </summary>
	public interface IPromptForUnknownCalStandard
	{
		/// <summary>
		/// Forgets the answers given so far.
		/// </summary>
		void Initialize();

		/// <summary>
		/// The calibration standard of the colour, as the user answered; NoneSpecified when the user cancelled.
		/// </summary>
		ECalSpaceType PromptForColor(string colorName);
	}
}
