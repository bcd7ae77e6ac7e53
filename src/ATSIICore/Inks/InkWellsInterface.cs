using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using AlraLio.Utility;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Inks
{
    /// <summary>
    /// The InkWellsInterface is an array of InkWells. It represent the ink well as on a show (or the actual printer).
    /// </summary>
    [Serializable()]
    public class InkWellsInterface : IInkWellsInterfaceTurnedOn, ICloneable
    {
        #region Protected class: InkWell
        /// <summary>
        /// An inner class that defines an Ink Well.
        /// </summary>
        [Serializable()]
        protected class InkWell : ICloneable
        {
            #region public variables
            /// <summary>
            /// ink in this inkwell (can be null).
            /// </summary>
            public Ink ink;

            /// <summary>
            /// Whether the InkWell is turned on or off.
            /// </summary>
            public bool bInkOn;

            /// <summary>
            /// Is this ink well part of a job. This flag is used by make O.K..
            /// </summary>
            public bool bInkWellUsed;

            /// <summary>
            /// The "Color O.K."/"Make O.K." checkbox.
            /// </summary>
            public bool bInkWellUsedForMakeOK;
            #endregion

            #region Overriden methods
            /// <summary>
            /// Determines whether two InkWell instances are equal. This method overrides the default
            /// equals method.
            /// </summary>
            /// <param name="obj">The object to compare one InkWell istance to.</param>
            /// <returns>True if the two objects are indentical, false otherwise.</returns>
            public override bool Equals( Object obj )
            {
                InkWellsInterface.InkWell tmp = ( InkWellsInterface.InkWell )obj;
                // When both wells are empty, only the on and used flags are compared. The make
                // O.K. flag counts only when both wells hold ink.
                if ( tmp.ink == null && this.ink == null )
                {
                    return ( tmp.bInkOn == this.bInkOn && tmp.bInkWellUsed == this.bInkWellUsed );
                }
                else if ( tmp.ink == null || this.ink == null )
                    return false;
                return ( tmp.ink.Equals( this.ink )
                    && tmp.bInkOn == this.bInkOn
                    && tmp.bInkWellUsed == this.bInkWellUsed
                    && tmp.bInkWellUsedForMakeOK == this.bInkWellUsedForMakeOK );

            }

            /// <summary>
            /// Returns the has code for this instance. This method overrides the default GetHashCode method,
            /// and is used when this instance is placed in a Hashtable or Dictionary object.
            /// </summary>
            /// <returns>The hash code for this instance.</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #endregion

            #region ICloneable Members

            /// <summary>
            /// Performs a deep copy of the InkWell object.
            /// </summary>
            /// <returns>A deep copy of the InkWell object.</returns>
            public object Clone()
            {
                // MemberwiseClone copies the three flags. The ink reference is then replaced by
                // the result of Ink.Clone.
                InkWellsInterface.InkWell result = ( InkWellsInterface.InkWell )this.MemberwiseClone();

                // Clone _ink
                // ------------ 
                if ( this.ink == null )
                {
                    result.ink = null;
                }
                else
                {
                    result.ink = ( Ink )this.ink.Clone();
                }

                return result;
            }

            #endregion
        }
        #endregion

        #region protected members and properties
        /// <summary>
        /// The array of ink wells.
        /// </summary>
        protected InkWell[] m_arrInkWell;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Ctor of InkWellsInterface. Will use 1 as the start well index and 16 ink wells.
        /// </summary>
        public InkWellsInterface()
            : this( 1, MAXNUMBEROFINKWELL )
        {
        }

        /// <summary>
        /// Define an interface for ink wells. The start location is flexible to any numbers. But the start location
        /// value is compensated in the ink's getter, so that the user can still use 1 based indexing.
        /// </summary>
        /// <param name="iStartLocation">The starting well index. Use 0 index base and 1 index base. Use 1 to have a
        /// 1 based index base.</param>
        /// <param name="iNumberOfInkWell">The number of ink wells this interface can have.</param>
        public InkWellsInterface( int iStartLocation, int iNumberOfInkWell )
        {
            // Every number-based method subtracts this value to reach the array index. With 1,
            // well 1 is index 0; with 0, well 0 is index 0.
            m_iStartLocation = iStartLocation;
            m_iNumberOfInkWell = iNumberOfInkWell;

            // The well array is always MAXNUMBEROFINKWELL long. iNumberOfInkWell only limits the
            // status and in-use methods, not which wells can be filled or read.
            InitializeInkWells();
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Performs a deep copy of the InkWellsInterface object.
        /// </summary>
        /// <returns>A deep copy of the InkWellsInterface object.</returns>
        public object Clone()
        {
            // MemberwiseClone copies the start location and well count. The array is then replaced
            // so the copy does not share InkWell objects with this instance.
            InkWellsInterface result = ( InkWellsInterface )this.MemberwiseClone();

            // Clone _inkWells
            // ---------------
            InkWell[] clonedWells = new InkWell[ m_arrInkWell.Length ];
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                // A null entry is copied as null instead of being cloned.
                if ( m_arrInkWell[ i ] == null )
                {
                    clonedWells[ i ] = null;
                }
                else
                {
                    clonedWells[ i ] = ( InkWell )m_arrInkWell[ i ].Clone();
                }
            }
            result.m_arrInkWell = clonedWells;

            return result;
        }

        #endregion

        #region public properties
        /// <summary>
        /// The starting well number.
        /// </summary>
        public virtual int StartLocation
        {
            get
            {
                return m_iStartLocation;
            }
        }

        /// <summary>
        /// The number of ink wells in use.
        /// </summary>
        public virtual int NumberOfInkWellUsed
        {
            get
            {
                return m_iNumberOfInkWell;
            }
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Determines whether two InkWellsInterface instances are equal. This method overrides the default
        /// equals method.
        /// </summary>
        /// <param name="obj">The object to compare one InkWellsInterface istance to.</param>
        /// <returns>True if the two objects are indentical, false otherwise.</returns>
        public override bool Equals( Object obj )
        {
            // Only the well arrays are compared. Start location and in-use count are not part of
            // equality.
            InkWellsInterface t = ( InkWellsInterface )obj;
            return Compare.ArrayOneDimension( m_arrInkWell, t.m_arrInkWell );
        }

        /// <summary>
        /// Returns the has code for this instance. This method overrides the default GetHashCode method,
        /// and is used when this instance is placed in a Hashtable or Dictionary object.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region InkWells methods
        /// <summary>
        /// Returns an array of all the used inks.
        /// </summary>
        /// <returns> The used inks.</returns>
        public virtual Ink[] GetAllUsedInks()
        {
            // Skips empty wells without looking at the on or used flags. The result can therefore
            // be shorter than the well array and does not keep well positions.
            ArrayList arrUsed = new ArrayList();
            foreach ( InkWell iw in m_arrInkWell )
            {
                if ( iw.ink != null ) arrUsed.Add( iw.ink );
            }
            return ( Ink[] )arrUsed.ToArray( typeof ( Ink ) );
        }

        /// <summary>
        /// Returns the inks of the ink wells in use, in ink well order. Empty ink wells give null entries.
        /// </summary>
        /// <returns></returns>
        public virtual Ink[] GetAllUsedInksUpToNumberOfInkWells()
        {
            // The result has one entry per well, starting at index 0, for the first
            // min(NumberOfInkWellUsed, 16) wells, with null for empty ones. For example, 6 in use
            // gives 6 entries. The start location plays no part.
            ArrayList arrUsed = new ArrayList();
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                if ( i <= m_iNumberOfInkWell - 1 )
                {
                    arrUsed.Add( m_arrInkWell[ i ].ink );
                }
            }
            return ( Ink[] )arrUsed.ToArray( typeof ( Ink ) );
        }

        /// <summary>
        /// Returns an array of all the InkWells.
        /// </summary>
        /// <returns>An array of Inks</returns>
        public Ink[] GetAllInks()
        {
            // Always 16 entries, whatever the in-use count. Entry i belongs to 0-based well index
            // i and is null where the well is empty.
            Ink[] arrResult = new Ink[ m_arrInkWell.Length ];
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                arrResult[ i ] = m_arrInkWell[ i ].ink;
            }
            return arrResult;
        }

        /// <summary>
        /// Returns an array of booleans indicating the used ink wells for the make O.K..
        /// </summary>
        /// <returns>An array of true or false.</returns>
        public virtual bool[] GetSelectedMakeOKInkStatuses()
        {
            return this.GetInkStatuses( true );
        }

        /// <summary>
        /// Returns an array of booleans indicating the on status ink wells.
        /// </summary>
        /// <returns>An array of true or false.</returns>
        public virtual bool[] GetTurnedOnInkStatuses()
        {
            return this.GetInkStatuses( false );
        }

        /// <summary>
        /// Returns an array of booleans indicating the status of ink wells.
        /// </summary>
        /// <param name="bCheckUsedForMakeOK">If true, we want to get status of ink wells used for make OK. If false,
        /// we want to get whether they are enabled</param>
        /// <returns>An array of true or false.</returns>
        protected virtual bool[] GetInkStatuses( bool bCheckUsedForMakeOK )
        {
            // The array is NumberOfInkWellUsed long and only wells below that count are read, so
            // iCountForResultBool always equals i. If the count exceeds 16, the extra entries stay
            // false.
            bool[] arrStatuses = new bool[ m_iNumberOfInkWell ];

            int iCountForResultBool = -1;
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                // All the previous inks don't count.
                if ( i <= m_iNumberOfInkWell - 1 )
                {
                    iCountForResultBool++;

                    if ( bCheckUsedForMakeOK )
                    {
                        arrStatuses[ iCountForResultBool ] = m_arrInkWell[ i ].bInkWellUsedForMakeOK;
                    }
                    else
                    {
                        arrStatuses[ iCountForResultBool ] = m_arrInkWell[ i ].bInkOn;
                    }
                }
            }
            return arrStatuses;
        }

        /// <summary>
        /// Updates the ink wells for make O.K..
        /// </summary>
        /// <param name="selectedForMakeOK">An array containing the statuses.</param>
        /// <remarks>
        /// It's very important to note that this method doesn't updates the turned on ink states. Make sure the
        /// turned on inks statuses are updated before calling this method, or use the SetInkStates alternative.
        /// </remarks>
        public virtual void SetSelectedForMakeOK( bool[] selectedForMakeOK )
        {
            // Entries are read from index 0 for the first min(NumberOfInkWellUsed, 16) wells. A
            // shorter array throws IndexOutOfRangeException, and extra entries are ignored.
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                if ( i <= m_iNumberOfInkWell - 1 )
                {
                    m_arrInkWell[ i ].bInkWellUsedForMakeOK = selectedForMakeOK[ i ];
                }
            }
        }

        /// <summary>
        /// ReSets all the ink wells on this page (zero index base) for Output Profiling, so the user won't see any check
        /// mark checked.
        /// </summary>		
        public virtual void ResetSelectedForMakeOK()
        {
            // Clears all 16 wells, not only those in use.
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                m_arrInkWell[ i ].bInkWellUsedForMakeOK = false;
            }
        }

        /// <summary>
        /// Get the imported ink at the specified well number (1 (or whatever other start number based if other withing
        /// constructor)).
        /// </summary>
        /// <param name="iInkWellNumberBaseOne">(1 (or whatever other start number based if other withing ctor).</param>
        /// <returns>The imported ink.</returns>
        public virtual Ink GetInk( int iInkWellNumberBaseOne )
        {
            // With StartLocation 1, well 3 reads index 2. Numbers outside the array give null
            // rather than throwing.
            return GetInkFromInkWellIndex( iInkWellNumberBaseOne - m_iStartLocation );
        }

        /// <summary>
        /// Gets the color data, for the given measurement condition, of the first ink with the given name and color group.
        /// </summary>
        /// <param name="colorName">The ink name.</param>
        /// <param name="colorGroupName">The ink's color group name.</param>
        /// <param name="measCond">The measurement condition.</param>
        /// <returns>The ink's color data.</returns>
        public virtual ColorData GetInkColorData( string colorName, string colorGroupName, DeviceMeasurementCondition measCond )
        {
            // First throws InvalidOperationException when no filled well matches. Both names are
            // compared with ==, which is ordinal and case-sensitive, and only the first matching
            // well is used.
            return GetAllInks()
                .First( ink => ink != null && ink.GetColorName() == colorName && ink.GetColorGroupName() == colorGroupName )
                .GetInkColor( measCond );
        }

        /// <summary>
        /// Get the imported ink at the specified "0" base index.
        /// </summary>
        /// <param name="iInkWellIndex">"0" based index.</param>
        /// <returns>"0" based ink.</returns>
        public virtual Ink GetInkFromInkWellIndex( int iInkWellIndex )
        {
            // The range is the full array, 0 to 15, not the in-use count.
            if ( !ValidateInkWellNum( iInkWellIndex ) )
            {
                return null;
            }
            return m_arrInkWell[ iInkWellIndex ].ink;
        }

        /// <summary>
        /// Given an array of ink wells specified as 1 (or whatever other start number based if other withing ctor) base,
        /// return an array of imported inks.
        /// </summary>
        /// <param name="iInkWellPrintingUnitsBaseOne"></param>
        /// <returns></returns>
        public Ink[] GetInks( int[] iInkWellPrintingUnitsBaseOne )
        {
            // A null array throws. Each number is converted independently, so an invalid number
            // gives a null entry at the same position.
            int iNumber = iInkWellPrintingUnitsBaseOne.Length;
            Ink[] inks = new Ink[ iNumber ];

            for ( int i = 0; i < iNumber; i++ )
            {
                inks[ i ] = GetInk( iInkWellPrintingUnitsBaseOne[ i ] );
            }
            return inks;
        }
        
        /// <summary>
        /// Get the names of the turned on Inks as an array of strings.
        /// </summary>
        /// <returns>An array of ink names.</returns>
        public string[] GetAllInkNames()
        {
            // The result keeps well order and is empty rather than null when nothing qualifies.
            ArrayList arrInkNames = new ArrayList();
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                // Only the used and turned on inks count.
                if ( m_arrInkWell[ i ].ink != null && m_arrInkWell[ i ].bInkWellUsed && m_arrInkWell[ i ].bInkOn )
                    arrInkNames.Add( m_arrInkWell[ i ].ink.InkUniqueName );
            }
            return ( string[] )arrInkNames.ToArray( typeof ( string ) );
        }

        /// <summary>
        /// Get the names of the turned on Inks color groups as an array of strings.
        /// </summary>
        /// <returns>An array of ink color groups names.</returns>
        public string[] GetAllInkColorGroupNames()
        {
            // Uses the same filter and order as GetAllInkNames, so the two arrays line up entry
            // for entry.
            ArrayList arrInkColorGroupsNames = new ArrayList();
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                // Only the used and turned on inks count.
                if ( m_arrInkWell[ i ].ink != null && m_arrInkWell[ i ].bInkWellUsed && m_arrInkWell[ i ].bInkOn )
                    arrInkColorGroupsNames.Add( m_arrInkWell[ i ].ink.ColorLibraryName );
            }
            return ( string[] )arrInkColorGroupsNames.ToArray( typeof ( string ) );
        }       
        
        /// <summary>
        /// Returns the first inkWell number that isn't empty.
        /// </summary>
        /// <remarks>Returns StartLocation - 1 if all ink wells are empty.</remarks>
        public virtual int GetFirstFilledInkWellNumber() {
            // With StartLocation 1 and the first ink at index 2, this returns 3. With every well
            // empty, the default start gives 0.
            return GetFirstFilledInkWellIndex() + StartLocation;
        }
        
        /// <summary>
        /// Returns the first inkWell position that isn't null.
        /// </summary>
        /// <remarks>Return -1 if all the array is null.</remarks>
        private int GetFirstFilledInkWellIndex()
        {
            // Looks only at the ink, not at the on or used flags.
            for (int i = 0; i < m_arrInkWell.Length; i++)
            {
                if ( m_arrInkWell[i].ink != null ) return i;
            }
            return -1;
        }

        /// <summary>
        /// Get an adjusted InkWell Number for a specified start location.
        /// </summary>
        /// <param name="iNumberUnAdjusted">an index that's 0 based.</param>
        /// <returns>an Adjusted index based on the InkWellInterface's start index.
        /// EG : if StartLocation = 1 , and we ask for the adjusted of iNumberUnAdjusted = 0, we'll get the value 1.</returns>
        public virtual int GetInkWellNumberAdjustedForStartLocation( int iNumberUnAdjusted ) {return iNumberUnAdjusted + StartLocation - 1;}

        /// <summary>
        /// Get an "un adjusted" InkWell Number for a specified start location. If the adjusted start is 0, return iNumberAdjusted as is.
        /// </summary>
        /// <param name="iNumberAdjusted">a number that's "StartLocation"Based.</param>
        /// <returns>An index based on the InkWellInterface's start index.
        /// EG : if StartLocation = 1 , and we ask for the UnAdjusted of iNumberAdjusted = 1, we'll get back the value 0.</returns>
        public virtual int GetUnAdjustedInkWellINumberFromAdjustedInkWellNumber( int iNumberAdjusted ) {return iNumberAdjusted - StartLocation + 1;}

        /// <summary>
        /// Returns all non empty inks in this Ink Wells.
        /// </summary>
        /// <returns>A SortedList. Keys are the positions in the well, values are the inks.</returns>
        public SortedList GetAllTurnedOnInkWellsAndUniqueNames()
        {
            // Keys are 0-based array indexes, not well numbers; add StartLocation before passing
            // them to GetInk. Values are unique names, filtered as in GetAllInkNames. Each index
            // is added once, so Add never meets a duplicate key, and SortedList keeps the keys
            // ascending.
            SortedList sorted = new SortedList();

            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                if ( m_arrInkWell[ i ].ink != null && m_arrInkWell[ i ].bInkWellUsed && m_arrInkWell[ i ].bInkOn )
                {
                    sorted.Add( i, m_arrInkWell[ i ].ink.InkUniqueName );
                }
            }
            return sorted;
        }

        /// <summary>
        /// Put the desired ink to the specified well number (1 (or whatever other start number based if other withing ctor) based).
        /// </summary>
        /// <param name="ink">The desired ink. Can't be null.</param>
        /// <param name="iInkWellNumber">(1 (or whatever other start number based if other withing ctor) based.</param>
        /// <returns>True if succeeded, false otherwise.</returns>
        public bool FillInk( Ink ink, int iInkWellNumber )
        {
            // Converted to a 0-based index before validation. Any of the 16 wells is accepted,
            // even beyond the in-use count.
            iInkWellNumber -= m_iStartLocation;

            if ( !ValidateInkWellNum( iInkWellNumber ) )
            {
                return false;
            }
            // Filling replaces any previous ink and forces the well on and used. The make O.K.
            // selection is cleared, so a newly filled well starts unselected.
            m_arrInkWell[ iInkWellNumber ].ink = ink;

            // Set this ink Well ON.
            m_arrInkWell[ iInkWellNumber ].bInkOn = true;

            // Set this ink Well used.
            m_arrInkWell[ iInkWellNumber ].bInkWellUsed = true;

            // Set this ink Well not used for make O.K..
            m_arrInkWell[ iInkWellNumber ].bInkWellUsedForMakeOK = false;

            return true;
        }

        /// <summary>
        /// Remove any ink at the specified well location (1 (or whatever other start number based if other withing ctor) based).
        /// </summary>
        /// <param name="iInkWellNumber">As said in summary.</param>
        /// <returns>True if succeeded, false otherwise.</returns>
        public bool RemoveInk( int iInkWellNumber )
        {
            // Clearing all four fields returns the well to the state InitializeInkWells gives it.
            iInkWellNumber -= m_iStartLocation;
            if ( !ValidateInkWellNum( iInkWellNumber ) )
            {
                return false;
            }
            m_arrInkWell[ iInkWellNumber ].ink = null;
            m_arrInkWell[ iInkWellNumber ].bInkOn = false;
            m_arrInkWell[ iInkWellNumber ].bInkWellUsed = false;
            m_arrInkWell[ iInkWellNumber ].bInkWellUsedForMakeOK = false;

            return true;
        }

        /// <summary>
        /// Swap ink wells (1 (or whatever other start number based if other withing ctor)).
        /// </summary>
        /// <param name="iFrom">As stated in summary.</param>
        /// <param name="iTo">As stated in summary.</param>
        /// <returns>True if succeeded, false otherwise.</returns>
        public bool SwapInk( int iFrom, int iTo )
        {
            // Both numbers must map into 0 to 15. There is no range check, and an out-of-range
            // number throws IndexOutOfRangeException. Swapping a well with itself leaves it
            // unchanged.
            iFrom -= m_iStartLocation;
            iTo -= m_iStartLocation;

            // All four fields move together, so each flag stays with its ink.
            SwapOnOffStatus( iFrom, iTo );
            Ink temp = m_arrInkWell[ iFrom ].ink;
            m_arrInkWell[ iFrom ].ink = m_arrInkWell[ iTo ].ink;
            m_arrInkWell[ iTo ].ink = temp;
            bool bTempUsed = m_arrInkWell[ iFrom ].bInkWellUsed;
            m_arrInkWell[ iFrom ].bInkWellUsed = m_arrInkWell[ iTo ].bInkWellUsed;
            m_arrInkWell[ iTo ].bInkWellUsed = bTempUsed;
            bool bTempMakeOK = m_arrInkWell[ iFrom ].bInkWellUsedForMakeOK;
            m_arrInkWell[ iFrom ].bInkWellUsedForMakeOK = m_arrInkWell[ iTo ].bInkWellUsedForMakeOK;
            m_arrInkWell[ iTo ].bInkWellUsedForMakeOK = bTempMakeOK;
            return true;
        }

        /// <summary>
        /// Returns the current number of used ink wells.
        /// </summary>
        /// <returns> the number of Used InkWells.</returns>
        public virtual int GetNumberOfUsedInks()
        {
            int iCounter = 0;
            // Counts the used flag rather than the ink, across all 16 wells.
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                if ( m_arrInkWell[ i ].bInkWellUsed ) iCounter++;
            }
            return iCounter;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Initializes the defaults ink wells.
        /// </summary>
        protected void InitializeInkWells()
        {
            // Sized by MAXNUMBEROFINKWELL, never by the in-use count. Every entry is created here,
            // so other methods can dereference any index in range.
            m_arrInkWell = new InkWell[ MAXNUMBEROFINKWELL ];
            for ( int i = 0; i < m_arrInkWell.Length; i++ )
            {
                m_arrInkWell[ i ] = new InkWell();
                m_arrInkWell[ i ].ink = null;
                m_arrInkWell[ i ].bInkOn = false;
                m_arrInkWell[ i ].bInkWellUsed = false;
                m_arrInkWell[ i ].bInkWellUsedForMakeOK = false;
            }
        }

        /// <summary>
        /// Swap the enabled status of the two ink wells.
        /// </summary>
        /// <param name="iFrom"></param>
        /// <param name="iTo"></param>
        protected void SwapOnOffStatus( int iFrom, int iTo )
        {
            bool bOldStatus = m_arrInkWell[ iFrom ].bInkOn;

            m_arrInkWell[ iFrom ].bInkOn = m_arrInkWell[ iTo ].bInkOn;
            m_arrInkWell[ iTo ].bInkOn = bOldStatus;
        }

        /// <summary>
        /// Validates that this ink well is in the range.
        /// </summary>
        /// <param name="iInkWellIndex"> The ink well desired.</param>
        /// <returns> True if this ink well index is properly within range, false otherwise.</returns>
        protected bool ValidateInkWellNum( int iInkWellIndex )
        {
            // The bound is MAXNUMBEROFINKWELL, not the in-use count.
            if ( ( iInkWellIndex < 0 ) || ( iInkWellIndex >= MAXNUMBEROFINKWELL ) ) return false;

            return true;
        }
        #endregion

        #region IInkWellsInterfaceTurnedOn Members

        /// <summary>
        /// Check whether the ink well at the we specified in the index is turned on. 
        /// </summary>
        /// <param name="iInkWellNumber">A 1 based index.</param>
        /// <returns>True if turned on, false if turned off.</returns>
        /// <remarks>If an index is invalid, this method will return false.</remarks>
        public virtual bool IsTurnOn( int iInkWellNumber )
        {
            // The number is relative to StartLocation. Invalid numbers return false, so they read
            // as off.
            int iIndex = iInkWellNumber - m_iStartLocation;
            if ( ValidateInkWellNum( iIndex ) == false ) return false;
            return m_arrInkWell[ iIndex ].bInkOn;
        }

        /// <summary>
        /// Toggle the ink well to on or off.
        /// </summary>
        /// <param name="iInkWellIndexOneBase">A 1 based index.</param>
        /// <exception cref="System.ArgumentException">Thrown if iInkWellIndexOneBase is an invalid ink well.</exception>
        public void ToggleTurnOnOff( int iInkWellIndexOneBase )
        {
            // Toggling does not need an ink, so an empty well can be turned on.
            iInkWellIndexOneBase -= m_iStartLocation;
            if ( this.ValidateInkWellNum( iInkWellIndexOneBase ) == false )
                throw new ArgumentException( "One (or more) of the InkWell index is invalid." );

            m_arrInkWell[ iInkWellIndexOneBase ].bInkOn = !m_arrInkWell[ iInkWellIndexOneBase ].bInkOn;
        }

        /// <summary>
        /// Turn the ink well off.
        /// </summary>
        /// <param name="iInkWellIndexOneBase">A 1 based index.</param>
        /// <exception cref="System.ArgumentException">Thrown if iInkWellIndexOneBase is an invalid ink well.</exception>
        public void TurnOff( int iInkWellIndexOneBase )
        {
            iInkWellIndexOneBase -= m_iStartLocation;
            if ( this.ValidateInkWellNum( iInkWellIndexOneBase ) == false )
            {
                throw new ArgumentException( "One (or more) of the InkWell index is invalid." );
            }

            m_arrInkWell[ iInkWellIndexOneBase ].bInkOn = false;
        }

        /// <summary>
        /// Check whether the ink wells at the specified indexes are all off.
        /// </summary>
        /// <param name="iInkWellIndexes">A 1 based index.</param>
        /// <returns>True if all turned off, false otherwise.</returns>
        public bool AreAllInkWellsOff( int[] iInkWellIndexes )
        {
            // A null array gives false and an empty array gives true. Out-of-range numbers count
            // as off.
            if ( iInkWellIndexes == null ) return false;

            foreach ( int iIno in iInkWellIndexes )
            {
                if ( this.IsTurnOn( iIno ) == true )
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Get an ink well by originalName and colorGroupName.
        /// </summary>
        /// <param name="strInkUniqueName">Ink to look for. Background (Paper) will be -1.</param>
        /// <returns>1 based index. (or whatever other start number based if other withing ctor). -1 if not found.</returns>
        public int GetInkWellNumber( string strInkUniqueName )
        {
            // Matching uses string.Equals, which is ordinal and case-sensitive. If two wells hold
            // the same name, the lower index wins. With StartLocation 1, a match at index 4
            // returns 5.
            if ( strInkUniqueName == null ) return -1;

            for ( int i = 0; i < MAXNUMBEROFINKWELL; i++ )
            {
                if ( m_arrInkWell[ i ] != null && m_arrInkWell[ i ].ink != null )
                {
                    if ( m_arrInkWell[ i ].ink.InkUniqueName.Equals( strInkUniqueName ) )
                        return ( i + m_iStartLocation );
                }
            }
            return -1;
        }
       
        #region public members
        /// <summary>
        /// The maximum number of ink wells.
        /// </summary>
        public const int MAXNUMBEROFINKWELL = 16;
        #endregion

        #region protedted and private members

        /// <summary>
        /// The very important var. The starting well index. Used to represent a 1 based indexing, or whatever other
        /// start index the user wants.
        /// </summary>
        protected int m_iStartLocation = 1;

        /// <summary>
        /// The number of ink wells available.
        /// </summary>
        private readonly int m_iNumberOfInkWell;
        #endregion
        
    }
}
