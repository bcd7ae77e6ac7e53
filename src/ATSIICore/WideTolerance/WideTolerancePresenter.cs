/*
 * Connects a wide-tolerance view to its model. It fills the view from the model once, then writes
 * the view's value to the model each time the view raises ValueUpdated.
 */
namespace ATSIICore.WideTolerance
{
    public class WideTolerancePresenter
    {
        private readonly IWideToleranceModel m_model;
        private readonly IWideToleranceView m_view;

        public WideTolerancePresenter(IWideToleranceView view, IWideToleranceModel model)
        {
            this.m_view = view;
            this.m_model = model;
            // Initial values are pushed before subscribing, so any change event the view raises
            // while being filled does not reach the model.
            this.SetInitialValues();
            this.AttachListeners();
        }

        private void AttachListeners()
        {
            m_view.ValueUpdated += this.OnValueUpdated;
        }

        private void SetInitialValues()
        {
            m_view.SetMinValue(this.m_model.GetMinValue());
            m_view.SetMaxValue(this.m_model.GetMaxValue());
            m_view.SetValue(this.m_model.GetValue());
        }

        private void OnValueUpdated()
        {
            this.m_model.SetValue(m_view.GetValue());
        }
    }
}
