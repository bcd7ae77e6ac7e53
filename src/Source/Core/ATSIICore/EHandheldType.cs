namespace ATSIICore
{
    public enum EHandheldType
    {
        Aries = 0,
        SpectroEye = 1,
        Handheld530 = 2,
        Exact2 = 3
    }
}
