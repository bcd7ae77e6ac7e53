namespace ATSIICore
{
    /// <summary>
    /// Maps colour keys to the L*a*b* values a template project is colour corrected to; it is handed to the
    /// template project data source that corrects the colours.
    /// </summary>
    public class ColorKeyLABMapper
    {
    }
}
