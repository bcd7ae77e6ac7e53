namespace ATSIICore.OutputGenerator
{
    public enum EDataOutputMode
    {
        SPECTRAL,   
        DENSITY
    }
}
