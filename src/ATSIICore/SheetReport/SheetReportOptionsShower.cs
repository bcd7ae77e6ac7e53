/*
 * Runs the sheet report options dialog and generates the report when the user confirms. Show
 * prepares the model from local machine configuration and the current job, then builds a
 * SheetReportGenerator with database sources, a job locker and an XML builder. It subscribes to
 * the dialog's OK event and shows the dialog modally. The OK handler reads the user's choices from
 * the shared model, generates with job locking on, optionally opens the file, then detaches and
 * closes. The handler uses the job, perfecting source and generator captured in Show, so Show must
 * run before any OK click.
 */
namespace ATSIICore.SheetReport
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using GenericGUI;
    using ATSIICore.Jobs;
    using ATSIICore.Report;
    using ATSIICore.SheetReport.SheetReportOptions;
    using ATSIICore.SheetReport.SheetReportOptions.Data;
    using ATSIICore.SheetReport.SheetReportOptions.View;
    using ATSIICore.Sheets;
    using ATSIICore.Util;

    using AlraLio.Localization;
    using AlraLio.Utility.Diagnostics;
    using AlraLio.Utility.IniFile;

    public class SheetReportOptionsShower : ISheetReportOptionsShower
    {
        private readonly SheetReportOptionsController _controller;
        private readonly ShowerWaitDialog _shower;
        private readonly ReportDensityOnlyController _reportDensityOnlyController;
        private readonly INIFileFactory _iniFileFactory;
        private readonly SheetReportOptionsModel _model;
        private IJobInfo _job;
        private IPerfecting _perfecting;
        private SheetReportGenerator _generator;

        /// <summary>
        /// The model is taken from the controller once, so the dialog and this class work on the
        /// same SheetReportOptionsModel instance.
        /// </summary>
        public SheetReportOptionsShower(SheetReportOptionsController controller, ShowerWaitDialog shower, ReportDensityOnlyController reportDensityOnlyController, INIFileFactory iniFileFactory)
        {
            _controller = controller;
            _model = _controller.Model;
            _shower = shower;
            _reportDensityOnlyController = reportDensityOnlyController;
            _iniFileFactory = iniFileFactory;
        }

        public void Show(IWin32Window parent, IJobInfo job, bool isFront)
        {
            _job = job;

            _reportDensityOnlyController.UpdateDensityOnlyView(_job.GetJobID());

            var reportAttributeTypes = GetReportAttributeTypesFromLocalMachineConfiguration(_iniFileFactory);
            _model.InitAttributeInfo(reportAttributeTypes);
            
            _controller.ReInit(0, false);
            
            var info = job as IJobSheetInfo;
            if (info != null)
            {
                // The sheet controller's index is zero-based, while the report uses one-based
                // sheet numbers, so index 0 becomes sheet 1. For a job that is not an
                // IJobSheetInfo, SheetNumber keeps whatever value ReInit left.
                _model.SheetNumber = info.SheetController.GetCurrentIndex() + 1;
            }

            // Generate uses this flag for the Top or Bottom file name only when the job is
            // perfecting, but it always passes the flag to the XML builder.
            _model.IsFrontPerfecting = isFront;
            
            var srcFactory = new JobDataSourceFactory();
            DBJobDataSource jobDataSource = srcFactory.CreateDBJobDataSource();
            _perfecting = srcFactory.CreatePerfectingDataSource();
            IJobLocker jobLocker = new JobLocker(jobDataSource, _shower);

            ISheetReportXmlBuilder xmlBuilder = new SheetReportXmlBuilder();
            IResourceBundle resources = new ResourceBundleATSIICore();

            _generator = new SheetReportGenerator(new ReportGenerator("SheetReport"), jobDataSource, jobLocker, xmlBuilder, resources);
            _controller.InitializeDialog();
            // The handler is subscribed after InitializeDialog so it attaches to the dialog that
            // is about to be shown.
            _controller.Dialog.OkButtonClicked += DialogOnOkButtonClicked;

            _controller.Dialog.ShowDialog(parent);
        }

        /// <summary>
        /// Turns ui-section ini flags into the attribute map the model offers. A grouped attribute
        /// is available when any of its per-patch-type flags is true, and a missing key counts as
        /// true. For example, with show_attribute_density_solid false and the other four density
        /// keys absent, density is still available; all five must be false to hide it. The
        /// non-short-circuit operator reads every key. The three G7 attributes are always true, and
        /// the map always holds 16 distinct keys, so Add never throws.
        /// </summary>
        public static Dictionary<EAttributeType, bool> GetReportAttributeTypesFromLocalMachineConfiguration(INIFileFactory iniFileFactory)
        {
            var reportAttributeTypes = new Dictionary<EAttributeType, bool>();
            var config = new PressToolOptionsFromIniFile(iniFileFactory);
            var section = "ui";

            bool density = config.GetBool(section, "show_attribute_density_solid", true)
                         | config.GetBool(section, "show_attribute_density_tint", true)
                         | config.GetBool(section, "show_attribute_density_paper", true)
                         | config.GetBool(section, "show_attribute_density_overprint", true)
                         | config.GetBool(section, "show_attribute_density_graysolid", true);

            bool hueError = config.GetBool(section, "show_attribute_hue_error_solid", true)
                          | config.GetBool(section, "show_attribute_hue_error_overprint", true);
            
            bool grayness = config.GetBool(section, "show_attribute_grayness_solid", true)
                          | config.GetBool(section, "show_attribute_grayness_overprint", true);
            
            bool deltaeLab = config.GetBool(section, "show_attribute_deltae_lab_solid", true)
                           | config.GetBool(section, "show_attribute_deltae_lab_overprint", true)
                           | config.GetBool(section, "show_attribute_deltae_lab_graysolid", true)
                           | config.GetBool(section, "show_attribute_deltae_lab_graytint", true);
            
            bool deltaeCmc = config.GetBool(section, "show_attribute_deltae_cmc_solid", true)
                           | config.GetBool(section, "show_attribute_deltae_cmc_overprint", true)
                           | config.GetBool(section, "show_attribute_deltae_cmc_graysolid", true)
                           | config.GetBool(section, "show_attribute_deltae_cmc_graytint", true);
            
            bool deltaeCie94 = config.GetBool(section, "show_attribute_deltae_cie94_solid", true)
                             | config.GetBool(section, "show_attribute_deltae_cie94_overprint", true)
                             | config.GetBool(section, "show_attribute_deltae_cie94_graysolid", true)
                             | config.GetBool(section, "show_attribute_deltae_cie94_graytint", true);
            
            bool deltaeCie2000 = config.GetBool(section, "show_attribute_deltae_cie2000_solid", true)
                               | config.GetBool(section, "show_attribute_deltae_cie2000_overprint", true)
                               | config.GetBool(section, "show_attribute_deltae_cie2000_graysolid", true)
                               | config.GetBool(section, "show_attribute_deltae_cie2000_graytint", true);

            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_DENSITY, density);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_HUE_ERROR, hueError);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_GRAYNESS, grayness);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_DELTAE_LAB, deltaeLab);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_DELTAE_CMC, deltaeCmc);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE94, deltaeCie94);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE2000, deltaeCie2000);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_BRIGHTNESS, config.GetBool(section, "show_attribute_brightness_paper", true));
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_DOT_GAIN, config.GetBool(section, "show_attribute_dot_gain_tint", true));
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_CTV, config.GetBool(section, "show_attribute_ctv_tint", true));
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_TRAPPING, config.GetBool(section, "show_attribute_trapping_overprint", true));
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_PRINT_CONTRAST, config.GetBool(section, "show_attribute_print_contrast_tint", true));
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_GRAY_BALANCE, config.GetBool(section, "show_attribute_gray_balance_graytint", true));
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_G7_DELTAE_AB, true);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, true);
            reportAttributeTypes.Add(EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY, true);

            return reportAttributeTypes;
        }

        private void DialogOnOkButtonClicked()
        {
            // The .rdlx name is passed as the report path, and the data path points to
            // SheetReport.xml in the ini factory's default writer directory.
            var xslPath = "SheetReport.rdlx";
            var dataPath = System.IO.Path.Combine(_iniFileFactory.GetDefaultFileWriterDirectory(), "SheetReport.xml");

            // Perfecting is queried for the job at click time, and locking is requested. If the
            // lock cannot be taken, nothing is generated and ReportFileName stays as it was.
            _generator.Generate(_job.GetJobID(), _job.GetJobName(), _job.GetProjectName(), _model.SheetNumber, 
                _perfecting.IsJobPerfecting(_job.GetJobID()), _model.IsFrontPerfecting, _model.ActualMode, 
                _model.GetAttributeTypeToSelectedStateMap(), xslPath, dataPath, _shower, true);

            if (_controller.Dialog.OpenFileInBrowser)
                LaunchReport(_generator.ReportFileName);

            // The handler detaches itself before closing, so this dialog no longer calls back into
            // this instance.
            _controller.Dialog.OkButtonClicked -= DialogOnOkButtonClicked;
            _controller.Dialog.Close();
        }

        /// <summary>
        /// Opens the file through ProcessUtility once the system is idle. A null name, as after a
        /// failed or skipped generation on a fresh generator, opens nothing.
        /// </summary>
        protected void LaunchReport(string reportFileName)
        {
            if (reportFileName != null)
            {
                var util = new ProcessUtility();
                util.OpenDocumentWhenSystemIsIdle(reportFileName);
            }
        }

        /// <summary>
        /// Defaults to the front side.
        /// </summary>
        public void Show(IWin32Window parent, IJobInfo job)
        {
            Show(parent, job, true);
        }
    }
}
