namespace ATSIICore.Calculations
{
    /// <summary>
    /// Struct based on the MaxDensityWLClass that can uniquely identify the max density value
    /// for the ISO E, AE1 and AE2.
    /// </summary>
    public struct MaxDensityWL
    {
        public double Density { get; }
        public int Wavelength { get; }

        /// <summary>
        /// Pairs a density with the wavelength at which it occurs; both values are stored
        /// unchecked.
        /// </summary>
        public MaxDensityWL(double density, int wavelength)
        {
            Density = density;
            Wavelength = wavelength;
        }
    }
}
