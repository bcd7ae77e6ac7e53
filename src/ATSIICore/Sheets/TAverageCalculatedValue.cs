/*
 * Value struct holding up to four doubles and a type flag telling whether only the first value or
 * all four are meaningful; the flag is fixed by the constructor used and cannot be changed
 * afterwards.
 */
namespace ATSIICore.Sheets
{
  #region TAverageCalculatedValue

  public struct TAverageCalculatedValue
  {
    private readonly EAverageCalculatedValueType m_EValueType;
    public double DValue1;
    public double DValue2;
    public double DValue3;
    public double DValue4;

    public EAverageCalculatedValueType EValueType
    {
      get
      {
        return m_EValueType;
      }
    }

    /// <summary>
    /// Single value: the other three fields are set to NaN; for example, new
    /// TAverageCalculatedValue(2) prints as "DValue1=2".
    /// </summary>
    public TAverageCalculatedValue(double dValue1)
    {
      m_EValueType = EAverageCalculatedValueType.SINGLE_VALUE;
      DValue1 = dValue1;
      DValue2 = double.NaN;
      DValue3 = double.NaN;
      DValue4 = double.NaN;
    }

    public TAverageCalculatedValue(
      double dValue1,
      double dValue2,
      double dValue3,
      double dValue4)
    {
      m_EValueType = EAverageCalculatedValueType.MULTI_VALUE;
      DValue1 = dValue1;
      DValue2 = dValue2;
      DValue3 = dValue3;
      DValue4 = dValue4;
    }

    /// <summary>
    /// The single form prints only DValue1, so its NaN fields do not appear; the multi form prints
    /// all four in order.
    /// </summary>
    public override string ToString()
    {
      if (EValueType == EAverageCalculatedValueType.SINGLE_VALUE)
        return string.Format("DValue1={0}", DValue1);
      else
        return string.Format("DValue1={0}, DValue2={1}, DValue3={2}, DValue4={3}",
          DValue1, DValue2, DValue3, DValue4);
    }
  }

  #endregion TAverageCalculatedValue
}
