using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.ColorContainer;
using AlraLio.CxF;
using ATSIICore.Targets;
using System.Diagnostics.CodeAnalysis;

namespace ATSIICore.Inks
{
    /// <summary>
    /// This class is used to compare two <see cref="TInkWellChangeInstruction"/> instances.
    /// </summary>
    public class ComparerTInkWellChangeInstruction : IComparer
    {
        /// <summary>
        /// Creates a new instance of the ComparerTInkWellChangeInstruction class.
        /// </summary>
        public ComparerTInkWellChangeInstruction()
        {
        }

        /// <summary>
        /// Compares two TInkWellChangeInstruction instances together. The order of the two objects when
        /// comparing is in descending order of the InkWellAction.
        /// </summary>
        /// <param name="x">One TInkWellChangeInstruction instance to be compared.</param>
        /// <param name="y">Other TInkWellChangeInstruction instance to be compared.</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            // Either argument that is not a TInkWellChangeInstruction throws InvalidCastException
            // here, and a null one throws NullReferenceException when InkWellAction is read.
            TInkWellChangeInstruction a, b;

            a = (TInkWellChangeInstruction)x;
            b = (TInkWellChangeInstruction)y;

            // The result follows Enum.CompareTo, so instructions are ordered by the numeric values
            // of EInkWellAction.
            EInkWellAction xInstruction = a.InkWellAction, yInstruction = b.InkWellAction;
            return xInstruction.CompareTo(yInstruction);
        }
    }

    /// <summary>
    /// This class defines an ink in the application. Some information about the Certified List, if the ink belongs to an
    /// official one should be stored here.
    /// </summary>
    [Serializable()]
    public class Ink : IColorContainer, ICloneable
    {
        private string _inkUniqueName;
        /// <summary>
        /// Set once from the color group's Name in the constructor; the ColorLibraryName setter
        /// changes only this copy, so GetColorGroupName() can differ from GetColorGroup().Name.
        /// </summary>
        private string _colorLibraryName;
        private readonly TemplateColorGroup _colorGroup;
        private IList<ColorData> _colorData;

        /// <summary>
        /// The Ink constructor.
        /// </summary>
        /// <param name="inkUniqueName">The ink name.</param>
        /// <param name="colorGroup">The color group the ink belongs to.</param>
        /// <param name="plVersion">The PLive Version number associate with the ink. Optional - use 0 if not relevant</param>
        /// <param name="plGUID">The PLive GUID associated with the ink. Optional - use null if not relevant</param>
        /// <param name="densityResponse">The ink's density response.</param>
        /// <param name="colorDatas">The ink's color data.</param>
        /// <param name="standardType">The source from were this ink comes from</param>
        public Ink( string inkUniqueName, TemplateColorGroup colorGroup, int plVersion, string plGUID, EDensityResponse densityResponse, IList<ColorData> colorDatas, EStandardType standardType )
        {
            _inkUniqueName = inkUniqueName;

            _colorGroup = colorGroup;
            // colorGroup must not be null, otherwise reading Name throws NullReferenceException.
            _colorLibraryName = colorGroup.Name;

            PLVersion = plVersion;
            PLGUID = plGUID;
            PLExpiration = PLExpiration;
            DensityResponse = densityResponse;
            // The list reference is stored as given, so later changes the caller makes to it show
            // up in this ink.
            _colorData = colorDatas;
            StandardType = standardType;
        }

        /// <summary>
        /// Creates an ink from a target, so that it can be used as an ink well with the proof
        /// </summary>
        public Ink( TargetColor tc )
            :
            this( tc.ColorName, tc.ColorGroup, tc.PLVersion, tc.PLGUID, tc.DensityResponse, tc.ColorDataList, tc.StandardType )
        {
        }

        /// <summary>
        /// Protected default constructor used by SSXML NCBSerialization. Do not change this ctor's accessor unless you
        /// re generating SSXML serialization factories.
        /// </summary>
        protected Ink()
        {
        }

        #region ICloneable Members

        /// <summary>
        /// Performs a deep copy of the Ink object.
        /// </summary>
        /// <returns>A deep copy of the Ink object.</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field shallowly, so the clone shares _colorGroup and
            // the name strings with this ink.
            Ink result = (Ink)this.MemberwiseClone();

            // Clone _colorData
            // ------------------
            if ( this._colorData == null )
            {
                result._colorData = null;
            }
            else
            {
                // The clone gets its own list, so adding or removing entries on one ink does not
                // affect the other. The ColorData items themselves are added as they are, not
                // cloned.
                result._colorData = new List<ColorData>();

                // This goes through the virtual GetInkColorList, so a subclass override decides
                // which entries are copied.
                foreach ( ColorData colorData in this.GetInkColorList() )
                {
                    result._colorData.Add( colorData );
                }
            } 

            return result;
        }

        #endregion

        #region Ink class wide methods
        /// <summary>
        /// Returns a default, or empty, instance of an Ink.
        /// </summary>
        /// <returns>The default Ink instance.</returns>
        public static Ink CreateDefaultInk( TemplateColorGroup colorGroup )
        {
            // 31 entries, all equal to 100, giving a flat curve for a new ink that has no measured
            // data yet.
            double[] sampleData = new double[] {100, 100, 100, 100, 100, 100, 
                                            100, 100, 100, 100, 100,100,
                                            100, 100, 100, 100, 100, 100,
                                            100, 100, 100, 100, 100, 100,
                                            100, 100, 100, 100, 100, 100, 
                                            100 };
            ColorData cd = new ColorData( sampleData, EIllumObs.D50_2DEG, EDensityStatus.DIN_16536_STATUS_E, ECalSpaceType.NONE );

            // Version 0 and a null GUID mean the ink has no PLive link, as the constructor
            // documents. The color data is a fixed-size array, so adding to it through
            // GetInkColorList throws NotSupportedException.
            return new Ink( ResourceBundleATSIICore.GetResourceBundle().GetString( "New Ink Name" ),
                                    colorGroup, 0, null, EDensityResponse.PREVIEW, new ColorData[] { cd }, EStandardType.NONE );
        }
        #endregion

        #region IColorContainer Members

        /// <summary>
        /// An ink's unique name.
        /// </summary>
        public virtual string InkUniqueName
        {
            get
            {
                return _inkUniqueName;
            }
            set
            {
                _inkUniqueName = value;
            }
        }

        /// <summary>
        /// Returns the ink's unique name.
        /// </summary>
        /// <returns>The ink's unique name.</returns>
        public virtual string GetColorName()
        {
            return _inkUniqueName;
        }
        /// <summary>
        /// The color library associated with the ink
        /// </summary>
        public string ColorLibraryName
        {
            get
            {
                return _colorLibraryName;
            }
            set
            {
                _colorLibraryName = value;
            }
        }

        /// <summary>
        /// Gets the ink's color group / library (e.g. "HKS B");
        /// </summary>
        /// <returns></returns>
        public string GetColorGroupName()
        {
            return _colorLibraryName;
        }

        /// <summary>
        /// Retrieves the ColorGroup
        /// </summary>
        /// <returns>The color group of this ink</returns>
        public TemplateColorGroup GetColorGroup()
        {
            return _colorGroup;
        }

        /// <summary>
        /// Returns the ink's first color data.
        /// </summary>
        /// <returns>ColorData</returns>
        public virtual ColorData GetInkColor()
        {
            // The list must hold at least one entry. An empty list throws an index exception and a
            // null list throws NullReferenceException.
            return _colorData[0];
        }

        /// <summary>
        /// Returns the ink's color data for the given measurement condition.
        /// </summary>
        /// <returns>ColorData</returns>
        public virtual ColorData GetInkColor( DeviceMeasurementCondition meascond )
        {
            // First throws InvalidOperationException when no entry matches. Call HasColorDataFor
            // first if the condition may be absent.
            return _colorData.Where( cd => cd.ColorimetricMeasurementCondition == meascond ).First();
        }

        /// <summary>
        /// Returns the ink's displayable color.
        /// </summary>
        /// <returns>The ink's color.</returns>
        public virtual Color GetColor()
        {
            // This uses the first entry, so it has the same non-empty precondition as
            // GetInkColor().
            return global::Util.ColorUtility.GetDisplayColor( _colorData[0] );
        }

        /// <summary>
        /// Returns an array of colors defining the ink.
        /// </summary>
        /// <returns>The color for the ink.</returns>
        public virtual IList<ColorData> GetInkColorList()
        {
            // This returns the internal list itself, not a copy. Changes made through it change
            // this ink.
            return _colorData;
        }

        /// <summary>
        /// The palette OID
        /// </summary>
        public string PLPaletteOID
        {
            get;
            private set;
        }

        /// <summary>
        /// PLVersion that this ink is from, if applicable.
        /// </summary>
        public int PLVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// PLGUID that this ink is from, if applicable.
        /// </summary>
        public string PLGUID
        {
            get;
            private set;
        }

        /// <summary>
        /// Expiration datetime of the ink's PLVersion, if applicable.
        /// </summary>
        public System.Nullable<DateTime> PLExpiration
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the ink's density response.
        /// </summary>
        public EDensityResponse DensityResponse
        {
            get;
            private set;
        }

        /// <summary>
        /// From which standard does this ink come from
        /// </summary>
        public virtual EStandardType StandardType
        {
            get;
            private set;
        }

        #endregion

        #region Overriden Methods
        public override string ToString()
        {
            return InkUniqueName;
        }

        public override bool Equals(Object obj)
        {
            // obj must be an Ink. Any other type throws InvalidCastException, and null throws
            // NullReferenceException on the next line.
            Ink tmp = (Ink)obj;
            // The name comparison is case-sensitive. The cheap scalar checks run before the
            // element-wise color data comparison.
            if (this.InkUniqueName.Equals(tmp.InkUniqueName) && this.GetColorGroupName() == tmp.GetColorGroupName())
            {
                if (this.DensityResponse == tmp.DensityResponse)
                {
                    if (this.StandardType.Equals(tmp.StandardType))
                    {
                        // SequenceEqual compares entries in order using ColorData.Equals, and it
                        // throws ArgumentNullException if either list is null.
                        return this.GetInkColorList().SequenceEqual( tmp.GetInkColorList() );
                    }                    
                } 
            }
            return false;
        }

        #endregion

        #region PantoneLive functionality

        /// <summary>
        /// Returns the QCL status.
        /// </summary>
        public virtual bool IsFromPantoneLive
        {
            // All PantoneLive queries go to the color group given at construction. That field is
            // readonly, so the status stays tied to that one group even if ColorLibraryName is
            // changed.
            get { return _colorGroup.IsFromPantoneLive; }
        }

        /// <summary>
        /// Determines whether this library is an active QCL.
        /// </summary>
        /// <returns>True if an active QCL, false otherwise</returns>
        public bool IsRealPantoneLive()
        {
            return _colorGroup.IsRealPantoneLive();
        }

        /// <summary>
        /// True when is an active QCL that's deprecated.
        /// </summary>
        /// <returns>True if QCL is deprecated, false otherwise</returns>
        public bool IsPantoneLiveDeprecated()
        {
            return _colorGroup.IsPantoneLiveDeprecated();
        }

        /// <summary>
        /// True when is an active QCL that's deleted.
        /// </summary>
        /// <returns>True if QCL is deleted, false otherwise</returns>
        public bool IsPantoneLiveDeleted()
        {
            return _colorGroup.IsPantoneLiveDeleted();
        }

        /// <summary>
        /// Determines whether the ink is expired.
        /// </summary>
        /// <returns>True if expired, false otherwise</returns>
        public bool IsPantoneLiveExpired()
        {
            return _colorGroup.IsPantoneLiveExpired();
        }

        /// <summary>
        /// Returns a status of this if this ink is an active QCL. Values can be "Expired", "Deleted" or "Deprecated"
        /// </summary>
        /// <returns>A string representing the ink's status.</returns>
        public string GetPantoneLiveStatusText()
        {
            return _colorGroup.GetPantoneLiveStatusText();
        }
        #endregion

        /// <summary>
        /// Determines whether this ink has color data for the given measurement condition.
        /// </summary>
        /// <param name="mc">The measurement condition.</param>
        /// <returns>True if color data exists for the measurement condition, false otherwise.</returns>
        public bool HasColorDataFor(DeviceMeasurementCondition mc)
        {
            // Returns false for an empty list and throws NullReferenceException for a null one.
            return _colorData.Any(cd => cd.ColorimetricMeasurementCondition == mc);
        }
    }
}
