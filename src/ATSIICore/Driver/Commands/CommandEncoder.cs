using System;
using System.Collections.Generic;
using System.Text;

using AlraLio.Utility;


namespace ATSIICore.Driver.Commands
{

	/// <summary>
	/// Summary description for CommandEncoder.
	/// </summary>
	public abstract class CommandEncoder : ICommandEncoder
	{
		/// <summary>
		/// Every command starts with a fixed 64-byte id field, and the device side depends on this
		/// size.
		/// </summary>
		public const UInt64 COMMAND_ID_STREAM_LENGTH = 64;
		#region ICommandEncoder implementation


		protected CommandEncoder()
		{
		}

		virtual public byte[] GetCommandStream()
		{
			// The array is zero-filled, so short commands are padded with zero bytes up to 64. For
			// example, "KeepAlive" fills 9 bytes and leaves 55 zeros. A command longer than 64
			// ASCII bytes makes CopyTo throw. Non-ASCII characters are encoded as '?'.
			byte[] cmdBuff = new byte[COMMAND_ID_STREAM_LENGTH];
			System.Text.Encoding.ASCII.GetBytes(GetCommand()).CopyTo(cmdBuff, 0);
			return cmdBuff;
		}

		#endregion

		protected abstract string GetCommand();
	}


	/// <summary>
	/// Summary description for CommandKeepAlive.
	/// </summary>
	public class CommandKeepAlive : CommandEncoder
	{
		const string CMD_KEEPALIVE = "KeepAlive";

		public CommandKeepAlive()
		{

		}

		protected override string GetCommand()
		{
			return CMD_KEEPALIVE;
		}

	}

	/// <summary>
	/// CommandStartCal.
	/// </summary>
	public class CommandStartCal : CommandEncoder
	{
		private const string START_CAL = "StartCal";
		private DateTime m_dateTime;
		public CommandStartCal(DateTime dt)
		{
			m_dateTime = dt;
		}

		#region ICommandEncoder implementation
		public override byte[] GetCommandStream()
		{
			byte[] baseArray = base.GetCommandStream();
			// 64 id bytes + 8 bytes for an Int64 = 72 bytes. The tick count is written at offset
			// 64, directly after the id field.
			byte[] result = new byte[baseArray.Length + System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.Int64))];
			baseArray.CopyTo(result, 0);
			Marshal.RawSerializeEx(m_dateTime.Ticks).CopyTo(result, baseArray.Length);
			return result;
		}
		#endregion

		protected override string GetCommand()
		{
			return START_CAL;
		}
	}


	/// <summary>
	/// Summary description for CommandTimeStamp.
	/// </summary>
	public class CommandTimeStamp : CommandEncoder
	{
		const string LAST_TIME_CAL = "GetLastCalibrationTimeStamp";


		public CommandTimeStamp()
		{

		}

		protected override string GetCommand()
		{
			return LAST_TIME_CAL;
		}
	}


	//
	// CommandEncoderFactory
	//
	/// <summary>
	/// Summary description for CommandEncoderFactory.
	/// </summary>
	public class CommandEncoderFactory : ICommandEncoderFactory
	{
		#region ICommandEncoderFactory implementation
		public ICommandEncoder CalibrateCommand(IDateTime time)
		{
			// A testable date time carries its own time (and time zone), so it is
			// used as is instead of the current local time.
			if (time is AlraLio.Utility.TestableDateTime)
			{
				AlraLio.Utility.TestableDateTime testDateTime =
					time as AlraLio.Utility.TestableDateTime;
				return new CommandStartCal(testDateTime.DateTime);
			}
			// Uses local time, not UTC, so the ticks sent reflect the machine's time zone.
			return new CommandStartCal(DateTime.Now);
		}

		public ICommandEncoder LastCalibrateCommand()
		{
			return new CommandTimeStamp();
		}
		#endregion
	}

	/// <summary>
	/// Summary description for SimpleCommandEncoder.
	/// </summary>
	public class SimpleCommandEncoder : CommandEncoder
	{
		private string m_command;

		public SimpleCommandEncoder(string command)
		{
			m_command = command;
		}

		protected override string GetCommand()
		{
			return m_command;
		}
	}
}
