namespace ATSIICore.Measurement.Capricorn
{
  /// <summary>
  /// Error of an instrument exchange: the status code of the exchange and a message for the user.
  /// </summary>
  public class SimpleResultError
  {
    /// <summary>Code of an exchange that gave no result at all.</summary>
    public const int NO_RESULT = -1;

    private readonly int m_code;
    private readonly string m_message;

    public SimpleResultError(int code, string message)
    {
      m_code = code;
      m_message = message;
    }

    public int Code
    {
      get { return m_code; }
    }

    public string Message
    {
      get { return m_message; }
    }

    /// <summary>Details shown under the message: the status code of the exchange.</summary>
    public string Details
    {
      // Example: code 5 gives "Error code: 5", and NO_RESULT gives "Error code: -1".
      get { return string.Format("Error code: {0}", m_code); }
    }
  }
}
