/*
 * Builds the handheld connection dialog and the presenter that drives it. The public constructor
 * rejects a null model, calibration model or wait shower, keeps them, and prepares a
 * culture-specific factory for FrmHandheldConnection. CreateIHandheldConnectionView draws a form
 * from that factory, and CreateHandheldConnectionPresenter wires a given view to the stored
 * collaborators. Dispose releases the factory, so views should be created before it is called.
 */
using System;
using GenericGUI;
using Handheld;
using AlraLio.Utility;

namespace ATSIICore.Connection.Handheld
{
    /// <summary>
    /// To use this connection scheme with pure Handheld applications.
    /// </summary>
    public class HandheldConnectionConstructor : IDisposable
    {
        /// <summary>
        /// handheldCalSpaceNagShower is not null-checked and is handed as given to every presenter
        /// this creates.
        /// </summary>
        public HandheldConnectionConstructor(IHandheldConnectionModel model, IHandheldCalibrate calibrateModel,
                                             IShowerWait shower, IHandheldCalSpaceNagShower handheldCalSpaceNagShower)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            if (calibrateModel == null)
            {
                throw new ArgumentNullException("calibrateModel");
            }
            if (shower == null)
            {
                throw new ArgumentNullException("shower");
            }
            _model = model;
            _calibrateModel = calibrateModel;
            _shower = shower;
            _handheldCalSpaceNagShower = handheldCalSpaceNagShower;

            _constructorFactory = new TypeConstructorFactoryCultureSpecific(typeof(FrmHandheldConnection));
            // Initialize runs here so that the factory is ready before
            // CreateIHandheldConnectionView calls GetCreatedType on it.
            _constructorFactory.Initialize();
        }

        /// <summary>
        /// Leaves every field null, while the base Create methods and Dispose rely on those fields.
        /// </summary>
        protected HandheldConnectionConstructor()
        {
        }

        public virtual IHandheldConnectionView CreateIHandheldConnectionView()
        {
           // The cast throws InvalidCastException if the factory yields any other type.
           return (FrmHandheldConnection) _constructorFactory.GetCreatedType();            
        }

        public virtual HandheldConnectionPresenter CreateHandheldConnectionPresenter(IHandheldConnectionView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            // Each call builds a new presenter; the constructor keeps no reference to it.
            return new HandheldConnectionPresenter(view,
                                                   _model, _calibrateModel, _shower, _handheldCalSpaceNagShower);
        }

        public void Dispose()
        {
            _constructorFactory.Dispose();
        }
        
        private readonly IShowerWait _shower;
        private readonly IHandheldCalSpaceNagShower _handheldCalSpaceNagShower;
        private readonly IHandheldConnectionModel _model;
        private readonly IHandheldCalibrate _calibrateModel;
        private readonly TypeConstructorFactoryCultureSpecific _constructorFactory;
    }
}
