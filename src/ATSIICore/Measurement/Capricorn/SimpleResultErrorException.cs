using System;

namespace ATSIICore.Measurement.Capricorn
{
  /// <summary>
  /// Thrown when an instrument exchange failed; the message is the message of the error found.
  /// </summary>
  [Serializable]
  public class SimpleResultErrorException : Exception
  {
    /// <summary>
    /// A null error gives a null message, so Exception supplies its default message.
    /// </summary>
    public SimpleResultErrorException(SimpleResultError error)
      : base(error != null ? error.Message : null)
    {
    }
  }
}
