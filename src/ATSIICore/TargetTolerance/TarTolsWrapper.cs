/*
 * Keeps one table of TarTol objects for the front of a sheet and one for the back, each keyed by
 * color name plus attribute type, and routes adds, lookups and OK sheet updates to one of them.
 * Calls without an explicit side ask IJobSheetSide for the current side each time, so the same
 * name can resolve to different objects as the side changes. Every TarTol created here shares the
 * one OKSheetState and OKSheetInkWellState built in the constructor, so switching to the OK sheet
 * or common OK sheet, or deleting it, reaches all of them at once. New entries come from
 * TarTolFactory, and adding an existing key updates its values instead.
 */
using System;
using System.Collections;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.TargetTolerance
{
    [Serializable]
    public class TarTolsWrapper
    {
        /// <summary>
        /// Hashtable key relying on default struct equality: two keys match when both the color
        /// name, compared by string value, and the attribute type are equal.
        /// </summary>
        [Serializable]
        protected struct TarTolKey
        {
            public TarTolKey(string strColorName, EAttributeType attrType)
            {
                m_strColorName = strColorName;
                m_attrType = attrType;
            }

            public override string ToString()
            {
                return "TarTolKey[colorName=" + m_strColorName + ", attrType=" + m_attrType + "]";
            }

            public string m_strColorName;
            public EAttributeType m_attrType;
        }

        /// <summary>
        /// Only the factory is null-checked; the side and tracker are handed on to the state
        /// objects as given.
        /// </summary>
        public TarTolsWrapper(IJobSheetSide jobSheetSide, TarTolFactory tarTolFactory, IJobInkWellsTracker jobInkWellsTracker)
        {
            if (tarTolFactory == null)
                throw new ArgumentNullException("tarTolFactory");
            m_MapUniqueKeyToTarTolTop = new Hashtable();       
            m_MapUniqueKeyToTarTolBottom = new Hashtable();
            m_JobSheetSide = jobSheetSide;
            m_okSheetState = new OKSheetState(jobSheetSide);
            m_okSheetInkWellState = new OKSheetInkWellState(jobInkWellsTracker);
            m_tarTolFactory = tarTolFactory;
        }

        /// <summary>
        /// Leaves the maps, states and side null for a subclass to assign through the protected
        /// fields; the private factory stays null.
        /// </summary>
        protected TarTolsWrapper()
        {
        }

        /// <summary>
        /// The side is taken from the sheet side at call time.
        /// </summary>
        public void AddTarTol(   
            string strUniqueName, 
            EAttributeType eAttributeType, 
            double dDefaultTarget, 
            double dToleranceAction, 
            double dToleranceControl,
            ColorBar.EPatchType patchType,
            int iInkWellNumber,
            DeviceMeasurementCondition measCond)
        {
            AddTarTol(
                strUniqueName,
                eAttributeType,
                dDefaultTarget,
                dToleranceAction,
                dToleranceControl,
                patchType,
                iInkWellNumber,
                m_JobSheetSide.IsSheetFront(),
                measCond);
        }

        /// <summary>
        /// Adds to the chosen side's map or, when the key is already there, updates its target and
        /// tolerances; see the protected AddTarTol.
        /// </summary>
        public virtual void AddTarTol(
            string strUniqueName,
            EAttributeType eAttributeType,
            double dDefaultTarget,
            double dToleranceAction,
            double dToleranceControl,
            ColorBar.EPatchType patchType,
            int iInkWellNumber,
            bool bFront,
            DeviceMeasurementCondition measCond)
        {
            TarTolKey tarTolKey = new TarTolKey(strUniqueName, eAttributeType);
            AddTarTol(
                tarTolKey,
                dDefaultTarget,
                dToleranceAction,
                dToleranceControl,
                bFront,
                GetTarTolMap(bFront),
                patchType,
                iInkWellNumber,
                measCond);
        }

        /// <summary>
        /// Create-only: an existing key is left unchanged, unlike AddTarTol, which updates it.
        /// Always uses the current side.
        /// </summary>
        public void AddTarTolWithDefaults(
            string strUniqueName,
            EAttributeType eAttr,
            TarTol parentTarTol,
            ColorBar.EPatchType ePatchType,
            int iInkWellNumber,
            DeviceMeasurementCondition measCond)
        {
            bool bFront = m_JobSheetSide.IsSheetFront();
            Hashtable tarTolMap = GetTarTolMap(bFront);
            TarTolKey tarTolKey = new TarTolKey(strUniqueName, eAttr);
            if (!tarTolMap.Contains(tarTolKey))
            {
                TarTol tarTol = m_tarTolFactory.CreateSolidTarTolWithDefaults(parentTarTol, m_okSheetState, bFront, ePatchType, m_okSheetInkWellState, iInkWellNumber, measCond);
                tarTolMap.Add(tarTolKey, tarTol);
            }
        }

        /// <summary>
        /// Updates only the current side, and only when the key exists there; the switch to OK
        /// sheet targets happens regardless, and a TarTol without a map still answers with its
        /// numeric target.
        /// </summary>
        public virtual void SetOKSheetTargets(string strColorName, EAttributeType eAttributeType, IntToObjectMap dOKSheetValues)
        {
            TarTolKey tarTolKey = new TarTolKey(strColorName, eAttributeType);
            if (GetTarTolMap().Contains(tarTolKey))
            {
                UpdateExistingTarTolOKSheetTargets(tarTolKey, dOKSheetValues);
            }
            UseOKSheetTargets();
        }

        /// <summary>
        /// Hands the same map object to both sides' TarTols, but only when the key exists on both;
        /// if either side lacks it neither changes, yet the state still switches to the common OK
        /// sheet.
        /// </summary>
        public void SetCommonOKSheetTargets(string strColorName, EAttributeType eAttributeType, IntToObjectMap dOKSheetValues)
        {
            TarTolKey tarTolKey = new TarTolKey(strColorName, eAttributeType);
            if (m_MapUniqueKeyToTarTolTop.Contains(tarTolKey) && m_MapUniqueKeyToTarTolBottom.Contains(tarTolKey))
            {
                UpdateExistingTarTolOKSheetTargetsForBothSides(tarTolKey, dOKSheetValues);
            }
            RunToCommonOKSheet();
        }

        /// <summary>
        /// Clears key-specific targets only on TarTolRetarget entries of the current side before
        /// informing the shared state; the OK sheet maps stored on TarTols are not removed here.
        /// </summary>
        public virtual void OKSheetDeleted()
        {
            foreach (var tarTol in GetTarTolMap(m_JobSheetSide.IsSheetFront()).Values)
            {
                if (tarTol is TarTolRetarget)
                {
                    ((TarTolRetarget)tarTol).ClearSpecificKeyTargets();
                }
            }
            m_okSheetState.OKSheetDeleted();
        }

        /// <summary>
        /// Acts on the shared OKSheetState, so it reaches every TarTol created by this wrapper on
        /// both sides.
        /// </summary>
        public void UseOKSheetTargets()
        {
            m_okSheetState.RunToOKSheet();
        }

        public void RunToCommonOKSheet()
        {
            m_okSheetState.RunToCommonOKSheet();
        }

        public virtual TarTol GetTarTol(string strUniqueName, EAttributeType eAttributeTraitType)
        {
            return GetTarTol(strUniqueName, eAttributeTraitType, m_JobSheetSide.IsSheetFront());
        }

        /// <summary>
        /// The key must already exist on the given side: Hashtable returns null for a missing key,
        /// so the cast passes and the call then throws NullReferenceException.
        /// </summary>
        public virtual void UpdateExistingTarTol(
            string strUniqueName,
            EAttributeType eAttributeTraitType,
            double dDefaultTarget,
            double dToleranceAction,
            double dToleranceControl,
            bool bFront,
            DeviceMeasurementCondition measCond)
        {
            UpdateExistingTarTol(
                new TarTolKey(strUniqueName, eAttributeTraitType),
                dDefaultTarget,
                dToleranceAction,
                dToleranceControl,
                GetTarTolMap(bFront),
                measCond);
        }

        /// <summary>
        /// Throws ApplicationException naming the key when that side has no entry; HasTarTol tests
        /// first without throwing.
        /// </summary>
        public virtual TarTol GetTarTol(string strUniqueName, EAttributeType eAttributeTraitType, bool bFront)
        {
            TarTolKey tarTolKey = new TarTolKey(strUniqueName, eAttributeTraitType);
            return GetTarTol(tarTolKey, GetTarTolMap(bFront));
        }

        /// <summary>
        /// Derives the key name from ink wells and tint percents according to the patch type, then
        /// looks only in the current side's map.
        /// </summary>
        public TarTol GetTarTol(string[] strInkWells, int[] iTintPercents, EAttributeType eAttributeType, ColorBar.EPatchType ePatchType)
        {
            string strColorName = GetCombinedColorNameForColorType(strInkWells, iTintPercents, ePatchType);
            TarTolKey tarTolKey = new TarTolKey(strColorName, eAttributeType);
            return GetTarTol(tarTolKey);
        }

        public virtual bool HasTarTol(string strUniqueName, EAttributeType eAttributeTraitType)
        {
            TarTolKey tarTolKey = new TarTolKey(strUniqueName, eAttributeTraitType);
            return GetTarTolMap().Contains(tarTolKey);
        }

        public virtual bool HasTarTol(string strUniqueName, EAttributeType eAttributeTraitType, bool bFront)
        {
            TarTolKey tarTolKey = new TarTolKey(strUniqueName, eAttributeTraitType);
            return GetTarTolMap(bFront).Contains(tarTolKey);
        }

        /// <summary>
        /// Decides how many names and percents form the name: SOLID and PAPER take the first name
        /// as is, TINT the first name with the first percent, OVERPRINT two names, GRAYSOLID three
        /// names, GRAYTINT three names with three percents. Arrays shorter than that throw
        /// IndexOutOfRangeException and any other patch type throws InvalidColorTypeException.
        /// </summary>
        protected static string GetCombinedColorNameForColorType(string[] arrStrColorNames, int[] arrITintPercents, ColorBar.EPatchType colorType)
        {
            switch (colorType)
            {
                case ColorBar.EPatchType.SOLID:
                    return arrStrColorNames[0];
                case ColorBar.EPatchType.TINT:
                    return TargetColorNamer.CreateCombinedColorName(new string[] { arrStrColorNames[0] }, new int[] { arrITintPercents[0] });
                case ColorBar.EPatchType.OVERPRINT:
                    return TargetColorNamer.CreateCombinedColorName(new string[] { arrStrColorNames[0], arrStrColorNames[1] });
                case ColorBar.EPatchType.PAPER:
                    return arrStrColorNames[0];
                case ColorBar.EPatchType.GRAYSOLID:
                    return TargetColorNamer.CreateCombinedColorName(new string[] { arrStrColorNames[0], arrStrColorNames[1], arrStrColorNames[2] });
                case ColorBar.EPatchType.GRAYTINT:
                    return TargetColorNamer.CreateCombinedColorName(new string[] { arrStrColorNames[0], arrStrColorNames[1], arrStrColorNames[2] }, new int[] { arrITintPercents[0], arrITintPercents[1], arrITintPercents[2] });
                default:
                    throw new InvalidColorTypeException(string.Format("Cannot create unique color name for color type [{0}].", colorType));

            }
        }

        /// <summary>
        /// Does nothing while the shared state reports running to the OK sheet. Otherwise, on the
        /// current side only, resets each listed attribute type to fixed values with action 0.50
        /// and control 0.75 for condition M0, e.g. a density key gets target 1.0 and a brightness
        /// key 100.0. Only entry values change, not the table, so iterating Keys stays valid; other
        /// attribute types are untouched, and a TarTol with no M0 entry throws ApplicationException
        /// partway through.
        /// </summary>
        public void LoadDefaultTargetTolerances()
        {
            if (m_okSheetState.RunningToOKSheet)
            {
                return;
            }

            foreach (TarTolKey tarTolKey in GetTarTolMap().Keys)
            {
                if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DENSITY)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(1.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
                else if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_BRIGHTNESS)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(100.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
                else if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_CIE94)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(0.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
                else if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_CMC)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(0.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
                else if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_DELTAE_LAB)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(0.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
                else if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_GRAYNESS)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(80.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
                else if (tarTolKey.m_attrType == EAttributeType.ATTRIBUTE_HUE_ERROR)
                {
                    ((TarTol)(GetTarTolMap()[tarTolKey])).SetDefaultTarTol(40.0, 0.50, 0.75, DeviceMeasurementCondition.M0);
                }
            }
        }

        /// <summary>
        /// The side is read from IJobSheetSide on each call, not cached.
        /// </summary>
        protected Hashtable GetTarTolMap()
        {
            return GetTarTolMap(m_JobSheetSide.IsSheetFront());
        }

        /// <summary>
        /// Top holds front entries, Bottom holds back entries.
        /// </summary>
        protected Hashtable GetTarTolMap(bool bFront)
        {
            if (bFront)
            {
                return m_MapUniqueKeyToTarTolTop;
            }
            return m_MapUniqueKeyToTarTolBottom;
        }

        /// <summary>
        /// Key absent: a factory-made TarTol bound to the shared states is stored. Key present:
        /// only the target and tolerances for measCond are replaced, while the existing object's
        /// patch type, ink well number and side factor stay as they were.
        /// </summary>
        protected void AddTarTol(
            TarTolKey tarTolKey,
            double dDefaultTarget,
            double dToleranceAction,
            double dToleranceControl,
            bool bIsFront,
            Hashtable tarTolMap,
            ColorBar.EPatchType patchType,
            int iInkWellNumber,
            DeviceMeasurementCondition measCond)
        {
            if (!tarTolMap.Contains(tarTolKey))
            {
                TarTol tarTol = m_tarTolFactory.CreateTarTol(
                    dDefaultTarget,
                    dToleranceAction,
                    dToleranceControl,
                    m_okSheetState,
                    bIsFront,
                    patchType,
                    m_okSheetInkWellState,
                    iInkWellNumber,
                    measCond);
                
                tarTolMap.Add(tarTolKey, tarTol);
            }
            else
            {
                UpdateExistingTarTol(tarTolKey, dDefaultTarget, dToleranceAction, dToleranceControl, tarTolMap, measCond);
            }
        }

        /// <summary>
        /// Static, so it works on whichever map is passed; the TarTol must already hold an entry
        /// for measCondition or SetDefaultTarTol throws.
        /// </summary>
        protected static void UpdateExistingTarTol(
            TarTolKey tarTolKey,
            double dDefaultTarget,
            double dToleranceAction,
            double dToleranceControl,
            Hashtable tarTolMap,
            DeviceMeasurementCondition measCondition)
        {
            ((TarTol)(tarTolMap[tarTolKey])).SetDefaultTarTol(dDefaultTarget, dToleranceAction, dToleranceControl, measCondition);
        }

        /// <summary>
        /// The caller must have checked that the key exists on the current side. After the map is
        /// set, a TarTolRetarget also has its key-specific targets cleared.
        /// </summary>
        protected void UpdateExistingTarTolOKSheetTargets(TarTolKey tarTolKey, IntToObjectMap okSheetTargets)
        {
            TarTol tarTol = (TarTol)(GetTarTolMap()[tarTolKey]);
            tarTol.SetOKTargets(okSheetTargets);
            if (tarTol is TarTolRetarget)
            {
                ((TarTolRetarget)tarTol).ClearSpecificKeyTargets();
            }
        }

        /// <summary>
        /// Both sides receive the same map object, so a later change to it shows on both; unlike
        /// the single-side update, key-specific targets are not cleared.
        /// </summary>
        protected void UpdateExistingTarTolOKSheetTargetsForBothSides(TarTolKey tarTolKey, IntToObjectMap okSheetTargets)
        {
            ((TarTol)(m_MapUniqueKeyToTarTolTop[tarTolKey])).SetOKTargets(okSheetTargets);
            ((TarTol)(m_MapUniqueKeyToTarTolBottom[tarTolKey])).SetOKTargets(okSheetTargets);
        }

        /// <summary>
        /// The protected lookups end here; the message carries the key's ToString with name and
        /// attribute.
        /// </summary>
        protected virtual TarTol GetTarTol(TarTolKey tarTolKey, Hashtable tarTolMap)
        {
            if (tarTolMap.Contains(tarTolKey))
            {
                return (TarTol)(tarTolMap[tarTolKey]);
            }
            throw new ApplicationException($"Could not find TarTol [{tarTolKey}].");
        }

        protected virtual TarTol GetTarTol(TarTolKey tarTolKey)
        {
            return GetTarTol(tarTolKey, GetTarTolMap());
        }

        protected virtual TarTol GetTarTol(TarTolKey tarTolKey, bool isFront)
        {
            return GetTarTol(tarTolKey, GetTarTolMap(isFront));
        }
        
        /// <summary>
        /// Does nothing when that side has no such key or the TarTol is not a TarTolRetarget; the
        /// attribute defaults to density.
        /// </summary>
        public void SetSpecificKeyTargetsForTarTol(string coName, SpecificKeyTargets skts, bool isFront, EAttributeType attr = EAttributeType.ATTRIBUTE_DENSITY)
        {
            if (HasTarTol(coName, attr, isFront))
            {
                var tarTol = GetTarTol(new TarTolKey(coName, attr), isFront);
                if (tarTol is TarTolRetarget)
                    ((TarTolRetarget)tarTol).SetSpecificKeyTargets(skts);
            }
        }

        /// <summary>
        /// Returns false both when no entry exists and when the entry is not a TarTolRetarget, so
        /// false does not tell these apart from a retarget with no target for the zone.
        /// </summary>
        public bool HasKeyTargetForZone(string coName, int zone, bool isFront, EAttributeType attr = EAttributeType.ATTRIBUTE_DENSITY)
        {
            if (HasTarTol(coName, attr, isFront))
            {
                var tarTol = GetTarTol(new TarTolKey(coName, attr), isFront);
                if (tarTol is TarTolRetarget)
                    return ((TarTolRetarget) tarTol).HasSpecificKeyTarget(zone);
            }
            return false;
        }

        /// <summary>
        /// Values are stored as object, so every reader casts back to TarTol.
        /// </summary>
        protected Hashtable m_MapUniqueKeyToTarTolTop;
        protected Hashtable m_MapUniqueKeyToTarTolBottom;
        /// <summary>
        /// The one instance handed to every TarTol created here; assigning a new object to this
        /// field would not reach TarTols already made.
        /// </summary>
        protected OKSheetState m_okSheetState;
        protected OKSheetInkWellState m_okSheetInkWellState;
        protected IJobSheetSide m_JobSheetSide;

        private readonly TarTolFactory m_tarTolFactory;
    }
}
