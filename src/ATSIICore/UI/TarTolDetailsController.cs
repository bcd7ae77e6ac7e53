/*
 * Shows the details of one selected target in a tabbed control by picking one of a set of detail
 * panels for the target's type and filling it. The panels are static and are built once on a
 * background thread by BuildDetailPanels. LoadTarTolDetails joins that thread before using the
 * panels, so BuildDetailPanels must have been called first. Every panel's modification event goes
 * to one static handler, which re-raises eModifiedSelectedTarget on the most recently created
 * controller, passing that controller's current target. Modify and G7-import requests from the tab
 * control are forwarded as eModifyTarget and eImportG7Tolerances.
 */
using System;
using System.Threading;
using ATSIICore.Targets;
using ATSIICore.UI.TargetDetailPanels;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Threading;

namespace ATSIICore.UI
{
    public class TarTolDetailsController : ITarTolDetailsController
    {
        /// <summary>
        /// Set by CreateTarTolDetailsController, and each call replaces it, so only the last
        /// created controller receives panel modification events.
        /// </summary>
        private static TarTolDetailsController _instance;
        /// <summary>
        /// The panels are shared by all instances and stay null until CreateDetailPanels has run on
        /// the build thread.
        /// </summary>
        private static PnlTarTolDetails3ColorOverprint m_pnl3ColorOverprint;
        private static PnlTarTolDetailsGrayBalance m_pnlGrayBalance;
        private static PnlTarTolDetailsInk m_pnlInk;
        private static PnlTarTolDetailsExpanded m_pnlInkTargets;
        private static PnlTarTolDetailsExpanded m_pnlInkTolerances;
        private static PnlTarTolDetailsOverprint m_pnlOverprint;
        private static PnlTarTolDetailsPaper m_pnlPaper;
        /// <summary>
        /// Started at most once. LoadTarTolDetails joins it, so it must be non-null by then.
        /// </summary>
        private static Thread m_thBuildPanels;

        private readonly ITabbedControl m_tabControl;

        /// <summary>
        /// The target last passed to LoadTarTolDetails, which is reported with
        /// eModifiedSelectedTarget. It is null until the first load.
        /// </summary>
        private Target _target;

        #region ITarTolDetailsController Members

        public event ImportG7Tolerances eImportG7Tolerances;

        public event ModifyTarget eModifyTarget;

        public virtual void LoadTarTolDetails(Target inTarget, 
                                              IValidPrintContrast validPrintContrast,
                                              DeviceMeasurementCondition colorMeasCond,
                                              DeviceMeasurementCondition densMeasCond)
        {
            if (inTarget == null)
            {
                throw new ArgumentNullException("inTarget");
            }

            _target = inTarget;
            // Blocks until the background build has finished, so the panels used below exist. Once
            // the thread has completed, Join returns immediately.
            m_thBuildPanels.Join();
            // Clears the previous target's tabs. If the type matches no case below, the control
            // stays empty.
            m_tabControl.RemoveAllTabs();

            switch (_target.TargetType)
            {
                case ETargetType.INK:
                    var targetInk = (TargetInk) _target;
                    // A target with up to three tint percentages gets the single ink panel. For
                    // example, four tints go to the separate Targets and Tolerances tabs instead.
                    if (targetInk.TintPercentages.Length <= 3)
                    {
                        m_pnlInk.Initialize(targetInk, validPrintContrast, colorMeasCond, densMeasCond);
                        m_tabControl.AddSinglePanel(m_pnlInk);
                    }
                    else
                    {
                        m_pnlInkTargets.Initialize(targetInk, validPrintContrast, colorMeasCond);
                        m_pnlInkTolerances.Initialize(targetInk, validPrintContrast, colorMeasCond);

                        // Layout is suspended while both pages are added, so it is recalculated
                        // once on ResumeLayout.
                        m_tabControl.SuspendLayout();
                        m_tabControl.AddTabPage(m_pnlInkTargets, ResourceBundleATSIICore.GetResourceBundle().GetString("TARGETS"));
                        m_tabControl.AddTabPage(m_pnlInkTolerances, ResourceBundleATSIICore.GetResourceBundle().GetString("TOLERANCES"));
                        m_tabControl.ResumeLayout();
                    }
                    break;
                case ETargetType.TWO_COLOR_OVERPRINT:
                    m_pnlOverprint.Initialize((TargetOverprint) _target);
                    m_tabControl.AddSinglePanel(m_pnlOverprint);
                    break;
                case ETargetType.THREE_COLOR_OVERPRINT:
                    m_pnl3ColorOverprint.Initialize((Target3ColorOverprint) _target, colorMeasCond, densMeasCond);
                    m_tabControl.AddSinglePanel(m_pnl3ColorOverprint);
                    break;
                case ETargetType.GRAY_BALANCE:
                    m_pnlGrayBalance.Initialize((TargetGrayBalance) _target, colorMeasCond, densMeasCond);
                    m_tabControl.AddSinglePanel(m_pnlGrayBalance);
                    break;
                case ETargetType.PAPER:
                    m_pnlPaper.Initialize((TargetPaper) _target, colorMeasCond, densMeasCond);
                    m_tabControl.AddSinglePanel(m_pnlPaper);
                    break;
            }

            // Runs after the tabs are added, so the panels just shown are the ones reloaded.
            ReloadCurrentTabs();
        }

        public virtual void ReloadCurrentTabs()
        {
            foreach (IReloadable reloadableTab in m_tabControl.GetReloadableTabs())
            {
                // Null entries returned by the tab control are skipped.
                reloadableTab?.Reload();
            }
        }

        #endregion

        /// <summary>
        /// This is the only way to build a working controller from outside. It also records the new
        /// controller as the instance that receives panel events.
        /// </summary>
        public static TarTolDetailsController CreateTarTolDetailsController(ITabbedControl tabControl)
        {
            _instance = new TarTolDetailsController(tabControl);
            return _instance;
        }

        /// <summary>
        /// Once the thread exists, repeat calls do nothing, so the editable-target determiner from
        /// the first call is the one the panels keep.
        /// </summary>
        public static void BuildDetailPanels(IEditableTargetDeterminer editableTargetDeterminer)
        {
            if (m_thBuildPanels == null)
            {
                m_thBuildPanels = ThreadUtility.CreateAndStartThread(() => CreateDetailPanels(editableTargetDeterminer),
                                                                     "BuildDetailPanels Thread");
            }
        }

        /// <summary>
        /// Runs on the build thread. Every panel is subscribed to the same static handler, so any
        /// edit is reported through _instance.
        /// </summary>
        private static void CreateDetailPanels(IEditableTargetDeterminer editableTargetDeterminer)
        {
            m_pnlPaper = new PnlTarTolDetailsPaper(editableTargetDeterminer);

            m_pnlPaper.SetDensityOnlyApplication(ApplicationOptions.IsDensityOnly());
            m_pnlPaper.eModifiedSelectedTarget += OnModifiedSelectedTarget;

            m_pnlOverprint = new PnlTarTolDetailsOverprint(editableTargetDeterminer);

            m_pnlOverprint.SetDensityOnlyApplication(ApplicationOptions.IsDensityOnly());
            m_pnlOverprint.eModifiedSelectedTarget += OnModifiedSelectedTarget;

            m_pnl3ColorOverprint = new PnlTarTolDetails3ColorOverprint(editableTargetDeterminer);

            m_pnl3ColorOverprint.SetDensityOnlyApplication(ApplicationOptions.IsDensityOnly()); 
            m_pnl3ColorOverprint.eModifiedSelectedTarget += OnModifiedSelectedTarget;

            m_pnlGrayBalance = new PnlTarTolDetailsGrayBalance(editableTargetDeterminer);

            m_pnlGrayBalance.SetDensityOnlyApplication(ApplicationOptions.IsDensityOnly());
            m_pnlGrayBalance.eModifiedSelectedTarget += OnModifiedSelectedTarget;

            m_pnlInk = new PnlTarTolDetailsInk(editableTargetDeterminer);

            // For the ink panel and both expanded panels, the current location is saved as the
            // original before Scale is applied.
            m_pnlInk.SaveCurrentLocationAsOriginal();
            m_pnlInk.Scale();

            m_pnlInk.SetDensityOnlyApplication(ApplicationOptions.IsDensityOnly());
            m_pnlInk.eModifiedSelectedTarget += OnModifiedSelectedTarget;

            m_pnlInkTargets = new PnlTarTolDetailsExpanded();

            m_pnlInkTargets.SaveCurrentLocationAsOriginal();
            m_pnlInkTargets.Scale();
            m_pnlInkTargets.TargetMode = true;
            m_pnlInkTargets.eModifiedSelectedTarget += OnModifiedSelectedTarget;

            m_pnlInkTolerances = new PnlTarTolDetailsExpanded();

            // Uses the same panel class as the targets tab. Setting TargetMode to false makes this
            // instance the tolerances view.
            m_pnlInkTolerances.TargetMode = false;
            m_pnlInkTolerances.SaveCurrentLocationAsOriginal();
            m_pnlInkTolerances.Scale();
            m_pnlInkTolerances.eModifiedSelectedTarget += OnModifiedSelectedTarget;
        }

        private static void OnModifiedSelectedTarget()
        {
            // The event and the target are copied to locals, so the null checks and the call see
            // the same values. Nothing fires until a controller exists and a target has been
            // loaded.
            if (_instance != null)
            {
                var modifiedSelectedTargetDelegate = _instance.eModifiedSelectedTarget;
                var target = _instance._target;
                if (modifiedSelectedTargetDelegate != null && target != null)
                {
                    modifiedSelectedTargetDelegate(target);
                }
            }
        }

        private void ModifyTargetHandler()
        {
            eModifyTarget?.Invoke();
        }

        private void ImportG7TolerancesHandler()
        {
            eImportG7Tolerances?.Invoke();
        }

        public event ModifiedTarget eModifiedSelectedTarget;

        /// <summary>
        /// Subscribes to the tab control's modify and G7-import events and forwards them through
        /// this instance's events.
        /// </summary>
        private TarTolDetailsController(ITabbedControl tabControl)
        {
            if (tabControl == null)
            {
                throw new ArgumentNullException("tabControl");
            }

            m_tabControl = tabControl;
            m_tabControl.eModifyFired += ModifyTargetHandler;
            m_tabControl.eImportG7TolerancesFired += ImportG7TolerancesHandler;
        }

        /// <summary>
        /// Leaves m_tabControl null. It serves derived types that override the virtual members.
        /// </summary>
        protected TarTolDetailsController()
        {
        }
    }
}
