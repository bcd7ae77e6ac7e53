using AlraLio.Utility;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface description for deleting sheets.
    /// </summary>
    public interface IDeleteSheetModel
    {
        /// <summary>
        /// Delete the sheet at current number.
        /// </summary>
        /// <param name="iCurrentSheetNumber">The sheet number to delete.</param>
        void DeleteSheet(int iCurrentSheetNumber);

        /// <summary>
        /// Delete all exisiting sheets.
        /// </summary>
        void DeleteAllSheets();

        /// <summary>
        /// Delete the last sheet measured.
        /// </summary>
        void DeleteLastSheet();

        /// <summary>
        /// Method providing to add a listenter/handler for the delete sheet begin event.
        /// </summary>
        /// <param name="eventHandler">The event handler to be added.</param>
        void AddDeleteSheetBeginListener(GenericEventHandler eventHandler);
        /// <summary>
        /// Method providing to add a listenter/handler for the delete sheet end event.
        /// </summary>
        /// <param name="eventHandler">The event handler to be added.</param>
        void AddDeleteSheetEndListener(GenericEventHandler eventHandler);

        /// <summary>
        /// Method providing to remove a listenter/handler for the delete sheet begin event.
        /// </summary>
        /// <param name="eventHandler">The event handler to be removed.</param>
        void RemoveDeleteSheetBeginListener(GenericEventHandler eventHandler);
        /// <summary>
        /// Method providing to remove a listenter/handler for the delete sheet end event.
        /// </summary>
        /// <param name="eventHandler">The event handler to be removed.</param>
        void RemoveDeleteSheetEndListener(GenericEventHandler eventHandler);
    }
}
