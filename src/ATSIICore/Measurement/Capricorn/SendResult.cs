/*
 * Extends SimpleResult with the raw reply bytes of an instrument exchange and offers them decoded
 * as ASCII. Equality also requires equal response arrays.
 */
using System;
using System.Text;
using AlraLio.Utility;

namespace ATSIICore.Measurement.Capricorn
{
  public class SendResult : SimpleResult
  {
    private byte[] m_response;

    // ReSharper disable UnusedMember.Local
    protected SendResult()
    // ReSharper restore UnusedMember.Local
    { }

    public SendResult(bool result, int code, byte[] response)
      : base(result, code)
    {
      m_response = response;
    }

    public SendResult(bool result, int code, string response)
      : base(result, code)
    {
      // ASCII encoding turns characters outside the ASCII range into '?', so such text does not
      // round-trip through ResponseString.
      m_response = Encoding.ASCII.GetBytes(response);
    }

    public virtual byte[] Response
    {
      get { return m_response; }
    }

    public virtual string ResponseString
    {
      get { return Encoding.ASCII.GetString(Response); }
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      // The base compares Result and Code first. Then obj must be a SendResult and the two
      // response arrays must match.
      if (false == base.Equals(obj))
      {
        return false;
      }
      SendResult sendResultObj = obj as SendResult;
      if (null == sendResultObj)
      {
        return false;
      }
      if (false == Compare.ArrayOneDimension(sendResultObj.Response, Response))
      {
        return false;
      }
      return true;
    }

  }
}
