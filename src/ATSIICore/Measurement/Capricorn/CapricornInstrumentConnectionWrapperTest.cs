/*
 * Unit tests for CapricornInstrumentConnectionWrapper using Rhino Mocks record and replay. Each
 * test records the calls the wrapper must make on strict mocks of ThreadSafeInstrument and
 * IKeepAliveTimer, then runs the wrapper inside ReplayAndVerify. Tests that need to capture
 * arguments use ThreadSafeInstrumentMock instead, a hand-written subclass that stores arguments
 * and returns preset values; its fields are checked after replay. The keep-alive disconnect event
 * is captured as an event raiser, so a test can raise it and watch the listener calls.
 */
using System;
using System.Text;
using ATSIICore.Util;
using NUnit.Framework;
using Rhino.Mocks;
using Rhino.Mocks.Interfaces;
using AlraLio.Utility;
using AlraLio.Utility.Rhino;
using AlraLio.XdsIII;

namespace ATSIICore.Measurement.Capricorn
{
  [TestFixture]
  public class InstrumentConnectionWrapperTest : MockTestClass
  {
    CapricornInstrumentConnectionWrapper instance;
    ThreadSafeInstrument instrumentMock;
    InstrumentOptions instrumentOptionsMock;
    IKeepAliveTimer keepAliveTimerMock;

    ThreadSafeInstrumentMock instrumentStubbed;
    IEventRaiser keepAliveEventListener;

    protected override void SetupImpl()
    {
      instrumentMock = Mocks.CreateMock<ThreadSafeInstrument>();
      instrumentOptionsMock = Mocks.CreateMock<InstrumentOptions>();
      keepAliveTimerMock = Mocks.CreateMock<IKeepAliveTimer>();
      instrumentStubbed = new ThreadSafeInstrumentMock();
      // Recording a subscription with a null handler and then ignoring arguments makes the
      // wrapper's constructor expected to subscribe some handler. GetEventRaiser keeps a handle
      // for raising that event in TestInstrumentDisconnectEvent.
      keepAliveTimerMock.InstrumentDisconnectEvent += null;
      keepAliveEventListener = LastCall.IgnoreArguments().GetEventRaiser();
    }

    private void ReplayAndVerify(bool mockInst, VoidDelegate testCall)
    {
      // The constructor's SetInstrument call is recorded with whichever instrument the test uses,
      // because the wrapper binds the timer at construction. instance is assigned only inside the
      // constructing lambda.
      if ( mockInst )
      {
        keepAliveTimerMock.SetInstrument(instrumentMock);
        StoreConstructor(()=> instance = new CapricornInstrumentConnectionWrapper(instrumentMock, instrumentOptionsMock, keepAliveTimerMock));
      }
      else
      {
        keepAliveTimerMock.SetInstrument(instrumentStubbed);
        StoreConstructor(() => instance = new CapricornInstrumentConnectionWrapper(instrumentStubbed, instrumentOptionsMock, keepAliveTimerMock));
      }
      ReplayAndVerify(testCall);
    }

    [Test]
    public void TestConnect()
    {
      // The recorded order follows Connect: the instrument's result (true) goes to SetIsConnected,
      // and then the timer starts.
      Expect.Call(instrumentMock.Connect()).Return(true);
      instrumentMock.SetIsConnected(true);
      keepAliveTimerMock.Start();
      
      ReplayAndVerify(true, () => Assert.IsTrue(instance.Connect()));
    }

    [Test]
    public void TestDisconnect()
    {
      // Disconnect must clear the connected flag and stop the timer. The instrument's true return
      // is not used by the wrapper.
      Expect.Call( instrumentMock.Disconnect() ).Return(true);
      instrumentMock.SetIsConnected(false);
      keepAliveTimerMock.StopTimer();
      ReplayAndVerify(true, () => instance.Disconnect());
    }

    [Test]
    public void TestCreateConnectionSuccess()
    {
      Expect.Call(instrumentOptionsMock.GetAtsiiInst()).Return("plugin");
      // Return code 0 and result true come back through SimpleResult. After replay the stub must
      // show exactly one DestroyConnection call, and the address, port and plugin name must be
      // forwarded unchanged.
      instrumentStubbed.m_createXdsEthernetConnectionEx_returnCode = 0;
      instrumentStubbed.m_createXdsEthernetConnectionEx_result = true;
      ReplayAndVerify(false, () =>
                               {
                                 SimpleResult result = instance.CreateConnection("EthernetCapricorn1234", 1234);
                                 Assert.IsTrue(result.Result);
                                 Assert.AreEqual(0, result.Code);
                               });
      Assert.AreEqual(1, instrumentStubbed.m_destroyConnectionCount);
      Assert.AreEqual("EthernetCapricorn1234", instrumentStubbed.m_CreateXdsEthernetConnectionExAddress);
      Assert.AreEqual(1234, instrumentStubbed.m_CreateXdsEthernetConnectionExPort);
      Assert.AreEqual("plugin", instrumentStubbed.m_createXdsEthernetConnectionEx_pluginName);
    }

    [Test]
    public void TestCreateConnectionFailedConnection()
    {
      Expect.Call(instrumentOptionsMock.GetAtsiiInst()).Return("plugin");
      // A failing creation still passes its code (5) back, and DestroyConnection still runs once
      // before it.
      instrumentStubbed.m_createXdsEthernetConnectionEx_returnCode = 5;
      instrumentStubbed.m_createXdsEthernetConnectionEx_result = false;
      ReplayAndVerify(false, () =>
                               {
                                 SimpleResult result = instance.CreateConnection("EthernetCapricorn1234", 1234);
                                 Assert.IsFalse(result.Result);
                                 Assert.AreEqual(5, result.Code);
                               });
      Assert.AreEqual(1, instrumentStubbed.m_destroyConnectionCount);
      Assert.AreEqual("EthernetCapricorn1234", instrumentStubbed.m_CreateXdsEthernetConnectionExAddress);
      Assert.AreEqual(1234, instrumentStubbed.m_CreateXdsEthernetConnectionExPort);
      Assert.AreEqual("plugin", instrumentStubbed.m_createXdsEthernetConnectionEx_pluginName);
    }

    [Test]
    public void TestReconnectConnectionSuccess()
    {
      // The name and port carry no meaning; only their exact forwarding to ReconnectEthernet is
      // checked.
      ExpectReconnectConnection("Giants 17, Patriots 14", 1111, true);
      ReplayAndVerify(true, () => Assert.IsTrue(instance.ReconnectConnection("Giants 17, Patriots 14", 1111)));
    }

    [Test]
    public void TestReconnectConnectionFail()
    {
      ExpectReconnectConnection("Patriots 18-1", 5000, false);
      ReplayAndVerify(true, () => Assert.IsFalse(instance.ReconnectConnection("Patriots 18-1", 5000)));
    }

    private void ExpectReconnectConnection(string name, uint port, bool result)
    {
      // Recorded sequence: mark the link down and stop the timer, reconnect over ATSII, then set
      // the flag to the reconnect result. The timer is started on success and stopped again on
      // failure.
      instrumentMock.SetIsConnected(false);
      keepAliveTimerMock.StopTimer();
      Expect.Call(instrumentMock.ReconnectEthernet(name, port, EProtocol.ATSII)).Return(result);
      instrumentMock.SetIsConnected(result);
      if ( result )
      {
        keepAliveTimerMock.Start();
      }
      else
      {
        keepAliveTimerMock.StopTimer();
      }
    }

    [Test]
    public void TestIsConnected()
    {
      // The two recorded IsConnected calls return false and then true, so each wrapper call must
      // reach the instrument rather than reuse an earlier answer.
      Expect.Call(instrumentMock.IsConnected()).Return(false);
      Expect.Call(instrumentMock.IsConnected()).Return(true);
      ReplayAndVerify(true, () =>
                              {
                                Assert.IsFalse(instance.IsConnected());
                                Assert.IsTrue(instance.IsConnected());
                              });
    }

    [Test]
    public void TestDispose()
    {
      // Dispose must dispose the instrument and make no other call on the strict mocks.
      instrumentMock.Dispose();
      ReplayAndVerify(true, () => instance.Dispose());
    }

    [Test]
    public void TestSendAndReceiveManyArgs()
    {
      // The stub writes an 11-byte ASCII reply with status 1, so from a 100-byte buffer the
      // wrapper must return just those 11 bytes. The stub must also see the same send buffer
      // instance and the timeout 1000.
      ReplayAndVerify(false, () =>
                               {
                                 var sendBuffer = new byte[25];
                                 SendResult sendResult = instance.SendAndReceive(sendBuffer, 100, 1000);
                                 Assert.AreSame(sendBuffer, instrumentStubbed.m_SendAndReceiveSendBuffer);
                                 Assert.AreEqual(1000, instrumentStubbed.m_SendAndReceiveTimeout);
                                 Assert.AreEqual(new SendResult(true, 1, Encoding.ASCII.GetBytes("Hello_Sucka")),
                                                 sendResult);
                               });
    }

    [Test]
    public void TestSendAndReceive()
    {
      // The short overload must supply DEFAULT_RESPONSE_TIME, which the stub sees as 2000.
      ReplayAndVerify(false, () =>
                               {
                                 var sendBuffer = new byte[25];
                                 SendResult sendResult = instance.SendAndReceive(sendBuffer);
                                 Assert.AreSame(sendBuffer, instrumentStubbed.m_SendAndReceiveSendBuffer);
                                 Assert.AreEqual(2000, instrumentStubbed.m_SendAndReceiveTimeout);
                                 Assert.AreEqual(new SendResult(true, 1, Encoding.ASCII.GetBytes("Hello_Sucka")),
                                                 sendResult);
                               });
    }

    [Test]
    public void TestStopKeepAlive()
    {
      // StopKeepAlive must return the timer's own Stop result.
      Expect.Call(keepAliveTimerMock.Stop()).Return(true);
      ReplayAndVerify(true, () => Assert.IsTrue(instance.StopKeepAlive()));
    }

    [Test]
    public void TestOnCommunicationFailure()
    {
      // A communication failure only clears the flag and stops the timer; no listener call is
      // expected.
      instrumentMock.SetIsConnected(false);
      keepAliveTimerMock.StopTimer();
      ReplayAndVerify(true, () => instance.OnCommunicationFailure());
    }

    [Test]
    public void TestInstrumentDisconnectEvent()
    {
      // Raising the captured keep-alive event with true must reach a listener added after
      // construction, by way of OnKeepAlive and FireDisconnect.
      bool disconnected = false;
      ReplayAndVerify(true, () =>
                              {
                                instance.AddInstrumentDisconnectListener(() => disconnected = true);
                                keepAliveEventListener.Raise(true);
                              });
      Assert.IsTrue(disconnected);
    }
    
    /// <summary>
    /// Subclass that overrides the instrument calls the wrapper makes, records their arguments in
    /// public fields and returns configurable values without touching hardware.
    /// </summary>
    public class ThreadSafeInstrumentMock : ThreadSafeInstrument
    {
      public string m_CreateXdsEthernetConnectionExAddress;
      public uint m_CreateXdsEthernetConnectionExPort;
      public string m_createXdsEthernetConnectionEx_pluginName;
      public int m_createXdsEthernetConnectionEx_returnCode;
      /// <summary>
      /// Creation results default to true, so tests set them only for failure cases.
      /// </summary>
      public bool m_createXdsEthernetConnectionEx_result = true;
      public uint m_CreateXdsUSBConnectionEx_deviceId;
      public int m_CreateXdsUSBConnectionEx_returnCode;
      public bool m_CreateXdsUSBConnectionEx_result = true;
      public byte[] m_SendAndReceiveSendBuffer;
      public uint m_SendAndReceiveTimeout;
      public int m_destroyConnectionCount;

      public ThreadSafeInstrumentMock() 
        : base()
      {
        m_destroyConnectionCount = 0;
      }

      public override bool CreateXdsEthernetConnectionEx(string strIPAddress, uint uiTCPPort, EProtocol eProtocol, string strPluginName, out int iReturnCode)
      {
        m_CreateXdsEthernetConnectionExAddress = strIPAddress;
        m_CreateXdsEthernetConnectionExPort = uiTCPPort;
        // An assert inside an override fails the test at once if the wrapper passes another
        // protocol.
        Assert.AreEqual(EProtocol.ATSII, eProtocol);
        m_createXdsEthernetConnectionEx_pluginName = strPluginName;
        iReturnCode = m_createXdsEthernetConnectionEx_returnCode;
        return m_createXdsEthernetConnectionEx_result;
      }

      public override bool CreateXdsUSBConnectionEx(uint uiDeviceId, string strSerialNumber, EProtocol eProtocol, string strPluginName, out int iReturnCode)
      {
        m_CreateXdsUSBConnectionEx_deviceId = uiDeviceId;
        Assert.AreEqual(string.Empty, strSerialNumber);
        Assert.AreEqual(EProtocol.ATSII, eProtocol);
        m_createXdsEthernetConnectionEx_pluginName = strPluginName;
        iReturnCode = m_CreateXdsUSBConnectionEx_returnCode;
        return m_CreateXdsUSBConnectionEx_result;

      }

      public override bool SendAndReceive(byte[] bySendBuffer, byte[] ptrRcvBuffer, uint uiTimeout, out uint uiNumBytesReceived, out uint uiStatusCode, bool bIgnoreCannotLock)
      {
        // Copies a fixed 11-byte ASCII reply into the caller's buffer, so that buffer must hold at
        // least 11 bytes. The status is always 1, the call always succeeds, and bIgnoreCannotLock
        // is asserted to be false.
        byte[] response = Encoding.ASCII.GetBytes("Hello_Sucka");
        response.CopyTo(ptrRcvBuffer, 0);
        uiNumBytesReceived = Convert.ToUInt32(response.Length);
        m_SendAndReceiveSendBuffer = bySendBuffer;
        m_SendAndReceiveTimeout = uiTimeout;
        Assert.IsFalse(bIgnoreCannotLock);
        uiStatusCode = 1;
        return true;
      }

      public override void DestroyConnection()
      {
        // Counts calls, so tests can check that CreateConnection destroys the previous connection
        // exactly once.
        m_destroyConnectionCount++;
      }
    }
  }
}
