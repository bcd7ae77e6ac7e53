/*
 * Wraps InstrumentConnection so that sends go through one shared lock and only while a connected
 * flag is set. The lock-taking SendAsync and SendAndReceive wait up to 60 seconds for the lock, or
 * 10 ms when asked to ignore a busy lock. On timeout they log the buffer as ASCII and return
 * false. The connected flag lives in a SynchronizedBoolean that KeepAliveTimer clears on a failed
 * keep-alive. Of the inherited overloads, the SendAsync ones pass through only in Capricorn mode
 * and the SendAndReceive ones all throw NotSupportedException.
 */
using System;
using System.Text;
using System.Threading;
using ATSIICore.Connection;
using ATSIICore.Driver.Commands;
using ATSIICore.Util;
using AlraLio.UI;
using AlraLio.Utility.Logging;
using AlraLio.Utility.Threading;
using AlraLio.XdsIII;

namespace ATSIICore.Measurement
{
    public class ThreadSafeInstrument : InstrumentConnection, IKeepAliveInstrument
    {
        #region Constants

        private const int LOCK_TIMEOUT = 60000; // 60 seconds

        /// <summary>
        /// 10 ms, used when the caller prefers to fail fast rather than wait behind another send.
        /// </summary>
        private const int IGNORELOCK_TIMEOUT = 10;

        #endregion

        #region Fields

        private readonly InstrumentOptions instrumentOptions;

        private readonly SynchronizedBoolean m_sbIsConnected;
        private readonly object m_lockSendAsyncObject;

        #endregion

        public ThreadSafeInstrument(InstrumentOptions instrumentOptions)
        {
            this.instrumentOptions = instrumentOptions;
            m_sbIsConnected = new SynchronizedBoolean(false);
            m_lockSendAsyncObject = new object();
        }

        /// <summary>
        /// Leaves instrumentOptions null; only the lock and the connected flag are set up.
        /// </summary>
        protected ThreadSafeInstrument()
        {
            m_sbIsConnected = new SynchronizedBoolean(false);
            m_lockSendAsyncObject = new object();
        }

        protected bool SendAsync(Byte[] bysendBuffer, Byte byDeviceID, EIcpMessageType icpMessageType, bool bIgnoreCannotLock)
        {
            // Example: passing true means a send already holding the lock for more than 10 ms
            // makes this call return false.
            int lockTimeout = bIgnoreCannotLock ? IGNORELOCK_TIMEOUT : LOCK_TIMEOUT;
            if (!Monitor.TryEnter(m_lockSendAsyncObject, lockTimeout))
            {
                //Can't get lock if instrument has gone in to scan mode.  Prevent clean up and view from hanging.
                Char[] carr = Encoding.ASCII.GetChars(bysendBuffer);
                ATSIIScanLogger.LogEvent(String.Format("Timeout trying to send message to Instrument {0}", new string(carr)));
                return false;
            }

            try
            {
                // Checked inside the lock, so a disconnect that was set before the lock was taken
                // stops the send.
                if (!IsConnected())
                {
                    ATSIIScanLogger.LogWarning("Instrument not connected.");
                    return false;
                }
                // A base. call is not virtual, so this reaches InstrumentConnection directly and
                // skips the Capricorn-mode check in this class's override.
                return base.SendAsync(bysendBuffer, byDeviceID, icpMessageType);
            }
            finally
            {
                Monitor.Exit(m_lockSendAsyncObject);
            }            
        }

        public virtual bool SendAndReceive(byte[] bySendBuffer, byte[] ptrRcvBuffer, UInt32 uiTimeout, 
                                                ref UInt32 uiNumBytesReceived, ref UInt32 uiStatusCode, bool bIgnoreCannotLock)
        {
            int lockTimeout = bIgnoreCannotLock ? IGNORELOCK_TIMEOUT : LOCK_TIMEOUT;
            if (!Monitor.TryEnter(m_lockSendAsyncObject, lockTimeout))
            {
                //Can't get lock if instrument has gone in to scan mode.  Prevent clean up and view from hanging.
                Char[] carr = Encoding.ASCII.GetChars(bySendBuffer);
                ATSIIScanLogger.LogEvent(String.Format("Timeout trying to send message to Instrument {0}", new string(carr)));
                return false;
            }

            try
            {
                if (!IsConnected())
                {
                    ATSIIScanLogger.LogWarning("Instrument not connected.");
                    return false;
                }
                // Device ID 0 and the command message type are fixed here. The base. call reaches
                // InstrumentConnection directly, so the throwing override in this class is not
                // involved.
                return base.SendAndReceive(bySendBuffer, (byte)0, EIcpMessageType.eIcpCommandMessage, ptrRcvBuffer,
                                           uiTimeout, ref uiNumBytesReceived, ref uiStatusCode);
            }
            finally
            {
                Monitor.Exit(m_lockSendAsyncObject);
            }
        }

        /// <summary>
        /// Uses a 256-byte buffer and a 5000 ms timeout. The reply and its status code are
        /// discarded, and only the call's success is returned.
        /// </summary>
        public bool SendAndReceiveDoNotCareAboutResponse(byte[] command, bool bIgnoreCannotLock)
        {
            var ptrRcvBuffer = new byte[256];
            uint timeout = 5000;
            uint uiNumBytesReceived = 0;
            uint uiStatusCode = 0;
            return SendAndReceive(command, ptrRcvBuffer
                                  , timeout, ref uiNumBytesReceived, ref uiStatusCode, bIgnoreCannotLock);
        }

        public virtual Boolean IsConnected()
        {
            return m_sbIsConnected.Value;
        }

        public virtual void SetIsConnected(Boolean bIsConnected)
        {
            m_sbIsConnected.Value = bIsConnected;
        }

        /// <summary>
        /// Passes through the result of the SynchronizedBoolean's true-to-false transition.
        /// </summary>
        public virtual bool SetIsConnectedTurnTrueToFalse()
        {
            return m_sbIsConnected.TurnTrueToFalse();
        }

        public Boolean SendKeepAliveCommand()
        {
            var commandKeepAlive = new CommandKeepAlive();
            byte[] commandStream = commandKeepAlive.GetCommandStream();
            var ptrRcvBuffer = new byte[256];
            uint timeout = 10000;
            uint uiNumBytesReceived = 0;
            uint uiStatusCode = 0;
            // Uses the 10 ms lock wait, so a busy lock counts as a failed keep-alive and
            // KeepAliveTimer treats the instrument as disconnected.
            bool bResult = SendAndReceive(commandStream, ptrRcvBuffer
                                , timeout, ref uiNumBytesReceived, ref uiStatusCode, true);
            // Success also requires a non-empty reply.
            return bResult && uiNumBytesReceived != 0;
        }

        #region Capricorn stuff

        public override bool SendAsync(byte[] bysendBuffer)
        {
            if (IsCapricornMode())
            {
                return base.SendAsync(bysendBuffer);
            }

            // Outside Capricorn mode each inherited SendAsync overload throws instead of sending.
            throw new NotSupportedException();
        }

        private bool IsCapricornMode()
        {
            return instrumentOptions.GetIsCapricornMode();
        }

        public override bool SendAsync(string strSendBuffer)
        {
            if (IsCapricornMode())
            {
                return base.SendAsync(strSendBuffer);
            }
            throw new NotSupportedException();
        }

        public override bool SendAsync(byte[] bysendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType)
        {
            if (IsCapricornMode())
            {
                return base.SendAsync(bysendBuffer, byDeviceID, eIcpMessageType);
            }
            throw new NotSupportedException();
        }

        public override bool SendAsync(string strSendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType)
        {
            if (IsCapricornMode())
            {
                return base.SendAsync(strSendBuffer, byDeviceID, eIcpMessageType);
            }
            throw new NotSupportedException();
        }

        public override bool SendAndReceive(byte[] bySendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType, byte[] ptrRcvBuffer, uint uiTimeout, ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            // The four inherited SendAndReceive overloads all throw, so callers must use the
            // lock-taking overload with bIgnoreCannotLock.
            throw new NotSupportedException();
        }

        public override bool SendAndReceive(byte[] bySendBuffer, byte[] ptrRcvBuffer, uint uiTimeout, ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            throw new NotSupportedException();
        }

        public override bool SendAndReceive(string strSendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType, byte[] ptrRcvBuffer, uint uiTimeout,
                                            ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            throw new NotSupportedException();
        }

        public override bool SendAndReceive(string strSendBuffer, byte[] ptrRcvBuffer, uint uiTimeout, ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
