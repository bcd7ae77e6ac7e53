/*
 * Pairs a standard illuminant with a colorimetric observer. An abstract base class stores one pair
 * and renders both parts as text, and eighteen subclasses each fix one of nine illuminants with
 * the 2 or 10 degree observer. ProfilingMappingIlluminant looks up the subclass instance for an
 * EIllumObs value and returns, on every call, the one instance created in its constructor. Sharing
 * that instance works because its pair has no setter.
 */
using ProxyPort;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Profiling
{
    #region abstract class AItemIlluminantObserver
    /// <summary>
    /// The pair is set only by the constructor and exposed only through getters, so an instance
    /// never changes after it is created.
    /// </summary>
    public abstract class AItemIlluminantObserver
    {
        private mgIlluminantType m_illuminant;
        private mgObserver m_observer;

        public AItemIlluminantObserver(mgIlluminantType illuminant, mgObserver observer)
        {
            m_illuminant = illuminant;
            m_observer = observer;
        }

        public mgIlluminantType GetIlluminant()
        {
            return m_illuminant;
        }

        public mgObserver GetObserver()
        {
            return m_observer;
        }

        /// <summary>
        /// Short name of the illuminant for display; any value not listed gives none.
        /// </summary>
        public string GetIlluminantString()
        {
            switch (m_illuminant)
            {
                case mgIlluminantType.mg_illum_A: return "A";
                case mgIlluminantType.mg_illum_C: return "C";
                case mgIlluminantType.mg_illum_D50: return "D50";
                case mgIlluminantType.mg_illum_D65: return "D65";
                case mgIlluminantType.mg_illum_D75: return "D75";
                case mgIlluminantType.mg_illum_F2: return "F2";
                case mgIlluminantType.mg_illum_F7: return "F7";
                case mgIlluminantType.mg_illum_F11: return "F11";
                case mgIlluminantType.mg_illum_F12: return "F12";
                // Covers the same nine illuminants as the subclasses below, so an illuminant
                // subclass added without a matching case here shows as none.
                default: return "none";
            }
        }

        /// <summary>
        /// Observer angle as text; any observer other than 2 or 10 degree gives none.
        /// </summary>
        public string GetObserverString()
        {
            switch (m_observer)
            {
                case mgObserver.mg_deg2: return "2 degree";
                case mgObserver.mg_deg10: return "10 degree";
                default: return "none";
            }
        }
    }
    #endregion

    #region illuminant observer combination
    //===============
    public class IllumA2 : AItemIlluminantObserver
    {
        /// <summary>
        /// Each subclass hardcodes one pair. The trailing 2 or 10 in the class name is the observer
        /// angle, and the rest of the name is the illuminant.
        /// </summary>
        public IllumA2()
            : base(mgIlluminantType.mg_illum_A, mgObserver.mg_deg2)
        { }
    }

    //===============
    public class IllumA10 : AItemIlluminantObserver
    {
        public IllumA10()
            : base(mgIlluminantType.mg_illum_A, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumC2 : AItemIlluminantObserver
    {
        public IllumC2()
            : base(mgIlluminantType.mg_illum_C, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumC10 : AItemIlluminantObserver
    {
        public IllumC10()
            : base(mgIlluminantType.mg_illum_C, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumD502 : AItemIlluminantObserver
    {
        public IllumD502()
            : base(mgIlluminantType.mg_illum_D50, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumD5010 : AItemIlluminantObserver
    {
        public IllumD5010()
            : base(mgIlluminantType.mg_illum_D50, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumD652 : AItemIlluminantObserver
    {
        public IllumD652()
            : base(mgIlluminantType.mg_illum_D65, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumD6510 : AItemIlluminantObserver
    {
        public IllumD6510()
            : base(mgIlluminantType.mg_illum_D65, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumF22 : AItemIlluminantObserver
    {
        public IllumF22()
            : base(mgIlluminantType.mg_illum_F2, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumF210 : AItemIlluminantObserver
    {
        public IllumF210()
            : base(mgIlluminantType.mg_illum_F2, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumF72 : AItemIlluminantObserver
    {
        public IllumF72()
            : base(mgIlluminantType.mg_illum_F7, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumF710 : AItemIlluminantObserver
    {
        public IllumF710()
            : base(mgIlluminantType.mg_illum_F7, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumF112 : AItemIlluminantObserver
    {
        public IllumF112()
            : base(mgIlluminantType.mg_illum_F11, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumF1110 : AItemIlluminantObserver
    {
        public IllumF1110()
            : base(mgIlluminantType.mg_illum_F11, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumF122 : AItemIlluminantObserver
    {
        public IllumF122()
            : base(mgIlluminantType.mg_illum_F12, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumF1210 : AItemIlluminantObserver
    {
        public IllumF1210()
            : base(mgIlluminantType.mg_illum_F12, mgObserver.mg_deg10)
        { }
    }
    //===============
    public class IllumD752 : AItemIlluminantObserver
    {
        public IllumD752()
            : base(mgIlluminantType.mg_illum_D75, mgObserver.mg_deg2)
        { }
    }
    //===============
    public class IllumD7510 : AItemIlluminantObserver
    {
        public IllumD7510()
            : base(mgIlluminantType.mg_illum_D75, mgObserver.mg_deg10)
        { }
    }
    #endregion
    public class ProfilingMappingIlluminant
    {
        /// <summary>
        /// Keys are boxed EIllumObs values, and values are the matching subclass instances.
        /// </summary>
        private System.Collections.Hashtable table = new System.Collections.Hashtable();

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key, so each EIllumObs value can
        /// be listed only once. In every entry, the key name matches the class name.
        /// </summary>
        public ProfilingMappingIlluminant()
        {
            table.Add(EIllumObs.IllumA2, new IllumA2());
            table.Add(EIllumObs.IllumA10, new IllumA10());
            table.Add(EIllumObs.IllumC2, new IllumC2());
            table.Add(EIllumObs.IllumC10, new IllumC10());
            table.Add(EIllumObs.IllumD502, new IllumD502());
            table.Add(EIllumObs.IllumD5010, new IllumD5010());
            table.Add(EIllumObs.IllumD652, new IllumD652());
            table.Add(EIllumObs.IllumD6510, new IllumD6510());
            table.Add(EIllumObs.IllumF22, new IllumF22());
            table.Add(EIllumObs.IllumF210, new IllumF210());
            table.Add(EIllumObs.IllumF72, new IllumF72());
            table.Add(EIllumObs.IllumF710, new IllumF710());
            table.Add(EIllumObs.IllumF112, new IllumF112());
            table.Add(EIllumObs.IllumF1110, new IllumF1110());
            table.Add(EIllumObs.IllumF122, new IllumF122());
            table.Add(EIllumObs.IllumF1210, new IllumF1210());
            table.Add(EIllumObs.IllumD752, new IllumD752());
            table.Add(EIllumObs.IllumD7510, new IllumD7510());
                                                  
        }

        /// <summary>
        /// Callers receive the instance built once per map, not a new object.
        /// </summary>
        public AItemIlluminantObserver GetMappingIlluminant(EIllumObs illuminant)
        {
            // For a value not added in the constructor, the Hashtable indexer returns null, and
            // the cast passes the null through.
            return (AItemIlluminantObserver)table[illuminant];
        }
    }
}
