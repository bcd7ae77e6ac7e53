/*
 * Mock-based tests checking that SetEnabled takes the matching command from the factory and sends
 * that same array through the IO channel. Expectations are recorded on the mocks in each test and
 * the call is then passed to ReplayAndVerify; the send result is mocked as null because SetEnabled
 * ignores it.
 */
using ATSIICore.Measurement.Capricorn;
using NUnit.Framework;
using Rhino.Mocks;
using AlraLio.Utility.Rhino;

namespace ATSIICore.SpotMeasurement
{
    public class TestCapricornSpotMeasurementEnabler : MockTestClass
    {
        private CapricornSpotMeasurementEnabler _target;
        private ICapricornIO _ioMock;
        private ICapricornCommandFactory _commandFactoryMock;

        protected override void SetupImpl()
        {
            _ioMock = Mocks.CreateMock<ICapricornIO>();
            _commandFactoryMock = Mocks.CreateMock<ICapricornCommandFactory>();
            _target = new CapricornSpotMeasurementEnabler(_ioMock, _commandFactoryMock);
        }

        [Test]
        public void test_SetEnabled_False()
        {
            // An empty array is enough, since only which array reaches SendAndReceive matters
            // here.
            byte[] command = new byte[0];
            Expect.Call(_commandFactoryMock.DisableSpotMeasurement).Return(command);
            Expect.Call(_ioMock.SendAndReceive(command)).Return(null);

            ReplayAndVerify(() => _target.SetEnabled(false));
        }

        [Test]
        public void test_SetEnabled_True()
        {
            byte[] command = new byte[0];
            Expect.Call(_commandFactoryMock.EnableSpotMeasurement).Return(command);
            Expect.Call(_ioMock.SendAndReceive(command)).Return(null);

            ReplayAndVerify(() => _target.SetEnabled(true));
        }
    }
}
