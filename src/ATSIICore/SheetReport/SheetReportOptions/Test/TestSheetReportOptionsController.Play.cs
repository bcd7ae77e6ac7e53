namespace ATSIICore.SheetReport.SheetReportOptions.Test
{
    public partial class TestSheetReportOptionsController
    {
        /// <summary>
        /// Ends the recording: replays the mocks, builds the controller under test (which initializes the
        /// dialog and subscribes to its events) and counts the controller's OK and open-file events.
        /// </summary>
        private void PrepareToPlay()
        {
            // The mocks are replayed before the controller is built, because its constructor
            // already calls them.
            mocks.ReplayAll();

            target = new SheetReportOptionsController(model, dlg);

            okCatcher = new OkButtonEventCatcher();
            target.eOkButtonClicked += okCatcher.Catch;

            // The same catcher type counts open-file events, kept apart from the OK catcher.
            OkButtonEventCatcher openCatcher = new OkButtonEventCatcher();
            target.eOpenFileBrowser += openCatcher.Catch;
            openFileCatcher = openCatcher;
        }
    }
}
