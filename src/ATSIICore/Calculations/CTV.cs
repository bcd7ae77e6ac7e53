/*
 * Derives a ratio from three CIELAB colors: each is turned into three coordinates built from L, a
 * and b, and the result is the distance of the tint from the paper as a percentage of the distance
 * of the solid from the paper.
 */
namespace ATSIICore.Calculations
{
    using System;

    using AlraLio.ColorEnumerations.ColorStructs;

    /// <summary>The ctv.</summary>
    public class CTV
    {
        #region Interface

        public Double CalculateCTV(CIELABCOORD solid, CIELABCOORD tint, CIELABCOORD paper)
        {
            // For L=50 and a=10 this gives 50 + 1160/500 = 52.32.
            Double solida = solid.L + ((116.0 * solid.a) / 500.0);
            Double solidb = solid.L;
            Double solidc = solid.L - ((116.0 * solid.b) / 200.0);

            Double tinta = tint.L + ((116.0 * tint.a) / 500.0);
            Double tintb = tint.L;
            Double tintc = tint.L - ((116.0 * tint.b) / 200.0);

            Double papera = paper.L + ((116.0 * paper.a) / 500.0);
            Double paperb = paper.L;
            Double paperc = paper.L - ((116.0 * paper.b) / 200.0);

            // A tint equal to the paper gives 0 and a tint equal to the solid gives 100; a solid
            // equal to the paper makes the divisor zero, giving NaN or infinity rather than an
            // exception.
            return Math.Sqrt((Math.Pow(tinta - papera, 2) + Math.Pow(tintb - paperb, 2) + Math.Pow(tintc - paperc, 2)) /
                             (Math.Pow(solida - papera, 2) + Math.Pow(solidb - paperb, 2) + Math.Pow(solidc - paperc, 2))) * 100.0;
        }

        #endregion
    }
}
