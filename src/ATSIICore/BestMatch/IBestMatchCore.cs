/*
 * Declares an assembly-internal contract with a single void member that takes two double arrays
 * and an int.
 */
namespace ATSIICore.BestMatch
{
    internal interface IBestMatchCore
    {
        void f(double[] x, double[] y, int num);
    }
}
