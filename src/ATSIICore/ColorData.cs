/*
 * Holds one color measurement in up to three forms: spectral reflectances, a CIELAB coordinate and
 * visual, cyan, magenta and yellow densities. It also records the illuminant-observer, density
 * status, calibration space and measurement conditions they belong to. Each form is marked absent
 * by a sentinel: a null reflectance array, a Lab of (-1, -1, -1), or all four densities at -1.
 * GetRefls, GetLab and GetDensity throw ExceptionColorDataNotFound when asked for an absent form.
 * Constructors decide what is derived: a valid spectrum yields Lab and DMax, and densities unless
 * the caller supplies them; Lab-only input yields densities through a reconstructed spectrum;
 * density-only input leaves Lab absent.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using ATSIICore.Calculations;
using ATSIICore.Utility;
using global::Util;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;
using AlraLio.Utility;

namespace ATSIICore
{
    /// <summary>
    /// ColorData is a contingent object. An error will occur in GetRefls if ColorData not initialized with reflectances.
    /// </summary>
    [DataContract]
    public class ColorData : ICloneable
    {
        /// <summary>
        /// Kind of data an instance holds, as GetColorDataType reports it: reflectances take
        /// precedence over Lab, and an instance with neither is reported as densities.
        /// </summary>
        public enum EColorDataType
        {
            EReflectances,
            EColors,
            EDensities
        }

        /// <summary>
        /// Spectral reflectances; null marks them as absent. Lab and density derivation in
        /// SetLabandDensityFromRefls only runs for exactly 31 values, and values are divided by 100
        /// before the DMax calculation.
        /// </summary>
        [DataMember] protected double[] m_darrRefls = null;

        /// <summary>
        /// Starts at (-1, -1, -1), which IsLabCoordNull treats as no Lab; constructors that take no
        /// Lab leave it there.
        /// </summary>
        [DataMember] protected CIELABCOORD m_labCoord = new CIELABCOORD(-1, -1, -1);

        [DataMember] protected EIllumObs m_eIllObsUsed = EIllumObs.EIllum_Invalid;

        [DataMember] protected EDensityStatus m_eDensityStatusUsed = EDensityStatus.EDENSITY_NONE;

        [DataMember] protected ECalSpaceType _calSpaceType = ECalSpaceType.EDefault;

        /// <summary>
        /// Visual density, with -1 as the absent marker; the density set counts as absent only when
        /// V, C, M and Y are all -1.
        /// </summary>
        [DataMember] protected double m_densityV = -1.0;

        [DataMember] protected double m_densityC = -1.0;

        [DataMember] protected double m_densityM = -1.0;

        [DataMember] protected double m_densityY = -1.0;

        /// <summary>
        /// Maximum density, set from reflectances or by the caller. It is not a data member, stays
        /// -1 when neither source supplies it, and GetDensity returns it as is.
        /// </summary>
        protected double m_densityDMax = -1.0;

        /// <summary>
        /// Condition of the colorimetric data; the M1 free and trapped variants are stored here as
        /// M1PartsUnpolarized by SetColorimetricMeasurementCondition.
        /// </summary>
        [DataMember] private DeviceMeasurementCondition _colorimetricMeasurementCondition;

        /// <summary>
        /// Condition of the density values; set explicitly, or copied from the colorimetric
        /// condition when densities are derived from reflectances.
        /// </summary>
        [DataMember] private DeviceMeasurementCondition _densitometricMeasurementCondition;

        /// <summary>
        /// Keeps the specific M1 variant (free or trapped) when one was given; otherwise it stays
        /// Unspecified.
        /// </summary>
        [DataMember] private DeviceMeasurementCondition _M1PartsMeasurementCondition = DeviceMeasurementCondition.Unspecified;


        /// <summary>
        /// Wavelength returned with DMax by MaxDensity.CalcMaxDensity; -1 when DMax was not derived
        /// from reflectances.
        /// </summary>
        protected int m_densityDMaxWL = -1;
        /// <summary>
        /// Spectral constructors default to the enum's zero value; Lab-only and density-only
        /// constructors default to M0PartsUnpolarized.
        /// </summary>
        private const DeviceMeasurementCondition DefaultMeasurementConditionSpectral = default(DeviceMeasurementCondition);
        private const DeviceMeasurementCondition DefaultMeasurementConditionLabOnly = DeviceMeasurementCondition.M0PartsUnpolarized;
        /// <summary>
        /// Palette fields (_pl*) are not data members. A non-null GUID makes IsPantoneLive true,
        /// and a non-null PLColorData supplies the reflectances in place of the array argument.
        /// </summary>
        protected string _plPaletteOID = null;
        protected int _plVersion = 0;
        protected string _plGUID = null;
        protected DateTime? _plExpiration = null;
        protected PLColorData _plColorData = null;

        public ColorData()
        {
        }

        /// <summary>
        /// Spectral constructor: takes the reflectances from plColorData.ItxBands when plColorData
        /// is given, otherwise from darrRefls, and then derives Lab, densities and DMax from them.
        /// A null array or one not 31 long is kept but derives nothing, so Lab and densities stay
        /// at their -1 markers.
        /// </summary>
        public ColorData(double[] darrRefls, EIllumObs illumObs, EDensityStatus densityStatus,
            ECalSpaceType calSpaceType, DeviceMeasurementCondition colorMeasurementCondition, string plPaletteOID = null,
            int plVersion = 0, string plGUID = null, DateTime? plExpiration = null, PLColorData plColorData = null)
        {

            m_darrRefls = plColorData != null
                ? plColorData.ItxBands
                : darrRefls;
            m_eIllObsUsed = illumObs;
            m_eDensityStatusUsed = densityStatus;
            _calSpaceType = calSpaceType;
            _plPaletteOID = plPaletteOID;
            _plVersion = plVersion;
            _plGUID = plGUID;
            _plExpiration = plExpiration;
            _plColorData = plColorData;

            // Must run before the derivation, which passes the stored, collapsed condition on as
            // the densitometric condition; for example, M1PartsUnpolarizedFree arrives there as
            // M1PartsUnpolarized.
            SetColorimetricMeasurementCondition(colorMeasurementCondition);
            //DensitometricMeasurementCondition is determined from the colorMeasurementCondition
            SetLabandDensityFromRefls(m_darrRefls, m_eIllObsUsed, m_eDensityStatusUsed, _colorimetricMeasurementCondition);
        }

        /// <summary>
        /// Collapses the two M1 variants into M1PartsUnpolarized for the colorimetric condition
        /// while remembering the variant. Example: M1PartsUnpolarizedTrapped gives
        /// ColorimetricMeasurementCondition = M1PartsUnpolarized and M1PartsMeasurementCondition =
        /// M1PartsUnpolarizedTrapped. M0PartsUnpolarized is stored unchanged, and the M1 field
        /// keeps its Unspecified initial value.
        /// </summary>
        private void SetColorimetricMeasurementCondition(DeviceMeasurementCondition colorMeasurementCondition)
        {
            if (colorMeasurementCondition.In(DeviceMeasurementCondition.M1PartsUnpolarizedFree,
                DeviceMeasurementCondition.M1PartsUnpolarizedTrapped))
            {
                /* When M1PartsUnpolarizedFree or M1PartsUnpolarizedTrapped is used as colorMeasurementCondition then set
                 _M1PartsMeasurementCondition with colorMeasurementCondition and set colorMeasurementCondition with
                 DeviceMeasurementCondition.M1PartsUnpolarized
                */
                _colorimetricMeasurementCondition = DeviceMeasurementCondition.M1PartsUnpolarized;
                _M1PartsMeasurementCondition = colorMeasurementCondition;
            }
            else
            {
                _colorimetricMeasurementCondition = colorMeasurementCondition;
            }
        }


        /// <summary>
        /// Same as the spectral constructor above, with the colorimetric condition set to the
        /// enum's zero value.
        /// </summary>
        public ColorData(double[] darrRefls, EIllumObs illumObs, EDensityStatus densityStatus,
            ECalSpaceType calSpaceType, string plPaletteOID = null, int plVersion = 0, string plGUID = null,
            DateTime? plExpiration = null, PLColorData plColorData = null) : this(darrRefls, illumObs, densityStatus, calSpaceType,
                DefaultMeasurementConditionSpectral, plPaletteOID, plVersion, plGUID, plExpiration, plColorData)
        {
        }

        /// <summary>
        /// Stores Lab and densities exactly as given, with no derivation and no reflectances, so
        /// GetColorDataType reports EColors unless the Lab is the (-1, -1, -1) marker. DMax comes
        /// from the caller, and its wavelength stays -1.
        /// </summary>
        public ColorData(CIELABCOORD labCoord, double dDensityVisual, double dDensityCyan, double dDensityMagenta,
            double dDensityYellow, double dDensityMax, EIllumObs illumObs, EDensityStatus densityStatus,
            ECalSpaceType calSpaceType, DeviceMeasurementCondition colorimetricCondition = DefaultMeasurementConditionLabOnly,
            DeviceMeasurementCondition densitometricCondition = DefaultMeasurementConditionLabOnly)
        {
            SetColorimetricMeasurementCondition(colorimetricCondition);
            _densitometricMeasurementCondition = densitometricCondition;
            FillLabValues(labCoord, illumObs);
            FillDensityValues(dDensityVisual, dDensityCyan, dDensityMagenta,
                dDensityYellow, densityStatus, calSpaceType, densitometricCondition);
            m_densityDMax = dDensityMax;
        }

        /// <summary>
        ///     Full constructor with spectral and density data
        /// </summary>
        public ColorData(double[] darrRefls,
            double dDensityVisual, double dDensityCyan, double dDensityMagenta, double dDensityYellow,
            EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType,
            DeviceMeasurementCondition colorMeasurementCondition, DeviceMeasurementCondition densMeasurementCondition, string plPaletteOID = null,
            int plVersion = 0, string plGUID = null, DateTime? plExpiration = null, PLColorData plColorData = null)
        {
            m_darrRefls = plColorData != null
                ? plColorData.ItxBands
                : darrRefls;
            m_eIllObsUsed = illumObs;
            m_eDensityStatusUsed = densityStatus;
            _calSpaceType = calSpaceType;
            SetColorimetricMeasurementCondition(colorMeasurementCondition);
            _plPaletteOID = plPaletteOID;
            _plVersion = plVersion;
            _plGUID = plGUID;
            _plExpiration = plExpiration;
            _plColorData = plColorData;
            // Densities come from the caller and are not recomputed from the reflectances, even
            // when those are valid.
            FillDensityValues(dDensityVisual, dDensityCyan, dDensityMagenta, dDensityYellow, densityStatus, calSpaceType,
                densMeasurementCondition);
            // When ColorUtility.HasValidReflectanceData rejects the array, it is dropped so the
            // instance reports no reflectances, and Lab and DMax stay at -1.
            if (ColorUtility.HasValidReflectanceData(m_darrRefls))
            {
                MaxDensityWL mdwl = MaxDensityFromScaledRefls(m_darrRefls);
                m_densityDMax = mdwl.Density;
                m_densityDMaxWL = mdwl.Wavelength;
                SetLabFromRefls(m_darrRefls, m_eIllObsUsed);
            }
            else
            {
                m_darrRefls = null;
            }
        }

        /// <summary>
        ///     Constructor with LAB and Density data
        /// </summary>
        public ColorData(CIELABCOORD labCoord, EIllumObs illumObs, EDensityStatus densityStatus,
            ECalSpaceType calSpaceType) : this(labCoord, illumObs, densityStatus, calSpaceType,
                DefaultMeasurementConditionLabOnly)
        {
        }

        /// <summary>
        /// Lab-only constructor: densities are estimated from a reflectance rebuilt from the Lab,
        /// but that reflectance is not kept, so the type stays EColors. The raw condition argument,
        /// not the collapsed one, becomes the densitometric condition. Passing
        /// M1PartsUnpolarizedFree therefore leaves the colorimetric condition at M1PartsUnpolarized
        /// and the densitometric condition at M1PartsUnpolarizedFree.
        /// </summary>
        public ColorData(CIELABCOORD labCoord, EIllumObs illumObs, EDensityStatus densityStatus,
            ECalSpaceType calSpaceType, DeviceMeasurementCondition colorMeasurementCondition)
        {
            SetColorimetricMeasurementCondition(colorMeasurementCondition);
            FillLabValues(labCoord, illumObs);
            m_eDensityStatusUsed = densityStatus;
            _calSpaceType = calSpaceType;

            //Init the Density from the LAB data
            SetDensityFromLab(m_labCoord, m_eIllObsUsed, m_eDensityStatusUsed, colorMeasurementCondition);
        }

        /// <summary>
        /// Overwrites only Lab and the illuminant-observer; densities and reflectances are not
        /// updated to match.
        /// </summary>
        public void FillLabValues(CIELABCOORD labCoord, EIllumObs illumObs)
        {
            m_labCoord = labCoord;
            m_eIllObsUsed = illumObs;
        }

        /// <summary>
        /// Density-only constructor with a caller-supplied DMax; Lab stays at its marker and
        /// reflectances stay null, so the type is EDensities.
        /// </summary>
        public ColorData(double dDensityVisual, double dDensityCyan, double dDensityMagenta, double dDensityYellow,
            double dDensityMax, EDensityStatus densityStatus, ECalSpaceType calSpaceType, DeviceMeasurementCondition densitometricMeasurementCondition)
        {
            FillDensityValues(dDensityVisual, dDensityCyan, dDensityMagenta, dDensityYellow, densityStatus, calSpaceType, densitometricMeasurementCondition);
            m_densityDMax = dDensityMax;
        }

        /// <summary>
        ///     Constructor with Just Density (No Lab or Reflectance).
        /// </summary>
        public ColorData(double dDensityVisual, double dDensityCyan, double dDensityMagenta, double dDensityYellow,
            EDensityStatus densityStatus, ECalSpaceType calSpaceType)
        {
            // Uses M0PartsUnpolarized as the densitometric condition; DMax and its wavelength stay
            // -1.
            FillDensityValues(dDensityVisual, dDensityCyan, dDensityMagenta, dDensityYellow, densityStatus, calSpaceType, DefaultMeasurementConditionLabOnly);
        }

        /// <summary>
        /// Like the previous constructor but with an explicit densitometric condition; the
        /// colorimetric condition is left at the enum's zero value.
        /// </summary>
        public ColorData(double dDensityVisual, double dDensityCyan, double dDensityMagenta, double dDensityYellow,
            EDensityStatus densityStatus, ECalSpaceType calSpaceType, DeviceMeasurementCondition densityMeasurementCondition)
        {
            FillDensityValues(dDensityVisual, dDensityCyan, dDensityMagenta, dDensityYellow, densityStatus, calSpaceType, densityMeasurementCondition);
        }


        /// <summary>
        /// Moves reflectance data into another calibration space. Only EReflectances data is
        /// accepted, and a call with the current space returns without change. Otherwise the
        /// spectrum is transformed, the new space recorded and Lab recomputed. Densities and DMax
        /// are not recomputed, so they keep the values derived in the old space.
        /// </summary>
        public virtual void TransformToCalibrationSpace(IXRCalSpaceTransform transform, ECalSpaceType newCalSpace)
        {
            if (GetColorDataType() != EColorDataType.EReflectances)
            {
                throw new ApplicationException("Only ColorData with reflectance data can be transformed to a new calibration standard");
            }
            if (GetCalibrationSpaceType() == newCalSpace)
            {
                return;
            }

            m_darrRefls = transform.TransformSpectralData(m_darrRefls, GetCalibrationSpaceType(), newCalSpace, false);
            _calSpaceType = newCalSpace;
            SetLabFromRefls(m_darrRefls, m_eIllObsUsed);
        }

        /// <summary>
        /// Restores every stored value as given, with no validation or derivation; DMax and its
        /// wavelength stay -1, and the M1 variant is split out as in the other constructors.
        /// </summary>
        public ColorData(double[] refls, ECalSpaceType calSpaceType, DeviceMeasurementCondition colorimetricMeasurementCondition,
            DeviceMeasurementCondition densitometricMeasurementCondition, double densityV, double densityM, double densityC,
            double densityY, EDensityStatus densityStatusUsed, EIllumObs eIllObsUsed, CIELABCOORD labCoord)
        {
            m_darrRefls = refls;
            _calSpaceType = calSpaceType;

            SetColorimetricMeasurementCondition(colorimetricMeasurementCondition);
            _densitometricMeasurementCondition = densitometricMeasurementCondition;
            m_densityV = densityV;
            m_densityC = densityC;
            m_densityM = densityM;
            m_densityY = densityY;
            m_eDensityStatusUsed = densityStatusUsed;
            m_eIllObsUsed = eIllObsUsed;
            m_labCoord = labCoord;
        }

        /// <summary>
        /// Sets the four densities and their condition, then the density status and calibration
        /// space; density-based constructors record their calibration space through this method.
        /// </summary>
        private void FillDensityValues(double dDensityVisual, double dDensityCyan, double dDensityMagenta, double dDensityYellow, EDensityStatus densityStatus,
            ECalSpaceType calSpaceType, DeviceMeasurementCondition measurementCondition)
        {
            FillDensityVCMYValues(dDensityVisual, dDensityCyan, dDensityMagenta, dDensityYellow, measurementCondition);
            m_eDensityStatusUsed = densityStatus;
            _calSpaceType = calSpaceType;
        }

        /// <summary>
        /// Writes the four densities and the condition they were measured under; status and DMax
        /// are left to callers.
        /// </summary>
        private void FillDensityVCMYValues(double dDensityVisual, double dDensityCyan, double dDensityMagenta,
            double dDensityYellow, DeviceMeasurementCondition measurementCondition)
        {
            _densitometricMeasurementCondition = measurementCondition;
            m_densityV = dDensityVisual;
            m_densityC = dDensityCyan;
            m_densityM = dDensityMagenta;
            m_densityY = dDensityYellow;
        }

        [Serializable]
        public class ColorDataNull : ColorData
        {
            public ColorDataNull() : base(null, EIllumObs.EIllum_Invalid, EDensityStatus.EDENSITY_NONE,
                ECalSpaceType.EDefault)
            {
            }
        }

        /// <summary>
        /// Single shared instance returned by GetNull and used by IsNull for comparison.
        /// </summary>
        private static readonly ColorDataNull TheNullObject = new ColorDataNull();

        public static ColorDataNull GetNull()
        {
            return TheNullObject;
        }

        /// <summary>
        ///     This method determines if this ColorData instance is a NULLObject.
        /// </summary>
        /// <returns> True if <see cref="ColorDataNull" />; False for normal <see cref="ColorData" />. </returns>
        public bool IsNull()
        {
            // Uses the overridden value Equals, so any instance that Equals finds equal to
            // TheNullObject counts as null, not only that object itself.
            if (Equals(this, TheNullObject))
            {
                return true;
            }

            return false;
        }

        #region Gets

        public virtual EIllumObs GetIllumObs()
        {
            return m_eIllObsUsed;
        }

        public void SetIllumObs(EIllumObs illumObs)
        {
            m_eIllObsUsed = illumObs;
        }

        public virtual bool IsReflsAvailable()
        {
            return (IsReflsNull() == false);
        }

        public virtual bool IsLabAvailable()
        {
            return (IsLabCoordNull() == false);
        }

        public bool IsDensityAvailable()
        {
            return (IsDensityNull() == false);
        }

        public bool IsPantoneLive()
        {
            return _plGUID != null;
        }

        public bool IsPantoneLiveExpired()
        {
            // A missing expiration never expires; otherwise it is compared with the local
            // DateTime.Now, so an expiration one second in the past returns true.
            return _plExpiration.HasValue && _plExpiration < DateTime.Now;
        }

        public DeviceMeasurementCondition ColorimetricMeasurementCondition =>
            _colorimetricMeasurementCondition;

        public DeviceMeasurementCondition DensitometricMeasurementCondition =>
            _densitometricMeasurementCondition;

        public DeviceMeasurementCondition M1PartsMeasurementCondition => _M1PartsMeasurementCondition;

        public PLColorData PantoneLiveColorData => _plColorData;

        /// <summary>
        /// Returns the stored array itself, so changes made by the caller alter this instance;
        /// Clone gives an independent copy.
        /// </summary>
        public virtual double[] GetRefls()
        {
            if (IsReflsNull())
            {
                throw new ExceptionColorDataNotFound(
                    ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                        .GetString("ColorData does not contain reflectances for this ColorData instance"));
            }

            return m_darrRefls;
        }

        public double GetRefls(int iWavelengthIndex)
        {
            if (IsReflsNull())
            {
                throw new ExceptionColorDataNotFound(
                    ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                        .GetString("ColorData does not contain reflectances for this ColorData instance"));
            }

            // An index outside the array throws IndexOutOfRangeException rather than
            // ExceptionColorDataNotFound.
            return m_darrRefls[iWavelengthIndex];
        }

        public virtual CIELABCOORD GetLab()
        {
            if (IsLabCoordNull())
            {
                throw new ExceptionColorDataNotFound(
                    ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                        .GetString("ColorData does not contain LAB data for this ColorData instance"));
            }

            return m_labCoord;
        }

        public DENSITYSTRUCT_NS GetDensity()
        {
            if (IsDensityNull())
            {
                throw new ExceptionColorDataNotFound(
                    ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                        .GetString("ColorData does not contain density data for this ColorData instance"));
            }

            // Only V, C, M and Y are copied, and the seven further slots are filled with -1. DMax
            // and its wavelength may still be -1 when they were never set.
            DENSITYSTRUCT_NS density = new DENSITYSTRUCT_NS(m_densityV, m_densityC, m_densityM, m_densityY, -1, -1, -1,
                -1, -1, -1, -1);
            density.dMax = m_densityDMax;
            density.dMaxWL = m_densityDMaxWL;

            return density;
        }

        /// <summary>
        /// Each channel, DMax included, is guarded by the same all-four-densities check. A single
        /// channel at -1 is therefore returned as -1, and DMax may be returned as -1. Responses
        /// other than the five listed throw.
        /// </summary>
        public double GetDensity(EDensityResponse densityResponse)
        {
            switch (densityResponse)
            {
                case EDensityResponse.EVisualResponse:
                    if (IsDensityNull())
                    {
                        throw new ExceptionColorDataNotFound(
                            ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                                .GetString("ColorData does not contain Visual Density data for this ColorData instance"));
                    }
                    else
                    {
                        return m_densityV;
                    }
                case EDensityResponse.ECyanDensityResponse:
                    if (IsDensityNull())
                    {
                        throw new ExceptionColorDataNotFound(
                            ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                                .GetString("ColorData does not contain Cyan Density data for this ColorData instance"));
                    }
                    else
                    {
                        return m_densityC;
                    }
                case EDensityResponse.EMagentaDensityResponse:
                    if (IsDensityNull())
                    {
                        throw new ExceptionColorDataNotFound(
                            ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                                .GetString("ColorData does not contain Magenta Density data for this ColorData instance"));
                    }
                    else
                    {
                        return m_densityM;
                    }
                case EDensityResponse.EYellowDensityResponse:
                    if (IsDensityNull())
                    {
                        throw new ExceptionColorDataNotFound(
                            ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                                .GetString("ColorData does not contain Yellow Density data for this ColorData instance"));
                    }
                    else
                    {
                        return m_densityY;
                    }
                case EDensityResponse.EDMax:
                    if (IsDensityNull())
                    {
                        throw new ExceptionColorDataNotFound(
                            ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                                .GetString("ColorData does not contain DMax Density data for this ColorData instance"));
                    }
                    else
                    {
                        return m_densityDMax;
                    }
                default:
                    throw new ExceptionColorDataNotFound(
                        ResourceBundleColorLibIIIEx.GetResourceBundleColorLibIIIEx()
                            .GetString("ColorData does not contain density data for " + "this ColorData instance"));
            }
        }

        public EDensityStatus GetDensityStatus()
        {
            return m_eDensityStatusUsed;
        }

        public void SetDensityStatus(EDensityStatus densityStatus)
        {
            m_eDensityStatusUsed = densityStatus;
        }

        public ECalSpaceType GetCalibrationSpaceType()
        {
            return _calSpaceType;
        }

        public void SetCalibrationSpaceType(ECalSpaceType newCalSpaceType)
        {
            _calSpaceType = newCalSpaceType;
        }

        #endregion Gets

        #region Misc Methods

        #region Clone

        /// <summary>
        /// MemberwiseClone copies every field. The reflectance array is then cloned so the copy
        /// does not share it, and the Lab is rebuilt from its L, a and b when present.
        /// </summary>
        public object Clone()
        {
            ColorData cdNew;

            cdNew = (ColorData) MemberwiseClone();

            if (m_darrRefls != null)
            {
                cdNew.m_darrRefls = (double[]) m_darrRefls.Clone();
            }

            if (IsLabCoordNull() == false)
            {
                cdNew.m_labCoord = new CIELABCOORD(m_labCoord.L, m_labCoord.a, m_labCoord.b);
            }

            return (cdNew);
        }

        #endregion Clone

        #region Equals

        /// <summary>
        /// Compares reflectances through Compare.ArrayOneDimension and Lab and V/C/M/Y densities
        /// with a tolerance of 0.0001 passed to Compare.IsEqual. Illuminant-observer, density
        /// status, calibration space and both measurement conditions must match exactly. DMax, the
        /// M1 variant and the palette fields are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            ColorData colorData = obj as ColorData;
            if (colorData == null)
            {
                return false;
            }
            return (Compare.ArrayOneDimension(m_darrRefls, colorData.m_darrRefls) &&
                    Compare.IsEqual(m_labCoord.L, colorData.m_labCoord.L, 0.0001) &&
                    Compare.IsEqual(m_labCoord.a, colorData.m_labCoord.a, 0.0001) &&
                    Compare.IsEqual(m_labCoord.b, colorData.m_labCoord.b, 0.0001) &&
                    Compare.IsEqual(m_densityV, colorData.m_densityV, 0.0001) &&
                    Compare.IsEqual(m_densityC, colorData.m_densityC, 0.0001) &&
                    Compare.IsEqual(m_densityM, colorData.m_densityM, 0.0001) &&
                    Compare.IsEqual(m_densityY, colorData.m_densityY, 0.0001) && m_eIllObsUsed == colorData.m_eIllObsUsed &&
                    m_eDensityStatusUsed == colorData.m_eDensityStatusUsed &&
                    _calSpaceType == colorData.GetCalibrationSpaceType() && ColorimetricMeasurementCondition == colorData.ColorimetricMeasurementCondition && DensitometricMeasurementCondition == colorData.DensitometricMeasurementCondition);
        }


        /// <summary>
        /// Mixes the same fields as Equals except the reflectances, for which only the array length
        /// is used; each step multiplies by 397 and XORs in the next hash.
        /// </summary>
        public override int GetHashCode()
        {
            return
                ((((((((
                      ((m_darrRefls != null ? m_darrRefls.Length : 0) * 397 ^ m_labCoord.GetHashCode()) * 397 ^
                      m_eIllObsUsed.GetHashCode()) * 397 ^ m_eDensityStatusUsed.GetHashCode()) * 397 ^
                  _calSpaceType.GetHashCode()) * 397 ^ m_densityV.GetHashCode()) * 397 ^ m_densityC.GetHashCode()) *
                397 ^ m_densityM.GetHashCode()) * 397 ^ m_densityY.GetHashCode()) * 397 ^ ColorimetricMeasurementCondition.GetHashCode()) * 397 ^ DensitometricMeasurementCondition.GetHashCode();
        }

        #endregion Equals

        #region Null Methods

        protected bool IsReflsNull()
        {
            if (m_darrRefls == null)
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Lab is absent only when all three components equal -1; a Lab with just L at -1 counts as
        /// present.
        /// </summary>
        protected bool IsLabCoordNull()
        {
            if ((Compare.IsEqual(-1, m_labCoord.L)) && (Compare.IsEqual(-1, m_labCoord.a)) &&
                (Compare.IsEqual(-1, m_labCoord.b)))
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Density is absent only when V, C, M and Y are all -1; any other value in one channel
        /// makes the whole set present.
        /// </summary>
        protected bool IsDensityNull()
        {
            if ((Compare.IsEqual(-1, m_densityV)) && (Compare.IsEqual(-1, m_densityC)) &&
                (Compare.IsEqual(-1, m_densityM)) && (Compare.IsEqual(-1, m_densityY)))
            {
                return (true);
            }

            return (false);
        }

        #endregion Null Methods

        /// <summary>
        /// Picks the richest form: reflectances first, then Lab, else densities. The null object
        /// has neither reflectances nor Lab, so it reports EDensities even though its densities are
        /// absent too.
        /// </summary>
        public virtual EColorDataType GetColorDataType()
        {
            if (IsReflsAvailable())
            {
                return (EColorDataType.EReflectances);
            }
            if (IsLabAvailable())
            {
                return (EColorDataType.EColors);
            }

            return (EColorDataType.EDensities);
        }

        #endregion Misc Methods

        /// <summary>
        /// Derives Lab, the four densities and DMax from a 31-value spectrum and reuses the
        /// colorimetric condition as the densitometric one. For null or other lengths only that
        /// condition is copied, and Lab, densities and DMax keep their previous values.
        /// </summary>
        protected void SetLabandDensityFromRefls(double[] darrRefls, EIllumObs illumObs, EDensityStatus densityStatus, DeviceMeasurementCondition colorimetricMeasurementCondition)
        {
            if (darrRefls == null || darrRefls.Length != 31)
            {
                _densitometricMeasurementCondition = colorimetricMeasurementCondition;
                return;
            }
            SetLabFromRefls(darrRefls, illumObs);
            DeviceMeasurementCondition condition = colorimetricMeasurementCondition;
            DENSITYSTRUCT density = GetDensityStruct(darrRefls, null, densityStatus, illumObs);
            FillDensityVCMYValues(density.v, density.c, density.m, density.y, condition);
            var mdwl = MaxDensityFromScaledRefls(darrRefls);
            m_densityDMax = mdwl.Density;
            m_densityDMaxWL = mdwl.Wavelength;
        }

        /// <summary>
        /// Scales every reflectance by 1/100 before MaxDensity.CalcMaxDensity (for example, 45.0
        /// becomes 0.45) and returns its density and wavelength.
        /// </summary>
        private MaxDensityWL MaxDensityFromScaledRefls(double[] darrRefls)
        {
            return MaxDensity.CalcMaxDensity(darrRefls.Select(refl => refl / 100.0).ToArray());
        }

        /// <summary>
        /// Replaces only the Lab; callers that change the reflectances rely on it to keep Lab in
        /// step, while densities stay as they were.
        /// </summary>
        public virtual void SetLabFromRefls(double[] dRefls, EIllumObs illumObs)
        {
            m_labCoord = ColorLib.ReflToCIELab(dRefls, illumObs);
        }

        /// <summary>
        /// Estimates densities for Lab-only data by converting the Lab to a reflectance and reading
        /// densities from it, clamped by GetDensityStruct. The rebuilt reflectance is discarded and
        /// DMax is not set.
        /// </summary>
        protected void SetDensityFromLab(CIELABCOORD lab, EIllumObs illumObs, EDensityStatus densityStatus, DeviceMeasurementCondition measurementCondition)
        {
            double[] refl = ColorLibIIIEx.LabToRefl(lab, illumObs);
            _densitometricMeasurementCondition = measurementCondition;
            DENSITYSTRUCT density = GetDensityStruct(refl, null, densityStatus, illumObs);
            FillDensityVCMYValues(density.v, density.c, density.m, density.y, measurementCondition);
        }

        /// <summary>
        /// Computes densities with no paper reference, since both callers pass null, and clamps
        /// each negative channel to 0; a cyan of -0.02 is stored as 0. Derived densities are thus
        /// never the -1 marker.
        /// </summary>
        protected virtual DENSITYSTRUCT GetDensityStruct(double[] dRefls, double[] paper, EDensityStatus densityStatus, EIllumObs illumObs)
        {
            DENSITYSTRUCT dValues = ColorLib.ReflToDensities(dRefls, paper, densityStatus);

            //Validate Density has valid values, set to 0 if it doesn't
            if (dValues.v < 0)
                dValues.v = 0;
            if (dValues.c < 0)
                dValues.c = 0;
            if (dValues.m < 0)
                dValues.m = 0;
            if (dValues.y < 0)
                dValues.y = 0;

            return (dValues);
        }
    }
}
