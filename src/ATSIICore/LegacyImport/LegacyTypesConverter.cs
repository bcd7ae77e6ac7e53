/*
 * Converts legacy imported targets (ink and paper) into the ATSIICore.Targets types. Each target's
 * color is converted first, then its tar/tol hashtable, and for inks also its tint table. Target
 * colors are converted recursively through Color1 to Color3 and cached by ColorName in _tcCache.
 * Every later request for the same name, including colors used as hashtable keys or tint values,
 * therefore returns the same new instance. The cache lasts as long as the converter instance, so
 * colors stay shared only within conversions made by one instance.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using ATSIICore;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;

namespace ATSIICore.LegacyImport
{
    public class LegacyTypesConverter
    {
        /// <summary>
        /// Copies the legacy action and control tolerances and target, and attaches the measurement
        /// condition that the new type takes as an extra argument.
        /// </summary>
        ATSIICore.TargetTolerance.TarTolData ConvertLegacyTarTolData(TarTolData tarTolData, AlraLio.ColorEnumerations.DeviceMeasurementCondition measCond)
        {
            return new ATSIICore.TargetTolerance.TarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target, measCond);
        }

        /// <summary>
        /// Converts a color data item to the same color data integrated into ATSII.NET
        /// </summary>
        /// <param name="cd">Legacy Type ColorData</param>
        /// <returns>ColorData integrated into ATSII.NET</returns>
        public ATSIICore.ColorData ConvertLegacyColorData(ColorData cd)
        {
            double[] reflectance;
            // Only the reflectance source depends on the condition: M2 takes the polarized array,
            // and every other condition takes arrRefls. All other fields are copied unchanged.
            if (cd.ColorimetricMeasurementCondition == AlraLio.ColorEnumerations.DeviceMeasurementCondition.M2)
            {
                reflectance = cd.arrPolarizedRefls;
            }
            else
            {
                reflectance = cd.arrRefls;
            }
            return new ATSIICore.ColorData(
                reflectance,
                cd.CalSpaceType,
                cd.ColorimetricMeasurementCondition,
                cd.DensitometricMeasurementCondition,
                cd.DensityV,
                cd.DensityM,
                cd.DensityC,
                cd.DensityY,
                cd.DensityStatusUsed,
                cd.EIllObsUsed,
                cd.LabCoord);
        }
        private List<ATSIICore.ColorData> GetConvertedColorDataList(TargetColor tc)
        {
            // Returns null when the legacy color has no ColorData; otherwise a one-element list.
            // The null is passed straight to the TargetColor constructor.
            List<ATSIICore.ColorData> newList = null;
            if (tc.ColorData != null)
            {
                ATSIICore.ColorData cd = ConvertLegacyColorData(tc.ColorData);
                newList = new List<ATSIICore.ColorData>() { cd };
            }
            return newList;
        }

        /// <summary>
        /// Converts a target color with all underlying properties to the type as used
        /// within the ATSII.NET Library
        /// </summary>
        /// <param name="tc">Legacy TargetColor</param>
        /// <returns>new TargetColor integrated into ATSII.NET</returns>
        public ATSIICore.Targets.TargetColor ConvertLegacyTargetColor(TargetColor tc)
        {
            // The match is by name only. The first color converted under a name is reused, even if
            // a later legacy color with that name carries different data.
            if (_tcCache.Any(cachedTC => cachedTC.ColorName == tc.ColorName))
            {
                return _tcCache.First(cachedTC => cachedTC.ColorName == tc.ColorName);
            }

            List<ATSIICore.ColorData> newColorDataList = GetConvertedColorDataList(tc);

            ATSIICore.Targets.TargetColor newColor1 = null;
            ATSIICore.Targets.TargetColor newColor2 = null;
            ATSIICore.Targets.TargetColor newColor3 = null;

            // Component colors are converted through the same method, so a component shared by
            // several mixes is converted once and reused from the cache.
            if (tc.Color1 != null)
            {
                newColor1 = ConvertLegacyTargetColor(tc.Color1);
            }
            if (tc.Color2 != null)
            {
                newColor2 = ConvertLegacyTargetColor(tc.Color2);
            }
            if (tc.Color3 != null)
            {
                newColor3 = ConvertLegacyTargetColor(tc.Color3);
            }

            // Each converted color gets its own TemplateColorGroup with only Name set. Colors with
            // the same group name therefore get distinct group objects.
            TemplateColorGroup tcg = new TemplateColorGroup() { Name = tc.ColorGroupName };

            var newTargetColor = new ATSIICore.Targets.TargetColor(
                newColorDataList,
                newColor1,
                newColor2,
                newColor3,
                tcg,
                tc.ColorName,
                tc.ColorType,
                tc.DensityResponse,
                tc.Percent1,
                tc.Percent2,
                tc.Percent3,
                tc.StandardType);
            _tcCache.Add(newTargetColor);
            return newTargetColor;
        }

        /// <summary>
        /// Name-keyed cache of converted colors, filled only after a color and its components are
        /// built.
        /// </summary>
        private List<ATSIICore.Targets.TargetColor> _tcCache = new List<ATSIICore.Targets.TargetColor>();

        /// <summary>
        /// Converts a target ink legacy type to the type as used within the ATSII.NET library
        /// </summary>
        /// <param name="targetInk">Legacy TargetInk</param>
        /// <returns>new TargetInk</returns>
        public ATSIICore.Targets.TargetInk ConvertLegacyTargetInk(TargetInk targetInk)
        {
            // conversion of top level attributes
            var newType = targetInk.DeltaEAttType;

            // fconversion of target color
            ATSIICore.Targets.TargetColor newTC = ConvertLegacyTargetColor(targetInk.TargetColor);

            // tint hash conversion
            Hashtable newTintHash = ConvertTintHashtable(targetInk);

            // conversion of Tar/Tol hash
            Hashtable newTTHash = ConvertTarTolHashtable(targetInk, newTC.ColorimetricMeasurementCondition, newTC);

            // The legacy attribute type is cast to EAttributeType by its underlying value.
            return new ATSIICore.Targets.TargetInk(
                (ATSIICore.EAttributeType)newType,
                newTTHash,
                newTC,
                newTintHash,
                targetInk.ValidPrintContrast);
        }

        /// <summary>
        /// converts Color tint hash type
        /// </summary>
        /// <param name="targetInk"></param>
        /// <returns>the old type will be replaced by the new ATSII.NET TargetColor</returns>
        private Hashtable ConvertTintHashtable(ATSIICore.LegacyImport.TargetInk targetInk)
        {
            Hashtable newTintHash = new Hashtable();
            // Tint keys are unboxed as int, and each legacy color value is converted through the
            // cache.
            foreach (int key in targetInk.TintHash.Keys)
            {
                var oldTC = (TargetColor)targetInk.TintHash[key];
                newTintHash.Add(key, ConvertLegacyTargetColor(oldTC));
            }
            return newTintHash;
        }

        /// <summary>
        /// converts Tar/Tol hash to the type information used in ATSII.NET library 
        /// </summary>
        /// <param name="target">Legacy Target containing the Hash</param>
        /// <param name="measCond">global measurement condition, each tar/tolData must know this information as well in ATSII.NET</param>
        /// <returns></returns>
        private Hashtable ConvertTarTolHashtable(ATSIICore.LegacyImport.Target target, AlraLio.ColorEnumerations.DeviceMeasurementCondition measCond, ATSIICore.Targets.TargetColor newTC)
        {
            Hashtable retVal = new Hashtable();
            // Both levels are rebuilt. For example, outer key color A with inner entry {3: ttd}
            // becomes {converted A: {(EAttributeType)3: [converted ttd]}}. Each legacy TarTolData
            // becomes a one-element list.
            foreach (var key in target.Hashtable.Keys)
            {
                // create new type for the converted values
                Hashtable valueTree = new Hashtable();
                var oldValueTree = (Hashtable)target.Hashtable[key];
                foreach (object innerKey in oldValueTree.Keys)
                {
                    TarTolData oldTTD = (TarTolData)oldValueTree[innerKey];

                    // include global property setters
                    var newTTD = ConvertLegacyTarTolData(oldTTD, measCond);

                    // The inner key is unboxed to int and then cast to the new attribute enum.
                    valueTree.Add((ATSIICore.EAttributeType)(int)innerKey, new List<ATSIICore.TargetTolerance.TarTolData>() { newTTD });
                }
                // Outer keys are converted through the name cache. Two legacy keys sharing a
                // ColorName yield the same key, and Hashtable.Add then throws ArgumentException.
                var newKey = ConvertLegacyTargetColor((TargetColor)key);
                retVal.Add(newKey, valueTree);
            }
            return retVal;
        }
        public ATSIICore.Targets.TargetPaper ConvertLegacyTargetPaper(TargetPaper targetPaper)
        {
            // conversion of top level attributes
            var newType = targetPaper.DeltaEAttType;

            // fconversion of target color
            ATSIICore.Targets.TargetColor newTC = ConvertLegacyTargetColor(targetPaper.TargetColor);

            // conversion of Tar/Tol hash
            Hashtable newTTHash = ConvertTarTolHashtable(targetPaper, newTC.ColorimetricMeasurementCondition, newTC);

            return new global::ATSIICore.Targets.TargetPaper(
                (ATSIICore.EAttributeType)newType,
                newTTHash,
                newTC);
        }
        /// <summary>
        /// The branch is chosen by the caller's typeName string, not the object's runtime type. Any
        /// other name throws NotImplementedException.
        /// </summary>
        public object ConvertLegacyTarget(ATSIICore.LegacyImport.Target target, string typeName)
        {
            if (typeName == "TargetInk")
            {
                return ConvertLegacyTargetInk((ATSIICore.LegacyImport.TargetInk)target);
            }
            if (typeName == "TargetPaper")
            {
                return ConvertLegacyTargetPaper((ATSIICore.LegacyImport.TargetPaper)target);
            }
            throw new NotImplementedException("Legacy Target Library import not implemented.");
        }
        public object ConvertLegacyTargetLibrary(ATSIICore.LegacyImport.Target[] targetLibrary)
        {
            // The result keeps the input's length and order. Although the method is typed as
            // object, it returns a Targets.Target array.
            ATSIICore.Targets.Target[] retVal = new ATSIICore.Targets.Target[targetLibrary.Length];
            for (int i = 0; i < targetLibrary.Length; i++)
            {
                // The dispatch uses the runtime type's simple name, so a type with any other name,
                // such as a subclass, throws ApplicationException.
                if (targetLibrary[i].GetType().Name == "TargetInk")
                {
                    retVal[i] = ConvertLegacyTargetInk((ATSIICore.LegacyImport.TargetInk)targetLibrary[i]);
                }
                else if (targetLibrary[i].GetType().Name == "TargetPaper")
                {
                    retVal[i] = ConvertLegacyTargetPaper((ATSIICore.LegacyImport.TargetPaper)targetLibrary[i]);
                }
                else
                {
                    throw new ApplicationException("Can not convert type " + targetLibrary[i].GetType().FullName);
                }
            }
            return retVal;
        }
    }
}
