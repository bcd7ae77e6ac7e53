/*
 * Maps each attribute type to a fixed five-slot array of database column names, built once in the
 * constructor and then only read. The slot getters index into that array, and the public
 * GetAllFieldNames returns the whole array for building a select clause. CreateFieldOrdinalHash
 * resolves the names to column positions in an open reader. Gray balance is the one attribute
 * whose select-clause form differs: its actual column is swapped for a SQL expression on a copy of
 * the array, so the stored names stay plain.
 */
using System.Collections;
using System.Data.SqlClient;
using AlraLio.Utility.Collections;

namespace ATSIICore.Report
{
  #region AttributeToFieldMapper

  public class AttributeToFieldMapper
  {
    #region Variables

    /// <summary>
    /// Slot 0 holds the actual column; slots 1 to 4 are reached with literal indexes in the getters
    /// below.
    /// </summary>
    private const int ACTUAL_FIELD_NAME_INDEX = 0;
    /// <summary>
    /// Keyed by EAttributeType, each value a string[5] in the slot order listed in
    /// CreateAttrToFieldHash; an attribute type not added here has no entry, so the lookup yields
    /// null and the slot getters throw when indexing it.
    /// </summary>
    private Hashtable m_attrToFieldHash;

    #endregion Variables

    #region Constructors

    public AttributeToFieldMapper()
    {
      CreateAttrToFieldHash();
    }
    #endregion Constructors

    #region Methods

    /// <summary>
    /// Hashtable.Add throws on a repeated key, so each attribute type may be added only once here.
    /// </summary>
    private void CreateAttrToFieldHash()
    {
      m_attrToFieldHash = new Hashtable();

      // actual field is a general field
      // 0: actual field
      // 1: ok target field
      // 2: target field
      // 3: action tolerance field
      // 4: control tolerance field
      m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_DENSITY,
        new string[] { "zaDensity",
           "okTargetDensity",
           "ttTargetDensity",
           "ttActionToleranceDensity",
           "ttControlToleranceDensity" } );

       //Add the entries for the records
        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_DOT_GAIN,
          new string[] { "zaDotGain",
             "okTargetDotGain",
             "ttTargetDotGain",
             "ttActionToleranceDotGain",
             "ttControlToleranceDotGain" });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_CTV,
          new string[] { "zaCTV",
             "okTargetCTV",
             "ttTargetCTV",
             "ttActionToleranceCTV",
             "ttControlToleranceCTV", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_TRAPPING,
          new string[] { "zaTrapping",
             "okTargetTrapping",
             "ttTargetTrapping",
             "ttActionToleranceTrapping",
             "ttControlToleranceTrapping", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_PRINT_CONTRAST,
          new string[] { "zaPrintContrast",
             "okTargetPrintContrast",
             "ttTargetPrintContrast",
             "ttActionTolerancePrintContrast",
             "ttControlTolerancePrintContrast", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_HUE_ERROR,
          new string[] { "zaHueError",
             "okTargetHueError",
             "ttTargetHueError",
             "ttActionToleranceHueError",
             "ttControlToleranceHueError", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_GRAY_BALANCE,
          new string[] { "zaGrayBalance",
             "okTargetGrayBalance",
             "ttTargetGrayBalance",
             "ttActionToleranceGrayBalance",
             "ttControlToleranceGrayBalance", });

        // The four delta E attributes have no actual or ok-target column: slots 0 and 1 are null,
        // so GetActualFieldName and GetOkTargetFieldName return null for them and
        // CreateFieldOrdinalHash skips those slots.
        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_DELTAE_LAB,
          new string[] { null,
             null,
             "ttTargetDeltaELAB",
             "ttActionToleranceDeltaELAB",
             "ttControlToleranceDeltaELAB", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_DELTAE_CMC,
          new string[] { null,
             null,
             "ttTargetDeltaECMC",
             "ttActionToleranceDeltaECMC",
             "ttControlToleranceDeltaECMC", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE94,
            new string[] { null,
             null,
             "ttTargetDeltaECIE94",
             "ttActionToleranceDeltaECIE94",
             "ttControlToleranceDeltaECIE94", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
          new string[] { null,
             null,
             "ttTargetDeltaECIE2000",
             "ttActionToleranceDeltaECIE2000",
             "ttControlToleranceDeltaECIE2000", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_GRAYNESS,
          new string[] { "zaGrayness",
             "okTargetGrayness",
             "ttTargetGrayness",
             "ttActionToleranceGrayness",
             "ttControlToleranceGrayness", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_BRIGHTNESS,
          new string[] { "zaBrightness",
             "okTargetBrightness",
             "ttTargetBrightness",
             "ttActionToleranceBrightness",
             "ttControlToleranceBrightness" });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_L,
          new string[] { "zaL",
             "okTargetL",
             "ttTargetL",
             "ttActionToleranceL",
             "ttControlToleranceL", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_A,
          new string[] { "zaA",
             "okTargetA",
             "ttTargetA",
             "ttActionToleranceA",
             "ttControlToleranceA", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_B,
          new string[] { "zaB",
             "okTargetB",
             "ttTargetB",
             "ttActionToleranceB",
             "ttControlToleranceB", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY,
          new string[] { "zaG7NeutralDensity",
             "okTargetG7NeutralDensity",
             "ttTargetG7NeutralDensity",
             "ttActionToleranceG7NeutralDensity",
             "ttControlToleranceG7NeutralDensity", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_G7_DELTAE_AB,
          new string[] { "zaG7DeltaEAB",
             "okTargetG7DeltaEAB",
             "ttTargetG7DeltaEAB",
             "ttActionToleranceG7DeltaEAB",
             "ttControlToleranceG7DeltaEAB", });

        m_attrToFieldHash.Add(EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY,
          new string[] { "zaG7NeutralTintDensity",
             "okTargetG7NeutralTintDensity",
             "ttTargetG7NeutralTintDensity",
             "ttActionToleranceG7NeutralTintDensity",
             "ttControlToleranceG7NeutralTintDensity", });
    }

    /// <summary>
    /// Uses the private overload with false, so gray balance returns the plain column name, not the
    /// CASE expression.
    /// </summary>
    public virtual string GetActualFieldName(EAttributeType attributeType)
    {
      return GetAllFieldNames(attributeType, false)[ACTUAL_FIELD_NAME_INDEX];
    }

    public virtual string GetOkTargetFieldName(EAttributeType attributeType)
    {
      return GetAllFieldNames(attributeType, false)[1];
    }

    public virtual string GetTargetFieldName(EAttributeType attributeType)
    {
      return GetAllFieldNames(attributeType, false)[2];
    }

    public virtual string GetActionToleranceFieldName(EAttributeType attributeType)
    {
      return GetAllFieldNames(attributeType, false)[3];
    }

    public virtual string GetControlToleranceFieldName(EAttributeType attributeType)
    {
      return GetAllFieldNames(attributeType, false)[4];
    }

    /// <summary>
    /// For every attribute except gray balance this returns the stored array itself, so a caller
    /// that writes into it changes the mapping for later calls; an unmapped attribute gives null.
    /// </summary>
    public virtual string[] GetAllFieldNames(EAttributeType attributeType)
    {
      return GetAllFieldNames(attributeType, true);
    }

    /// <summary>
    /// For the select clause and gray balance, the array is cloned before slot 0 is overwritten;
    /// without Clone the CASE text would replace the stored name and every later getter would
    /// return the expression. The expression keeps the alias zaGrayBalance so the result column is
    /// still read by its plain name, and it yields 0 instead of the stored value when shState is 1
    /// and the value is present.
    /// </summary>
    private string[] GetAllFieldNames(EAttributeType attributeType, bool isForSelectClause)
    {
      if (isForSelectClause && (attributeType == EAttributeType.ATTRIBUTE_GRAY_BALANCE))
      {
        string[] fieldNames = (string[]) GetAllFieldNames(attributeType, false).Clone();
        fieldNames[0] = "CASE WHEN shState = 1 AND zaGrayBalance IS NOT NULL THEN 0 ELSE zaGrayBalance END AS zaGrayBalance";
        return fieldNames;
      }
      return (string[]) m_attrToFieldHash[attributeType];
    }

    /// <summary>
    /// Builds a name-to-ordinal table for every non-null column of every attribute in setEAttrs;
    /// for example, density plus delta E LAB gives 5 + 3 = 8 entries. Hashtable.Add throws if two
    /// attributes share a column name, and the reader must contain every name looked up.
    /// </summary>
    public Hashtable CreateFieldOrdinalHash(Set setEAttrs, System.Data.IDataRecord reader)
    {
      Hashtable fieldOrdinalHash = new Hashtable();
 
      foreach (EAttributeType eAttr in setEAttrs)
      {
        string[] columnNames = ((string[]) m_attrToFieldHash[eAttr]);

        // Length of the plain array, which is 5 for every entry added above.
        int iNumFieldsToCheck = GetAllFieldNames(eAttr, false).Length;
        
        for( int i = 0 ; i < iNumFieldsToCheck ; i++)
        {  
          string fieldName = columnNames[i];
          
          if (fieldName != null)
            fieldOrdinalHash.Add(fieldName, reader.GetOrdinal(fieldName));
        }
      }

      return fieldOrdinalHash;
    }

    #endregion Methods
  }

  #endregion AttributeToFieldMapper
}
