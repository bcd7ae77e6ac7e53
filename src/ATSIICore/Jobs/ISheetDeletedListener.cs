namespace ATSIICore.Jobs
{
   /// <summary>
   /// Listen for a sheet to be deleted and react to the deletion
   /// </summary>
   public interface ISheetDeletedListener
   {
      /// <summary>
      /// Receives the number of the deleted sheet. IRecognitionInformation extends this interface.
      /// </summary>
      void OnSheetDeleted(int sheetNumber);
   }
}
