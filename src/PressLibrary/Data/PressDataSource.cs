/*
 * Defines the storage contract for press definitions and a file-backed version that keeps them as
 * XML in a PressDataSet. The XML class rereads the whole file on each call through ReloadData.
 * When it changes something, it writes the whole data set back in Unicode, so no press data is
 * held in memory between calls. Rows are found by press name with the typed FindByprName lookup. A
 * missing file reads as an empty set, and its directory is created on first access.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using PressInterface;
using AlraLio.Utility;
using ATSIICore;


namespace PressLibrary.Data
{
    /// <summary>
    /// Storage contract for presses, addressed by name.
    /// </summary>
    public abstract class PressDataSource
    {
        public abstract Press LoadPress(string name);
        public abstract ArrayList ListPressNames();
        public abstract void RemovePress(string name);
        public abstract int RenamePress(String strCurrentName, String strNewName);
        public abstract int StorePress(Press press);

        public abstract bool CanRemovePress(string name);
    }

    public abstract class XMLPressDataSource : PressDataSource
    {
        public static string PRESSES_FILENAME = @".\presses.pss";

        /// <summary>
        /// OVERWRITE_FILE makes StorePress replace the file with only the stored press;
        /// MERGEINTO_FILE replaces or adds that press among those already in the file.
        /// </summary>
        public enum EFileExistsMode
        {
            OVERWRITE_FILE, MERGEINTO_FILE
        }

        private string m_strFileName;
        
        protected XMLPressDataSource(string fName)
        {
            if (fName == null)
            {
                throw new ArgumentNullException("fName");
            }
            
            this.m_strFileName = fName;
        }

        public override ArrayList ListPressNames()
        {
            // Select() with no filter returns every row; an empty or missing file gives an empty
            // list.
            DataRow[] rows = ReloadData().TemplatePresses.Select();
            ArrayList nameList = new ArrayList();

            foreach (PressDataSet.TemplatePressesRow row in rows)
            {
                nameList.Add(row.prName);
            }

            return nameList;
        }

        public override Press LoadPress(string strName)
        {
            PressDataSet.TemplatePressesRow pressRow = ReloadData().TemplatePresses.FindByprName(strName);
            if (pressRow == null)
            {
                // The text passed to GetString is the lookup key; {0} takes the press name and {1}
                // the file path.
                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find [{0}] in pss file [{1}]."),
                    strName, this.m_strFileName));
            }

            // Nullable columns fall back to an empty comment, false for bottom zones ascending and
            // 0 for the tumbler location.
            string comments = "";
            if (!pressRow.IsprCommentsNull())
            {
                comments = pressRow.prComments;
            }

            bool useBottomZoneAscending = false;
            if (!pressRow.IsprZoneAscendingBottomNull())
            {
                useBottomZoneAscending = pressRow.prZoneAscendingBottom;
            }

            int iTumblerLocation = 0;
            if (!pressRow.IsprTumblerLocationNull())
            {
                iTumblerLocation = pressRow.prTumblerLocation;
            }

            // for backwards compat, an undefined alleyZoneWidth is negative.
            // If so, substitute zoneWidth for alleyZoneWidth.
            double alleyZoneWidth = pressRow.prAlleyZoneWidth;
            // Example: prAlleyZoneWidth -1 with prZoneWidth 32 yields an alley zone width of 32; a
            // value of 0 or more is used as stored.
            if (alleyZoneWidth < 0.0)
            {
                alleyZoneWidth = pressRow.prZoneWidth;
            }
            return PressInterface.PressFactory.Create(
                pressRow.prName,
                comments,
                // cast the smallint to our enumerated type
                (EPressType)pressRow.prType,
                pressRow.prNumInkWells,
                pressRow.prZoneWidth,
                alleyZoneWidth,
                pressRow.prNumberOfZones,
                pressRow.prZoneAscendingTop,
                useBottomZoneAscending,
                iTumblerLocation);
        }

        public override int RenamePress(String strCurrentName, String strNewName)
        {
            throw new NotSupportedException(ResourceBundleATSIICore.GetResourceBundle().GetString("This method is not supported for the xml version"));
        }

        private static PressDataSet.TemplatePressesRow GetRow(string strName, PressDataSet dataSet)
        {
            return dataSet.TemplatePresses.FindByprName(strName);
        }

        /// <summary>
        /// Reads, removes and writes back in one call; a name that isn't present throws
        /// ApplicationException before anything is written.
        /// </summary>
        public override void RemovePress(string strName)
        {
            PressDataSet dataSet = ReloadData();
            PressDataSet.TemplatePressesRow templateColorGroupRow = GetRow(strName, dataSet);
            if (templateColorGroupRow == null)
            {
                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find [{0}] in pss file [{1}]."),
                    strName, this.m_strFileName));
            }
            dataSet.TemplatePresses.RemoveTemplatePressesRow(templateColorGroupRow);
            IO.WriteDataSetToFileInUnicode(dataSet, this.m_strFileName);
        }

        public override int StorePress(Press press)
        {
            // Defaults to merging, so other presses already in the file are kept.
            return StorePress(press, EFileExistsMode.MERGEINTO_FILE);
        }

        public virtual int StorePress(Press press, EFileExistsMode eFileExists)
        {
            string strName = press.GetPressName();
            PressDataSet newDataSet = new PressDataSet();
            bool useBottomZoneAscending = false; 
            int iTumblerLocation = 0; 
            // The two type checks are separate, so a press matching both types supplies both
            // values; any other press stores false and 0.
            if (press is PressSuperPerfected)
            {
                useBottomZoneAscending = ((PressSuperPerfected)press).UseBottomZoneAscending();
            }
            if (press is PressPerfected)
            {
                iTumblerLocation = ((PressPerfected)press).TumblerLocation;
            }
            // The new set holds one row built from the press, with the press type cast to short
            // for the smallint column.
            newDataSet.TemplatePresses.AddTemplatePressesRow(
                press.GetPressName(),
                press.GetPressComments(),
                (short)press.GetPressType(),
                press.ZoneWidth,
                press.AlleyZoneWidth,
                press.ZoneCount, 
                iTumblerLocation,
                press.UseTopZoneAscending(),
                useBottomZoneAscending,
                press.GetInkUnits());
            if (eFileExists == EFileExistsMode.MERGEINTO_FILE)        
            {
                PressDataSet existingDataSet = ReloadData();
                PressDataSet.TemplatePressesRow row1 =
                    existingDataSet.TemplatePresses.FindByprName(strName);
                // Removing the old row first leaves one row per name, so the merged row carries
                // only the new values.
                if (row1 != null)
                {
                    existingDataSet.TemplatePresses.RemoveTemplatePressesRow(row1);
                }
                existingDataSet.Merge(newDataSet);
                IO.WriteDataSetToFileInUnicode(existingDataSet, this.m_strFileName);
            }
            else
            {
                // The file then holds this press alone; any others it held are gone. Both modes
                // return -1.
                IO.WriteDataSetToFileInUnicode(newDataSet, this.m_strFileName);
            }
            return -1;
        }

        protected virtual PressDataSet ReloadData()
        {
            FileInfo fi = new FileInfo(this.m_strFileName);
            DirectoryInfo di = fi.Directory;
            // Creating the folder here means a write that follows this read finds the folder
            // present.
            if (! di.Exists)
            {
                di.Create();
            }
            PressDataSet newDataSet = new PressDataSet();
            Stream stream = null;
            try 
            {
                stream = new FileStream(this.m_strFileName, FileMode.Open, FileAccess.Read);
                // A missing file is caught below and leaves the set empty; other read or XML
                // errors reach the caller, and the stream is still closed.
                newDataSet.ReadXml(stream);
            }
            catch (FileNotFoundException)
            {
            }
            finally 
            {
                if (stream != null) stream.Close();
            }
            return newDataSet;
        }

        /// <summary>
        /// True exactly when a row with this name exists; no other condition is checked.
        /// </summary>
        public override bool CanRemovePress(string name)
        {
            PressDataSet dataSet = ReloadData();
            PressDataSet.TemplatePressesRow templateColorGroupRow = GetRow(name, dataSet);
            return (templateColorGroupRow != null);
        }
    }
}
