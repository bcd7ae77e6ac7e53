/*
 * Keeps the selected position in a list of library item names and builds name checks,
 * selected-item removal and renaming on top of abstract hooks that subclasses supply. An index of
 * -1 means nothing is selected. Each selected-item operation reads the name at that index from
 * GetItemNames, so the index must match the current list.
 */
using System.Collections;

namespace ATSIICore.Library.Model
{
    public abstract class LibraryModel : IGoodItemNameInfoModel
    {
        /// <summary>
        /// Starts with no selection, so selected-item calls throw or return false until
        /// ItemListIndex is set.
        /// </summary>
        public LibraryModel()
        {
            UnSelectListIndex();
        }

        public virtual void UnSelectListIndex()
        {
            m_iItemListIndex = -1;
        }

        public virtual int ItemListIndex
        {
            get { return m_iItemListIndex; }
            set { m_iItemListIndex = value; }
        }

        public virtual bool IsItemSelectionListSelected
        {
            get
            {
                return (m_iItemListIndex != -1);
            }
        }

        public abstract bool IsPantoneLive();

        public virtual bool IsInvalidItemName(string name)
        {
            if (name == null)
            {
                return true;
            }
            // Null, names already in the library, and blank names are invalid; for example "  "
            // trims to an empty string and is rejected.
            return IsItemInLibrary(name) || "".Equals(name.Trim());
        }

        public virtual bool IsItemInLibrary(string name)
        {
            // GetItemInLibraryIndex returns -1 for a name it cannot find.
            return (GetItemInLibraryIndex(name) != -1);
        }

        public abstract bool CanRemoveLibraryItem(string strName);

        public string GetItemTypeName()
        {
            return GetLibraryType();
        }

        public virtual int GetItemInLibraryIndex(string name)
        {
            ArrayList itemNames = GetItemNames();
            int index = GoodItemNameInformationShower.GetIndexOfNameInListOfItems(name, itemNames);
            return index;
        }

        public virtual void RemoveSelectedItem()
        {
            if (!IsItemSelectionListSelected)
            {
                throw new System.ApplicationException(string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString(
                    "LibraryModel.No {0} name is selected in the List Selection Box"), GetLibraryType()));
            }

            RemoveLibraryItem((string)GetItemNames()[ItemListIndex]);
            // The list is reloaded before the count check so that the check and the new selection
            // see the list after removal.
            ReloadItemNames();
            if(GetItemNames().Count == 0)
            {
                UnSelectListIndex();
                return;
            }
            // After a removal the selection moves to the first item, not to a neighbour of the
            // removed one.
            ItemListIndex = 0;
        }

        public virtual void RenameSelectedItem(string strNewName)
        {
            if(strNewName == null)
            {
                throw new System.ArgumentNullException("strNewName");
            }
            if(!IsItemSelectionListSelected)
            {
                throw new System.ApplicationException(string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString(
                    "LibraryModel.No {0} name is selected in the List Selection Box"), GetLibraryType()));
            }

            RenameLibraryItem((string)GetItemNames()[ItemListIndex], strNewName);
        }
        
        public virtual bool CanRemoveSelectedItem()
        {
            // Returns false instead of throwing when nothing is selected, unlike the remove and
            // rename methods.
            if(!IsItemSelectionListSelected)
            {
                return false;
            }

            return CanRemoveLibraryItem((string)GetItemNames()[ItemListIndex]);
        }

        public abstract void RenameLibraryItem(string strCurrentName, string strNewName);
        public abstract void RemoveLibraryItem(string name);
        public abstract string GetLibraryType();
        public abstract ArrayList GetItemNames();
        public abstract void ReloadItemNames();
        public abstract string GetFileFilterString(bool bForImport);
        /// <summary>
        /// Selected position in GetItemNames, or -1 for none; ItemListIndex stores any value
        /// without a range check.
        /// </summary>
        private int m_iItemListIndex;
    }
}
