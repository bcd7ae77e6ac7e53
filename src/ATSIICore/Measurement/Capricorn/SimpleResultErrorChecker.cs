namespace ATSIICore.Measurement.Capricorn
{
  /// <summary>
  /// Finds the error of an instrument exchange: no reply in time, a status code other than 0 from the
  /// instrument, or an empty reply.
  /// </summary>
  public class SimpleResultErrorChecker : IErrorChecker
  {
    public bool HasError(SimpleResult result)
    {
      return GetError(result) != null;
    }

    /// <summary>
    /// The error of the exchange, or null when it succeeded.
    /// </summary>
    public SimpleResultError GetError(SimpleResult result)
    {
      if (result == null)
      {
        return new SimpleResultError(SimpleResultError.NO_RESULT,
          ResourceBundleATSIICore.GetResourceBundle().GetString("No result was received from the instrument."));
      }
      // The checks run in this order and the first match wins. A timeout is reported before a
      // nonzero code, whatever that code is.
      if (!result.Result)
      {
        return new SimpleResultError(result.Code,
          ResourceBundleATSIICore.GetResourceBundle().GetString("The instrument did not respond in time."));
      }
      if (result.Code != 0)
      {
        return new SimpleResultError(result.Code, string.Format(
          ResourceBundleATSIICore.GetResourceBundle().GetString("The instrument reported error code {0}."), result.Code));
      }
      // Only a SendResult carries a response. Other results pass once their code is 0.
      SendResult sendResult = result as SendResult;
      if (sendResult != null && (sendResult.Response == null || sendResult.Response.Length == 0))
      {
        return new SimpleResultError(result.Code,
          ResourceBundleATSIICore.GetResourceBundle().GetString("The instrument returned an empty response."));
      }
      return null;
    }
  }
}
