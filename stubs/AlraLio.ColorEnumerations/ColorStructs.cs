// Stand-in for the vendor library AlraLio.ColorEnumerations.ColorStructs: the plain colour value structs
// (CIE L*a*b*, CIE L*C*h and density sets) passed between the colour libraries and the application.
using System;

namespace AlraLio.ColorEnumerations.ColorStructs
{
    [Serializable]
    public struct CIELABCOORD
    {
        public double L;
        public double a;
        public double b;

        public CIELABCOORD(double dL, double dA, double dB)
        {
            L = dL;
            a = dA;
            b = dB;
        }

        public override string ToString()
        {
            return string.Format("L={0} a={1} b={2}", L, a, b);
        }
    }

    [Serializable]
    public struct CIELCHCOORD
    {
        public double L;
        public double C;
        public double h;

        public CIELCHCOORD(double dL, double dC, double dH)
        {
            L = dL;
            C = dC;
            h = dH;
        }
    }

    // Visual, cyan, magenta and yellow densities.
    [Serializable]
    public struct DENSITYSTRUCT
    {
        public double v;
        public double c;
        public double m;
        public double y;

        public DENSITYSTRUCT(double dV, double dC, double dM, double dY)
        {
            v = dV;
            c = dC;
            m = dM;
            y = dY;
        }
    }

    // Extended density set: visual, C/M/Y, Status T red/green/blue, two hexachrome channels, the maximum
    // spectral density and the wavelength where it occurs. Channels that were not measured hold -1.
    [Serializable]
    public struct DENSITYSTRUCT_NS
    {
        public double v;
        public double c;
        public double m;
        public double y;
        public double r;
        public double g;
        public double b;
        public double h1;
        public double h2;
        public double dMax;
        public int dMaxWL;

        public DENSITYSTRUCT_NS(double dV, double dC, double dM, double dY, double dR, double dG, double dB,
            double dH1, double dH2, double dDMax, int iDMaxWL)
        {
            v = dV;
            c = dC;
            m = dM;
            y = dY;
            r = dR;
            g = dG;
            b = dB;
            h1 = dH1;
            h2 = dH2;
            dMax = dDMax;
            dMaxWL = iDMaxWL;
        }

        public DENSITYSTRUCT_NS(DENSITYSTRUCT density)
            : this(density.v, density.c, density.m, density.y, -1, -1, -1, -1, -1, -1, -1)
        {
        }
    }
}
