/*
 * Wraps a ThreadSafeInstrument for Ethernet use over the ATSII protocol and keeps its connected
 * flag and a keep-alive timer in step. SetIsConnected starts the timer when the link is marked up
 * and stops it when the link is marked down. A disconnect raised by the keep-alive timer is passed
 * on to the listeners added through AddInstrumentDisconnectListener. SendAndReceive hides the
 * fixed receive buffer by returning only the bytes actually received.
 */
using System;
using ATSIICore.Util;
using AlraLio.XdsIII;

namespace ATSIICore.Measurement.Capricorn
{
  public class CapricornInstrumentConnectionWrapper : ICapricornInstrumentConnectionWrapper, ICapricornConnectionState, ICapricornIO, IDisposable, IInstrumentDisconnect, IKeepAliveStopper, IIsConnected
  {
    /// <summary>
    /// Length in bytes of the receive buffer allocated per exchange. DEFAULT_RESPONSE_TIME is the
    /// default timeout handed straight to the instrument, and callers scale it, as in 2000 × 10 for
    /// calibration.
    /// </summary>
    public const int DEFAULT_RESPONSE_SIZE = 1024;
    public const int DEFAULT_RESPONSE_TIME = 2000;
    readonly ThreadSafeInstrument m_inst;
    readonly InstrumentOptions m_instrumentOptions;
    readonly IKeepAliveTimer m_keepAliveTimer;

    private InstrumentDisconnectDelegate m_eInstrumentDisconnect;

    public CapricornInstrumentConnectionWrapper(ThreadSafeInstrument inst, InstrumentOptions instrumentOptions, IKeepAliveTimer keepAliveTimer)
    {
      m_inst = inst;
      m_instrumentOptions = instrumentOptions;
      m_keepAliveTimer = keepAliveTimer;
      // The timer is bound to the same instrument and its disconnect event is hooked here, so
      // keep-alive failures reach listeners from construction on.
      m_keepAliveTimer.SetInstrument(inst);
      m_keepAliveTimer.InstrumentDisconnectEvent += OnKeepAlive;
      
    }

    private void OnKeepAlive(bool b)
    {
      FireDisconnect();
    }

    /// <summary>
    /// Marks the link down and stops the keep-alive timer without notifying the disconnect
    /// listeners.
    /// </summary>
    public void OnCommunicationFailure()
    {
      SetIsConnected(false);
    }

    private void FireDisconnect()
    {
      // Copying the delegate to a local keeps the null check and the call on the same listener
      // list, even if a listener is removed in between.
      var eHandler = m_eInstrumentDisconnect;
      if ( eHandler != null )
      {
        eHandler ();
      }
    }

    private void SetIsConnected(bool connected)
    {
      m_inst.SetIsConnected(connected);
      if (connected)
      {
        m_keepAliveTimer.Start();
      }
      else
      {
        m_keepAliveTimer.StopTimer();
      }
    }

    public bool Connect()
    {
      bool connected = m_inst.Connect();
      SetIsConnected(connected);
      return connected;
    }

    public void Disconnect()
    {
      m_inst.Disconnect();
      SetIsConnected(false);
    }

    public bool ReconnectConnection(string name, uint port)
    {
      // Marking the link down first stops the keep-alive timer during the reconnect. The final
      // flag and timer state then follow the reconnect result.
      SetIsConnected(false);
      bool reconnected = m_inst.ReconnectEthernet(name, port, EProtocol.ATSII);
      SetIsConnected(reconnected);
      return reconnected;
    }

    public SimpleResult CreateConnection(string name, uint port)
    {
      int code = 0;
      // Any existing connection is destroyed before a new one is created. Connected state and the
      // keep-alive timer are left untouched, so Connect or ReconnectConnection must follow.
      m_inst.DestroyConnection();
      return new SimpleResult(m_inst.CreateXdsEthernetConnectionEx(name, port, EProtocol.ATSII, m_instrumentOptions.GetAtsiiInst(), out code), code); 
    }

    /// <inheritdoc cref="ICapricornConnectionState"/>
    public bool IsConnected()
    {
      return m_inst.IsConnected();
    }

    /// <summary>
    /// Disposes the instance.
    /// </summary>
    /// <remarks>Disposable pattern.</remarks>
    public void Dispose()
    {
      m_inst.Dispose();
    }

    public void SendAsync(byte[] buffer)
    {
      m_inst.SendAsync(buffer);
    }

    public SendResult SendAndReceive(byte[] buffer)
    {
      return SendAndReceive(buffer, DEFAULT_RESPONSE_SIZE, DEFAULT_RESPONSE_TIME);
    }

    public SendResult SendAndReceive(byte[] buffer, int responseSize, uint timeout)
    {
      var response = new byte[responseSize];
      uint rx = 0;
      uint status = 0;

      bool result = m_inst.SendAndReceive(buffer, response, timeout, out rx, out status);

      // Only the first rx bytes are kept. Example: 11 bytes received into a 1024-byte buffer give
      // an 11-byte response. Convert.ToInt32 throws OverflowException for a status above
      // int.MaxValue.
      var validResponse = new byte[rx];
      Array.Copy(response, validResponse, validResponse.Length);

      return new SendResult(result, Convert.ToInt32(status), validResponse);
    }

    /// <inheritdoc cref="IInstrumentDisconnect"/>
    public void AddInstrumentDisconnectListener(InstrumentDisconnectDelegate del)
    {
      m_eInstrumentDisconnect += del;
    }

    /// <inheritdoc cref="IInstrumentDisconnect"/>
    public void RemoveInstrumentDisconnectListener(InstrumentDisconnectDelegate del)
    {
      m_eInstrumentDisconnect -= del;
    }

    /// <inheritdoc cref="IKeepAliveStopper"/>
    public bool StopKeepAlive()
    {
      return m_keepAliveTimer.Stop();
    }
  }
}
