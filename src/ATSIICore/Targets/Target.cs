using System;
using ColorBar;
using System.Collections;
using System.Reflection;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ATSIICore.Targets
{
    /// <summary>
    /// The base <see cref="TarTolData"/> holder class.   
    /// Holds all <see cref="TarTolData"/> for a <see cref="TargetColor"/>.
    /// </summary>
    [DataContract]
    public abstract class Target
    {
        #region Real Data

        /// <summary>
        /// This is a two-level table. Each TargetColor key maps to an inner Hashtable, whose keys
        /// are EAttributeType values and whose values are List&lt;TarTolData&gt;. Marked
        /// DataMember, so it is part of the serialized contract.
        /// </summary>
        [DataMember]
        protected Hashtable m_hashtable;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts empty. Only colors added to the table are visible through GetTargetColors and the
        /// indexer getter.
        /// </summary>
        protected Target()
        {
            m_hashtable = new Hashtable();
        }

        #endregion

        #region Abstract Properties

        public abstract ETargetType TargetType
        {
            get;
        }

        public abstract TargetColor TargetColor { get; set; }

        #endregion

        #region Other Methods

        /// <summary>
        /// Method to get the <see cref="TargetColor"/> instances associated with this instance of <see cref="Target"/>.
        /// </summary>
        /// <returns>
        /// Returns an array of <see cref="TargetColor"/> instances.
        /// </returns>        
        public virtual TargetColor[] GetTargetColors()
        {
            // Copies the keys into a new array, so callers may write through the indexer while
            // looping over the result. Sort needs TargetColor keys that compare with each other,
            // otherwise it throws InvalidOperationException. An empty table yields an empty array.
            ArrayList all = new ArrayList( m_hashtable.Keys );
            all.Sort();
            return (TargetColor[])all.ToArray( typeof( TargetColor ) );
        }

        /// <summary>
        /// Method to get all of the <see cref="EAttributeType"/> instances associated with this instance of <see cref="Target"/>.
        /// </summary>
        /// <param name="tc">
        /// <see cref="TargetColor"/> used to retrieve attributes.
        /// </param>
        /// <returns>
        /// Returns an array of <see cref="EAttributeType"/> instances.
        /// </returns>
        public virtual EAttributeType[] GetAttributeTypes( TargetColor tc )
        {
            if (tc == null)
            {
                throw new ArgumentNullException("tc");
            }

            if (!m_hashtable.ContainsKey(tc))
            {
                throw new ArgumentException(String.Format("Could not locate TargetColor [{0}].", tc));
            }

            // Same snapshot behaviour as GetTargetColors, sorted by the enum's order. A null color
            // throws ArgumentNullException and an unknown color throws ArgumentException.
            ArrayList all = new ArrayList(((Hashtable)m_hashtable[tc]).Keys);
            all.Sort();
            return (EAttributeType[])all.ToArray(typeof(EAttributeType));			
        }

        /// <summary>
        /// Indexer method to retrieve the <see cref="TarTolData"/> associated with this instance of <see cref="Target"/>.
        /// This method returns all of the <see cref="TarTolData"/> associated with the <paramref name="tc"/> 
        /// and <paramref name="attributeType"/>.
        /// </summary>
        /// <param name="tc">
        /// <see cref="TargetColor"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="attributeType">
        /// <see cref="EAttributeType"/> used to retrieve <see cref="EAttributeType"/>.
        /// </param>
        /// <returns>
        /// Returns a <see cref="List{T}"/> of <see cref="TarTolData"/>.
        /// </returns>
        public virtual List<TarTolData> GetTarTolData( TargetColor tc, EAttributeType attributeType )
        {
            // Returns the stored list itself, not a copy, so changes to it change this target.
            return this[tc, attributeType];
        }

        /// <summary>
        /// Indexer method to retrieve a specific <see cref="TarTolData"/> associated with this instance of <see cref="Target"/>.
        /// This method returns a specific <see cref="TarTolData"/> associated with the <paramref name="tc"/>, 
        /// <paramref name="attributeType"/> and <paramref name="mc"/>.
        /// </summary>
        /// <param name="tc">
        /// <see cref="TargetColor"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="attributeType">
        /// <see cref="EAttributeType"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="mc">
        /// <see cref="MeasurementCondition"/> used to retrieve the specific <see cref="TarTolData"/>.
        /// </param>
        /// <returns>
        /// Returns a <see cref="TarTolData"/> instance.
        /// </returns>
        public virtual TarTolData GetTarTolData( TargetColor tc, EAttributeType attributeType, DeviceMeasurementCondition mc )
        {
            // The indexer checks run first. First throws InvalidOperationException when no entry
            // matches mc, and when several match only the first is returned.
            return this[tc, attributeType].First( ttd => ttd.MeasurementCondition == mc );
        }

        /// <summary>
        /// Indexer method to set all of the <see cref="TarTolData"/> instances associated with this instance of <see cref="Target"/>.
        /// This method sets all of the <see cref="TarTolData"/> instances associated with the <paramref name="tc"/> 
        /// and <paramref name="attributeType"/>.
        /// </summary>
        /// <param name="tc">
        /// <see cref="TargetColor"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="attributeType">
        /// <see cref="EAttributeType"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <returns>
        /// Returns a <see cref="List{T}"/> of <see cref="TarTolData"/>.
        /// </returns>
        public virtual List<TarTolData> this[TargetColor tc, EAttributeType attributeType]
        {
            get
            {
                if (tc == null)
                {
                    throw new ArgumentNullException("tc");
                }

                // The enum type must carry EnumValidationAttribute, otherwise GetCustomAttribute
                // returns null and this line throws NullReferenceException. Validity is checked
                // before lookup, so an invalid value throws InvalidAttributeTypeException even for
                // an unknown color.
                if( !((EnumValidationAttribute)Attribute.GetCustomAttribute( attributeType.GetType(), typeof (EnumValidationAttribute) )).IsValid( attributeType ) )
                {
                    throw new InvalidAttributeTypeException( String.Format( "Invalid AttributeType [{0}].", attributeType ) );
                }
                
                if (!m_hashtable.ContainsKey(tc))
                {
                    throw new ArgumentException(String.Format("Could not locate TargetColor [{0}].", tc));
                }

                Hashtable table1 = (Hashtable)m_hashtable[tc];

                // The getter never adds entries. A missing color or attribute throws
                // ArgumentException.
                if( !table1.ContainsKey( attributeType ) )
                {
                    throw new ArgumentException(String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not locate AttributeType [{0}]."), attributeType));
                }
                else
                {
                    return (List<TarTolData>)table1[attributeType];
                }
            }
            set 
            {
                if (tc == null)
                {
                    throw new ArgumentNullException("tc");
                }

                // Rejecting null means lists stored through this setter are never returned as null
                // by the getter.
                if( value == null )
                {
                    throw new ArgumentNullException( "value" );
                }

                if( !((EnumValidationAttribute)Attribute.GetCustomAttribute( attributeType.GetType(), typeof (EnumValidationAttribute) )).IsValid( attributeType ) )
                {
                    throw new InvalidAttributeTypeException( String.Format( "Invalid AttributeType [{0}].", attributeType ) );
                }
                // The first write for a color creates its inner table. Later writes replace the
                // whole list for the attribute and keep the caller's list reference.
                if (!m_hashtable.ContainsKey(tc))
                {
                    m_hashtable.Add(tc, new Hashtable());
                }

                Hashtable table1 = (Hashtable)m_hashtable[tc];
                table1[attributeType] = value;
            }
        }

        /// <summary>
        /// Method to set a specific <see cref="TarTolData"/> instance associated with this instance of <see cref="Target"/>.
        /// This method sets a specific <see cref="TarTolData"/> instance associated with the <paramref name="tc"/>, 
        /// <paramref name="attributeType"/> and <paramref name="mc"/>.
        /// </summary>
        /// <param name="tc">
        /// <see cref="TargetColor"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="attributeType">
        /// <see cref="EAttributeType"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="mc">
        /// <see cref="MeasurementCondition"/> used to retrieve <see cref="TarTolData"/>.
        /// </param>
        /// <param name="tarTolData"></param>
        public virtual void SetTarTolData( TargetColor tc, EAttributeType attributeType,
            DeviceMeasurementCondition mc, TarTolData tarTolData )
        {
            // Updates matching entries in place instead of replacing them, so lists and entries
            // already held by callers see the new values. Only Target, ActionTolerance and
            // ControlTolerance are copied. An unknown color or attribute throws through the
            // indexer, and when nothing matches mc nothing changes and no error is raised.
            foreach( TarTolData ttdCurrent in
                this[tc, attributeType].Where( ttdCurrent => ttdCurrent.MeasurementCondition == mc ) )
            {
                ttdCurrent.Target = tarTolData.Target;
                ttdCurrent.ActionTolerance = tarTolData.ActionTolerance;
                ttdCurrent.ControlTolerance = tarTolData.ControlTolerance;
            }
        }

        /// <summary>
        /// Method to create a new <see cref="TargetInk"/> instance.
        /// </summary>
        /// <param name="solidTargetColor">
        /// The solid <see cref="TargetColor"/> associated with the new <see cref="TargetInk"/>.
        /// </param>
        /// <param name="arrTints">
        /// The tints associated with the new <see cref="TargetInk"/>.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the tints associated with the new <see cref="TargetInk"/>.
        /// </param>
        /// <param name="validPrintContrast">
        /// The <see cref="IValidPrintContrast"/> instance used to determine if the new <see cref="TargetInk"/> 
        /// should allow a print contrast <see cref="TarTolData"/>.
        /// </param>
        /// <returns>
        /// A new <see cref="TargetInk"/> instance.
        /// </returns>
        public static TargetInk CreateTargetInk(TargetColor solidTargetColor, int[] arrTints, EDeltaECalculation eDeltaECalculation, IValidPrintContrast validPrintContrast)
        {
            return new TargetInk(solidTargetColor, arrTints, eDeltaECalculation, validPrintContrast);
        }

        /// <summary>
        /// Method to create a new <see cref="TargetInk"/> instance.
        /// </summary>
        /// <param name="solidTargetColor">
        /// The solid <see cref="TargetColor"/> associated with the new <see cref="TargetInk"/>.
        /// </param>
        /// <param name="arrTints">
        /// The tints associated with the new <see cref="TargetInk"/>.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the tints associated with the new <see cref="TargetInk"/>.
        /// </param>
        /// <param name="validPrintContrast">
        /// The <see cref="IValidPrintContrast"/> instance used to determine if the new <see cref="TargetInk"/> 
        /// should allow a print contrast <see cref="TarTolData"/>.
        /// </param>
        /// <param name="measConds">
        /// The <see cref="DeviceMeasurementCondition"/>s that are associated with the <paramref name="solidTargetColor"/>.
        /// </param>
        /// <returns>
        /// A new <see cref="TargetInk"/> instance.
        /// </returns>
        public static TargetInk CreateTargetInk(TargetColor solidTargetColor, int[] arrTints, EDeltaECalculation eDeltaECalculation, IValidPrintContrast validPrintContrast,  IList<DeviceMeasurementCondition> measConds )
        {
            return new TargetInk(solidTargetColor, arrTints, eDeltaECalculation, validPrintContrast, measConds );
        }

        /// <summary>
        /// Create a new <see cref="TargetPaper"/> instance.
        /// </summary>
        /// <param name="paperTargetColor">
        /// <see cref="TargetColor"/> to associate with the newly minted <see cref="TargetPaper"/> instance.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the new <see cref="TargetPaper"/>.
        /// </param>   
        /// <returns>
        /// A new <see cref="TargetPaper"/> instance.
        /// </returns>
        public static TargetPaper CreateTargetPaper(TargetColor paperTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            return new TargetPaper(paperTargetColor, eDeltaECalculation);
        }

        /// <summary>
        /// Create a new <see cref="TargetPaper"/> instance.
        /// </summary>
        /// <param name="paperTargetColor">
        /// <see cref="TargetColor"/> to associate with the newly minted <see cref="TargetPaper"/> instance.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the new <see cref="TargetPaper"/>.
        /// </param>   
        /// <param name="measConds">
        /// The <see cref="DeviceMeasurementCondition"/>s that are associated with the <paramref name="paperTargetColor"/>.
        /// </param>
        /// <returns>
        /// A new <see cref="TargetPaper"/> instance.
        /// </returns>
        public static TargetPaper CreateTargetPaper(TargetColor paperTargetColor, EDeltaECalculation eDeltaECalculation, IList<DeviceMeasurementCondition> measConds )
        {
            return new TargetPaper(paperTargetColor, eDeltaECalculation, measConds);
        }

        /// <summary>
        /// Create a new <see cref="TargetOverprint"/> instance.
        /// </summary>
        /// <param name="overprintTargetColor">
        /// <see cref="TargetColor"/> to associate with the newly minted <see cref="TargetOverprint"/> instance.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the new <see cref="TargetOverprint"/>.
        /// </param>   
        /// <returns>
        /// A new <see cref="TargetOverprint"/> instance.
        /// </returns>
        public static TargetOverprint CreateTargetOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            return new TargetOverprint(overprintTargetColor, eDeltaECalculation);
        }

        /// <summary>
        /// Create a new <see cref="Target3ColorOverprint"/> instance.
        /// </summary>
        /// <param name="overprintTargetColor">
        /// <see cref="TargetColor"/> to associate with the newly minted <see cref="Target3ColorOverprint"/> instance.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the new <see cref="Target3ColorOverprint"/>.
        /// </param>   
        /// <returns>
        /// A new <see cref="Target3ColorOverprint"/> instance.
        /// </returns>
        public static Target3ColorOverprint CreateTarget3ColorOverprint( TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation )
        {
            return new Target3ColorOverprint( overprintTargetColor, eDeltaECalculation );
        }

        /// <summary>
        /// Create a new <see cref="TargetGrayBalance"/> instance.
        /// </summary>
        /// <param name="graybalanceTargetColor">
        /// <see cref="TargetColor"/> to associate with the newly minted <see cref="TargetGrayBalance"/> instance.
        /// </param>
        /// <param name="eDeltaECalculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for the new <see cref="TargetGrayBalance"/>.
        /// </param>   
        /// <returns>
        /// A new <see cref="TargetGrayBalance"/> instance.
        /// </returns>
        public static TargetGrayBalance CreateTargetGrayBalance(TargetColor graybalanceTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            return new TargetGrayBalance(graybalanceTargetColor, eDeltaECalculation);
        }

        #endregion
    }
}
