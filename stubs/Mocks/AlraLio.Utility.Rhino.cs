// Stand-in for the vendor library AlraLio.Utility.Rhino: the base fixture of the Rhino.Mocks tests.
using NUnit.Framework;
using MockRepository = global::Rhino.Mocks.MockRepository;

namespace AlraLio.Utility.Rhino
{
    public delegate void VoidDelegate();

    // Each test gets a new repository (Mocks) and runs SetupImpl, where the fixture makes its mocks, records the
    // calls its constructor makes and stores that constructor (StoreConstructor). ReplayAndVerify switches the mocks
    // to replay, builds the object under test, runs the test and verifies that every expectation was met.
    public abstract class MockTestClass
    {
        private VoidDelegate _constructor;

        protected MockRepository Mocks { get; private set; }

        [SetUp]
        public void SetUpMocks()
        {
            Mocks = new MockRepository();
            _constructor = null;
            SetupImpl();
        }

        protected abstract void SetupImpl();

        // The construction of the object under test, run in replay mode by ReplayAndVerify.
        protected void StoreConstructor(VoidDelegate constructor)
        {
            _constructor = constructor;
        }

        protected void ReplayAndVerify(VoidDelegate testCall)
        {
            Mocks.ReplayAll();
            if (_constructor != null)
            {
                _constructor();
            }
            testCall();
            Mocks.VerifyAll();
        }
    }
}
