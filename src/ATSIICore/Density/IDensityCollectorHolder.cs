/*
 * Maps patch signatures to density collectors, with a key check to use before indexing.
 */
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Density
{
    public interface IDensityCollectorHolder
    {
        bool HasAnyCollectedDensities();

        DensityCollector this[TPatchSignature key] { get; }

        bool ContainsKey(TPatchSignature key);
    }
}
