/*
 * Builds the instrument connection view and its controller from dependencies supplied once at
 * construction. Which view type gets made depends on ApplicationOptions.IsCapricorn() at
 * construction time. That view is then handed to CreateHandheldConnectionPresenter, which wires it
 * to the stored model, dialogs and options.
 */
using System;
using GenericGUI;
using AlraLio.Help.UI;
using AlraLio.Utility;

namespace ATSIICore.Connection
{
    /// <summary>
    /// Creates IntelliTrax connection view and presenter. Hides logic how they 
    /// are built.
    /// </summary>
	public class IntelliTraxConnectionConstructor
	{
        private readonly ShowerWaitDialog m_shower;
        private readonly Instrument.IIntelliTraxConnectionModel m_model;
        private readonly Instrument.CalibrationCheckReportGenerator m_calibrationCheckReportGenerator;
        private readonly HelpShower m_helpShower;
        private readonly ILEDController _ledController;
        private readonly ICapricornMeasurementMode _measurementMode;
        private readonly Util.IMeasurementOptions _measurementOptions;
        private readonly TypeConstructorFactoryCultureSpecific m_constructorFactory;

        public IntelliTraxConnectionConstructor(Instrument.IIntelliTraxConnectionModel model, 
            ShowerWaitDialog shower, 
            Instrument.CalibrationCheckReportGenerator calibrationCheckReportGenerator, 
            HelpShower helpShower,
            ILEDController ledController,
            ICapricornMeasurementMode measurementMode,
            Util.IMeasurementOptions measurementOptions)
        {
            // Only the first four dependencies are checked; the LED controller, measurement mode
            // and measurement options may be null and are passed on as given.
            if (model == null) throw new ArgumentNullException("model");
            if (shower == null) throw new ArgumentNullException("shower");
            if (calibrationCheckReportGenerator == null) throw new ArgumentNullException("calibrationCheckReportGenerator");
            if (helpShower == null) throw new ArgumentNullException("helpShower");

            m_model = model;
            m_shower = shower;
            m_calibrationCheckReportGenerator = calibrationCheckReportGenerator;
            m_helpShower = helpShower;
            _ledController = ledController;
            _measurementMode = measurementMode;
            _measurementOptions = measurementOptions;
            // The view type is fixed here, so a later change to the option does not affect this
            // instance.
            m_constructorFactory = ApplicationOptions.IsCapricorn() ? new TypeConstructorFactoryCultureSpecific(typeof(UI.DlgCapricornConnection)) : new TypeConstructorFactoryCultureSpecific(typeof(UI.FrmIntelliTraxConnection));
            m_constructorFactory.Initialize();
        }

	    /// <summary>
	    /// Leaves every field null, so CreateIntelliTraxConnectionView fails on the null factory
	    /// unless a subclass overrides it.
	    /// </summary>
	    protected IntelliTraxConnectionConstructor()
	    {
	    }

        public virtual Instrument.IIntelliTraxConnectionView CreateIntelliTraxConnectionView()
        {
            // The cast throws InvalidCastException if the created object does not implement
            // IIntelliTraxConnectionView.
            return (Instrument.IIntelliTraxConnectionView) m_constructorFactory.GetCreatedType();
        }

	    public virtual Instrument.IntelliTraxConnectionController
            CreateHandheldConnectionPresenter(Instrument.IIntelliTraxConnectionView view)
	    {
            if (view == null) throw new ArgumentNullException("view");            

            // Each controller gets a new TestableApplicationOptions, while the model and other
            // dependencies are shared by every controller this instance creates.
            return
                new Instrument.IntelliTraxConnectionController(m_model, view, m_shower, 
                    m_calibrationCheckReportGenerator,
                    m_helpShower, new TestableApplicationOptions(), 
                    _ledController, _measurementMode, _measurementOptions);
        } 
	}
}
