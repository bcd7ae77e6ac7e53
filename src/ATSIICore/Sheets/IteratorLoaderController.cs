using System;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// This class will allow to load and create sheets.  The sheets are 
    /// loaded or created with a visitor pattern
    /// </summary>
    public class IteratorLoaderController
    {
        /// <summary>
        /// Zero-based index into the model. It can sit outside the valid range, for example after
        /// OnNewElement on an empty model or after ReInit found nothing to load.
        /// </summary>
        private int m_iIndexOfCurrent;
        /// <summary>
        /// Null after the protected constructor until ReInit is called; every member except
        /// GetCurrentIndex reads it and fails before then.
        /// </summary>
        private IModel m_iModelVisitor;

        /// <summary>
        /// Construct a iterator load controller which will work with the following objects (visitor pattern)
        /// </summary>
        /// <param name="iModelVisitor">Visitor for this controller.  The controller will attempt to load its last element</param>
        public IteratorLoaderController(IModel iModelVisitor)
        {
            ReInit(iModelVisitor);
        }

        /// <summary>
        /// Some time we need to use an empty constructor after which we will call an Init.  As the DLL will not
        /// be compatible if this class is an abstract, we will set the constructor to protected which will forbid
        /// the creation of this object without inheritance.
        /// </summary>
        protected IteratorLoaderController()
        {
        }
        private int IndexOfCurrent
        {
            get
            {
                return m_iIndexOfCurrent;
            }

            set
            {
                m_iIndexOfCurrent = value;
            }
        }

        /// <summary>
        /// Same as the constructor but will load the last element if the new visitor is not empty.
        /// </summary>
        /// <param name="iModelVisitor">New visitor for this controller.  If empty the controller will load the last element</param>
        public void ReInit(IModel iModelVisitor)
        {
            m_iModelVisitor = iModelVisitor;
            // With no elements LoadLast fails and the index falls back to the start index without
            // loading anything, so an empty model raises no exception here.
            if (!LoadLast())
            {
                IndexOfCurrent = GetStartIndex();
            }
        }

        /// <summary>
        /// Same as the constructor but will load the element given if the new visitor if the new visitor has enough elements to allow it
        /// </summary>
        /// <param name="iModelVisitor"></param>
        /// <param name="iLoadNumber"> Element number of the element trying to be load.
        /// Element number one will be the first on the list.</param>
        public void ReInit(IModel iModelVisitor, int iLoadNumber)
        {
            m_iModelVisitor = iModelVisitor;
            // The 1-based number becomes an index, so sheet 1 is index 0. This throws both for an
            // out-of-range number and when the model's Load returns false.
            if (!CheckIndexAndLoad(iLoadNumber - 1))
            {
                throw new System.ApplicationException(
                    String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to load sheet number [{0}]."), iLoadNumber));
            }
        }

        /// <summary>
        /// Return the number of sheets for the measurement list
        /// </summary>
        /// <returns></returns>
        public virtual int GetNumberOfElement()
        {
            return m_iModelVisitor.GetNumOfElement();
        }

        /// <summary>
        /// return the index of the current sheet.  Note that the first index [0] is usually reserved for an empty sheet.
        /// </summary>
        /// <returns></returns>
        public virtual int GetCurrentIndex()
        {
            return IndexOfCurrent;
        }

        /// <summary>
        /// This method will load the last sheet available from the destination where all sheet are stored.
        /// It will also make sure all internal cache currently hold is updated to the latest sheet
        /// </summary>
        /// <returns>
        /// Return true if the operation succeeded.  
        /// If it returns false operation of the iterator should stop since no sheets are available anymore.
        /// </returns>
        public virtual bool LoadLast()
        {
            // With 4 elements this loads index 3. With none it tries -1, which is valid only when
            // the model has imported sheets.
            return CheckIndexAndLoad(GetNumberOfElement() - 1);
        }

        /// <summary>
        /// Load the first sheet available.   The first sheet is usually going to be empty as it is always
        /// use as a placeholder for when the memory does not hold any sheet.
        /// </summary>
        /// <returns>
        /// Return true if the operation succeeded.  
        /// If it returns false operation of the iterator should stop since no sheets are available anymore.
        /// </returns>
        public bool LoadFirst()
        {
            return CheckIndexAndLoad(GetStartIndex());
        }

        /// <summary>
        /// We will say that the whole sheets sets are empty if the two following elements are true.
        /// 1- LoadLast is empty
        /// 2- There are no other imported sheets
        /// </summary>
        /// <returns>Return if the current sheets are empty</returns>
        public virtual bool IsEmpty()
        {
            return m_iModelVisitor.IsEmpty();
        }

        /// <summary>
        /// Use to know if any sheet has an empty side 
        /// </summary>
        /// <returns></returns>
        public virtual bool IsAnySideEmpty()
        {
            return m_iModelVisitor.IsAnySideEmpty();
        }
        /// <summary>
        /// This method will be called when any new sheet is scanned
        /// </summary>
        public void OnNewElement()
        {
            UpdateCurrentIndexToLastElement();
        }
        private void UpdateCurrentIndexToLastElement()
        {
            // Sets the index without loading. With an empty model this gives -1, which IsValid
            // accepts only when imported sheets exist.
            IndexOfCurrent = GetNumberOfElement() - 1;
        }

        /// <summary>
        /// Retrieve the first element of the controller
        /// </summary>
        /// <returns></returns>
        public virtual IIsEmptyObject GetFirstElement()
        {
            // Index 0 is checked rather than GetStartIndex, so an element at -1 is never returned
            // here.
            if (IsValid(0))
            {
                return (IIsEmptyObject) m_iModelVisitor.GetElement(0);
            }

            return null;
        }

        /// <summary>
        /// Gets the element which the controller currently hold
        /// </summary>
        /// <returns></returns>
        public virtual IIsEmptyObject GetCurrentElement()
        {
            if (IsValid(IndexOfCurrent))
            {
                // The cast throws InvalidCastException if the model returns an object that does
                // not implement IIsEmptyObject.
                return (IIsEmptyObject) m_iModelVisitor.GetElement(IndexOfCurrent);
            }

            return null;
        }

        /// <summary>
        /// Delete the most recent Element and attempt to load the next element in the list
        /// </summary>
        /// <returns> Return true is successful, false otherwise </returns>
        public virtual bool DeleteLastElement()
        {
            // The index moves to the last element before deleting, so the previous position is
            // lost even if the delete throws.
            UpdateCurrentIndexToLastElement();
            return DeleteCurrentElement();
        }

        /// <summary>
        /// Delete the current element along with any related data for it and attempt to load the next element.
        /// </summary>
        /// <returns> Return true is successful, false otherwise </returns>
        public virtual bool DeleteCurrentElement()
        {
            // Checked before the model is touched, so nothing is deleted for an out-of-range
            // index.
            if (!IsValid(IndexOfCurrent))
            {
                throw new ApplicationException(string.Format("Invalid Current index [{0}].", IndexOfCurrent));
            }

            // Delete element
            m_iModelVisitor.DeleteElement(IndexOfCurrent);

            // Once nothing is left and nothing is imported, the index is reset to 0 and an empty
            // element is loaded instead of searching for a neighbour. This path always returns
            // true.
            if (GetNumberOfElement() == 0 && !m_iModelVisitor.HasImported())
            {
                IndexOfCurrent = 0;
                LoadEmptyElement();
                return true;
            }

            // Attempt to load the previous element if there is an element before the current one deleted
            if (LoadPrevious())
            {
                // Reached when a lower index is still valid. Deleting index 0 with no imports
                // skips this, since -1 is invalid then.
                return true;
            }

            // Attempt to reload the current index if it is still valid after the deletion
            if (ReloadCurrent())
            {
                // Reached when the deleted index was the start index and the count after deletion
                // still covers it.
                return true;
            }

            // Attempt to load the first element since there was an element deleted 
            return LoadFirst();
        }

        /// <summary>
        /// Ask the model us to build an empty element and load it which will make the implementation return true 
        /// for the method IsEmpty.
        /// </summary>
        public void LoadEmptyElement()
        {
            m_iModelVisitor.LoadEmptyElement();
        }

        /// <summary>
        /// Load the element which is immediately before the element currently in the controller
        /// </summary>
        /// <returns> Return true is successful, false otherwise </returns>
        public bool LoadPrevious()
        {
            // At the start index this fails and leaves the index unchanged.
            return CheckIndexAndLoad(IndexOfCurrent - 1);
        }

        /// <summary>
        /// Load the element which is immediately after the element currently in the controller
        /// </summary>
        /// <returns> Return true is successful, false otherwise</returns>
        public bool LoadNext()
        {
            return CheckIndexAndLoad(IndexOfCurrent + 1);
        }
        
        /// <summary>
        /// Will load the element at a certain position.  If the position is not a valid the closes available will be retreive.
        /// </summary>
        /// <param name="iElement"> Position of the element.  Position indexes starts at one (1) </param>
        public void LoadElement(int iElement)
        {
            // Positions are 1-based. With 5 elements and no imports, 0 or less loads index 0, 7
            // loads index 4 and 3 loads index 2. With imports, 0 loads index -1. Load results are
            // discarded.
            if (iElement < (GetStartIndex() + 1))
            {
                LoadFirst();
                return;
            }

            if (iElement > GetNumberOfElement())
            {
                LoadLast();
                return;
            }

            CheckIndexAndLoad(iElement - 1);
        }

        /// <summary>
        /// Load current element and return. 
        /// </summary>
        /// <returns> Return true is successful, false otherwise</returns>
        public virtual bool ReloadCurrent()
        {
            return CheckIndexAndLoad(IndexOfCurrent);
        }

        /// <summary>
        /// Return if the next element is a valid index
        /// </summary>
        /// <returns>Return true if valid</returns>
        public bool HasNext()
        {
            return IsValid(IndexOfCurrent + 1);
        }

        /// <summary>
        /// Return if the previous element is a valid index
        /// </summary>
        /// <returns>Return true if valid</returns>
        public bool HasPrevious()
        {
            return IsValid(IndexOfCurrent - 1);
        }

        /// <summary>
        /// Utility to make sure any index given is a valid one.  If it is valid it will attempt to load it.
        /// </summary>
        /// <param name="iIndex"> Supposed valid index element to load  </param>
        /// <returns> Return true is successful, false otherwise </returns>
        protected bool CheckIndexAndLoad(int iIndex)
        {
            if (!IsValid(iIndex))
            {
                return false;
            }

            // The index is stored before Load, so it moves even if the model's Load returns false.
            // Only an invalid index leaves it unchanged.
            IndexOfCurrent = iIndex;
            return m_iModelVisitor.Load(IndexOfCurrent);
        }

        /// <summary>
        /// This method is to determine where the search in the different model should start.  Some model might not have any
        /// empty index.
        /// </summary>
        /// <returns>
        /// Return the index where the search should start for this specific controller
        /// Some might have start from zero and some might have start from one.
        /// </returns>
        public virtual int GetStartIndex()
        {
            // When the model reports imported sheets, index -1 counts as valid and is passed to
            // Load like any other index.
            if (!m_iModelVisitor.HasImported())
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Uses the starting index and the number of element as the limit to verify if a particular
        /// index is valid or not.
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        protected bool IsValid(int iIndex)
        {
            // Half-open range [start, count). With 3 elements this is 0..2, or -1..2 when imported
            // sheets exist. Both bounds are queried from the model again on every call.
            return iIndex >= GetStartIndex() && iIndex < GetNumberOfElement();
        }
    }
}
