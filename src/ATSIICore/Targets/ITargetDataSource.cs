using ColorBar;

using System;
using System.Collections;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary> Interface for storing/removing/loading target data </summary>
    public interface ITargetDataSource
    {
        /// <summary> Loads the target given by its name(may be color or target name)  </summary>
        Target LoadTarget(String strTargetName, String strTargetLibraryName);

        /// <summary>
        /// Unlike LoadTarget, this works by palette GUID and returns PLColorInfo entries rather
        /// than Target objects. The GUID-based RemoveTarget also requires a measurement condition.
        /// </summary>
        List<PLColorInfo> LoadTargets(System.Guid plPaletteOID);

        /// <summary> Stores the target values </summary>
        void StoreTarget(Target target);

        /// <summary> Removes a target </summary>
        void RemoveTarget(String strTargetName, String strTargetLibraryName);

        /// <summary> Removes a target </summary>
        void RemoveTarget(System.Guid plGUID, DeviceMeasurementCondition measurementCondition);

        /// <summary> Lists the target names from database  </summary>
        ArrayList ListInkTargetNames(String strTargetLibraryName);

        /// <summary> Lists the target names from database  </summary>
        ArrayList ListTargetNames(String strTargetLibraryName);

        /// <summary> Lists the Libraries from database </summary>
        ArrayList ListTargetLibraryNames();
    }
}
