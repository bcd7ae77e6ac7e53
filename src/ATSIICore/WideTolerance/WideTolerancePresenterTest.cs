/*
 * NUnit tests for WideTolerancePresenter using hand-written mocks. The view mock records every
 * value it is given and returns a settable value. The model mock returns the fixed values 1, 3 and
 * 2 and records the value it is set to. The tests check that construction copies the model's range
 * and value into the view, and that raising the view's event passes the view's value to the model.
 */
using System;
using NUnit.Framework;
using AlraLio.Utility;

namespace ATSIICore.WideTolerance
{
    [TestFixture]
    public class WideTolerancePresenterTest
    {
        public class WideToleranceViewMock : IWideToleranceView
        {
            public event GenericEventHandler ValueUpdated;

            public double m_SetMinValue;
            public double m_SetMaxValue;
            public double m_SetValue;
            public double m_GetValue;

            #region IWideToleranceView Members

            public bool Visible
            {
                // Throws, so any use of Visible by the presenter would fail the tests.
                get { throw new NotImplementedException(); }
                set { throw new NotImplementedException(); }
            }

            public void SetMinValue(double d)
            {
                m_SetMinValue = d;
            }

            public void SetMaxValue(double d)
            {
                m_SetMaxValue = d;
            }

            public void SetValue(double d)
            {
                m_SetValue = d;
            }

            public void SetWideToleranceLabelBasedOnBackAndFront(string strFrontOrBack)
            {
            }

            public double GetValue()
            {
                return m_GetValue;
            }

            #endregion
            /// <summary>
            /// Raises ValueUpdated the way the panel does after its button value changes.
            /// </summary>
            public virtual void FireGenericEventHandler()
            {
                if (ValueUpdated != null)
                {
                    ValueUpdated();
                }
            }
        }

        public class WideToleranceModelMock : IWideToleranceModel
        {
            public double m_SetValue;

            #region IWideToleranceModel Members

            public double GetMinValue()
            {
                return 1;
            }

            public double GetMaxValue()
            {
                return 3;
            }

            /// <summary>
            /// Records the value with no range check, unlike WideToleranceModel.
            /// </summary>
            public void SetValue(double dValue)
            {
                m_SetValue = dValue;
            }

            public double GetValue()
            {
                return 2;
            }

            #endregion
        }

        private WideToleranceModelMock m_modelMock;
        private WideToleranceViewMock m_viewMock;
        [SetUp]
        public void SetUp()
        {
            m_modelMock = new WideToleranceModelMock();
            m_viewMock = new WideToleranceViewMock();
            // The presenter is not stored; the view mock's event subscription keeps it reachable
            // for the tests.
            new WideTolerancePresenter(m_viewMock, m_modelMock);
        }

        [Test]
        public void test_Constructor()
        {
            Assert.AreEqual(1, this.m_viewMock.m_SetMinValue);
            Assert.AreEqual(3, this.m_viewMock.m_SetMaxValue);
            Assert.AreEqual(2, this.m_viewMock.m_SetValue);
        }

        [Test]
        public void testValueUpddate()
        {
            // The event carries no value, so the presenter must read 2.5 back through GetValue.
            m_viewMock.m_GetValue = 2.5;
            m_viewMock.FireGenericEventHandler();

            Assert.AreEqual(2.5, m_modelMock.m_SetValue);
        }
    }
}
