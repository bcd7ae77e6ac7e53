/*
 * Bundles four double arrays into one read-only struct; the constructor stores each array
 * reference as passed, so later changes to an array's contents stay visible.
 */
namespace ATSIICore.Calculations
{
    /// <summary>
    /// class copied from ATSIIColorSupport.Measurement.DensitiesClass.
    /// </summary>
    public struct ComputeDensitiesData
    {
        public double[] Ri { get; }
        public double[] Rd { get; }
        public double[] Dd { get; }
        public double[] Di { get; }

        public ComputeDensitiesData(double[] ri, double[] rd, double[] dd, double[] di)
        {
            Ri = ri;
            Rd = rd;
            Dd = dd;
            Di = di;
        }
    }
}
