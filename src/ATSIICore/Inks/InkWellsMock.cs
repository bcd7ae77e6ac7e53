/*
 * Builds a fixed six-ink setup on top of InkWellsInterface. Each constructor runs InitMockInks,
 * which creates one shared color group and six inks, each with a single color data entry, and
 * places them with FillInk at well numbers 1 to 6. FillInk subtracts the start location from each
 * number, so where the inks land depends on which constructor ran. Every filled well ends up
 * turned on, marked used and not selected for make O.K.
 */
using ATSIICore.Inks;
using ATSIICore.Targets;

using AlraLio.ColorEnumerations;

namespace ATSIICore.Inks {
	/// <summary>
	/// This class provides an ink well which can be used by the iProof or ATSII applications. The user
    /// can also derive from this class and define own ink wells which should be supplied by the application.
    /// This class provides a simple ink setup for 6 colors (CMYK-OV).
	/// </summary>
	public class InkWellsMock : InkWellsInterface
    {
		/// <summary>
		/// Creates a new instance of <c>InkWellsMock</c>.
		/// </summary>
		public InkWellsMock()
		{
			// The implicit base() call gives start location 1 and 16 wells in use, so the inks
			// fill indexes 0 to 5, indexes 6 to 15 stay empty, and the status arrays have 16
			// entries.
			InitMockInks();
		}

		/// <summary>
		/// Creates a new instance of <c>InkWellsMock</c> with a custom start location.
		/// </summary>
		/// <param name="iStartLocation">Start Location of the well. o based or 1 based etc.</param>
		public InkWellsMock(int iStartLocation) : base(iStartLocation, 6)
		{
			// Only 6 wells count as in use here. With start location 0, numbers 1 to 6 map to
			// indexes 1 to 6, leaving index 0 empty. With start location 3, numbers 1 and 2 map to
			// -2 and -1, FillInk returns false, and since that result is not checked those two
			// inks are not stored.
			InitMockInks();
		}

		protected void InitMockInks(){
            // All six inks share this one instance, so each reports "Mock Color Library" as its
            // color group name. That name is half of the ColorKey that
            // InkWellChangeInstructionGenerator matches on.
            TemplateColorGroup colorGroup = new TemplateColorGroup() { Name = "Mock Color Library" };

            // Each ColorData holds 31 values tagged D50_2DEG, status E density and no calibration
            // space. Wrapping it in a one-element array makes it what GetInkColor() and GetColor()
            // read at index 0.
            ColorData black = new ColorData( 
                new double[] { 1.52, 1.22, 1.33, 1.34, 1.23, 1.25, 
                                1.33, 1.3, 1.31, 1.37, 1.39, 1.39, 
                                1.36, 1.35, 1.34, 1.31, 1.28, 1.29, 
                                1.3, 1.31, 1.32, 1.35, 1.39, 1.43, 
                                1.47, 1.54, 1.61, 1.69, 1.77, 1.87, 
                                1.99 }, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );
            // A plVersion of 0 and a null GUID mean the ink has no PLive source. PREVIEW is used
            // only for Black, and Ink.Equals compares the density response.
            FillInk( new Ink( "Black", colorGroup, 0, null, EDensityResponse.PREVIEW, new ColorData[] { black }, EStandardType.NONE ), 1 );

            ColorData cyan = new ColorData( 
                new double[] { 37.56, 41.52, 46.34, 51.92, 60.07, 65.6, 
                                66.9, 67.31, 65.96, 63.74, 60.63, 54.67, 
                                46.71, 37.76, 28.63, 19.68, 11.95, 7.47, 
                                4.93, 3.54, 2.95, 2.57, 2.44, 2.41, 
                                2.63, 3.29, 3.96, 4.2, 4.1, 3.6, 
                                2.74 }, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );
            FillInk( new Ink( "Cyan", colorGroup, 0, null, EDensityResponse.IM, new ColorData[] { cyan }, EStandardType.NONE ), 2 );

            ColorData magenta = new ColorData(
                new double[] { 27.19, 23.58, 23.39, 24.16, 24.77, 23.86, 
                                21.16, 17.72, 14.32, 11.39, 9.15, 6.74, 
                                4.77, 3.98, 3.65, 2.89, 2.36, 1.67, 
                                5.72, 23.33, 44.33, 61.23, 74, 79.38, 
                                81.06, 81.85, 81.82, 81.53, 81.12, 80.9, 
                                80.83 }, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );
            FillInk( new Ink( "Magenta", colorGroup, 0, null, EDensityResponse.DUTCH, new ColorData[] { magenta }, EStandardType.NONE ), 3 );

            ColorData yellow = new ColorData( 
                new double[] { 13.07, 7.59, 5.15, 3.92, 3.31, 3.57,
                            4.8, 5.62, 6.44, 13.02, 29.97, 53.91, 
                            74.63, 80.94, 83.19, 84.25, 84.72, 85.04, 
                            85.22, 85.4, 85.56, 85.72, 85.89, 86.14, 
                            86.31, 86.24, 85.95, 85.35, 84.7, 84.24, 
                            83.92 }, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );
            FillInk( new Ink( "Yellow", colorGroup, 0, null, EDensityResponse.DUTCH_VIS, new ColorData[] { yellow }, EStandardType.NONE ), 4 );

            ColorData orange = new ColorData( 
                new double[] { 5.96, 3.74, 2.97, 2.65, 2.45, 2.56, 
                                2.76, 2.9, 3.11, 4.56, 7.93, 11.91, 
                                15.26, 16.67, 18.31, 22.77, 30.94, 45.65, 
                                60.71, 69.06, 73.92, 75.82, 76.09, 76.51, 
                                76.69, 76.78, 76.68, 76.28, 75.8, 75.45, 
                                75.16 }, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );
            // Orange shares DUTCH_VIS with Yellow and Green, so Ink.Equals tells these three apart
            // only by name and color data.
            FillInk( new Ink( "Orange", colorGroup, 0, null, EDensityResponse.DUTCH_VIS, new ColorData[] {orange}, EStandardType.NONE ), 5 );

            ColorData green = new ColorData( 
                new double[] { 8.29, 8.58, 10.6, 13.51, 17.04, 22.34, 
                                29.95, 39.14, 46.77, 51.99, 53.55, 52.6, 
                                49.91, 46.26, 41.17, 34.61, 27.35, 20.54, 
                                14.3, 8.89, 4.82, 3.07, 2.55, 2.28, 
                                2.32, 2.39, 2.72, 3.47, 4.53, 5.8, 
                                7.3 }, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );
            // Well 6 is the last of the six wells that the custom-start constructor counts as in
            // use.
            FillInk( new Ink( "Green", colorGroup, 0, null, EDensityResponse.DUTCH_VIS, new ColorData[] { green }, EStandardType.NONE ), 6 );
        }
    }
}
