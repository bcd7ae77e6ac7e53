/*
 * Stores, loads and removes lists of target and tolerance data, keyed by color name and group plus
 * attribute type.
 */
using System.Collections.Generic;

namespace ATSIICore.TargetTolerance
{
    /// <summary> Interface for Saving/Loading Targets and Tolerances </summary>
    public interface ITarTolDataSource
    {
        void StoreTarTolData(List<TarTolData> ttd, string strColorName, string strColorGroup, EAttributeType eAttributeType);
        List<TarTolData> LoadTarTolData(string strColorName, string strColorGroup, EAttributeType eAttributeType);
        /// <summary>
        /// Takes no attribute type, so it is keyed only by color name and group.
        /// </summary>
        void RemoveTarTolData(string strColorName, string strColorGroup);
    }
}
