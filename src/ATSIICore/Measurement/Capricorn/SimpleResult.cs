/*
 * Holds a success flag and a numeric code from an instrument operation. Both are fixed at
 * construction and read through Result and Code.
 */
namespace ATSIICore.Measurement.Capricorn
{
  public class SimpleResult
  {
    
    private bool m_result;
    private int m_code;

    // ReSharper disable UnusedMember.Local
    protected SimpleResult() 
    // ReSharper restore UnusedMember.Local
    {}

    public SimpleResult(bool result, int code)
    {
      m_result = result;
      m_code = code;
    }

    public bool Result
    {
      get { return m_result; }
    }

    public int Code
    {
      get { return m_code; }
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      // Two results are equal when both Result and Code match. Null, or an object that is not a
      // SimpleResult, is never equal.
      SimpleResult myObj = obj as SimpleResult;
      if (null == myObj)
      {
        return false;
      }
      if (myObj.Result != Result)
      {
        return false;
      }
      if (myObj.Code != Code)
      {
        return false;
      }
      return true;
    }
  }
}
