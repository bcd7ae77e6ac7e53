// Stand-in for the vendor library AlraLio.XdsIII: its sub-namespaces (XUP, XCD, PLS, XML, Partitions, DataSets) and
// the AlraLioXdsIIIWrapper namespace. The ATSIICore files import them without using any of their types, so each
// holds only one marker class that makes the namespace exist (the parent namespaces exist through them).

namespace AlraLio.XdsIII.XUP.XML
{
    public static class XdsNamespaceXUPXML
    {
        public const string Name = "AlraLio.XdsIII.XUP.XML";
    }
}

namespace AlraLio.XdsIII.XUP.XCD.Test
{
    public static class XdsNamespaceXUPXCDTest
    {
        public const string Name = "AlraLio.XdsIII.XUP.XCD.Test";
    }
}

namespace AlraLio.XdsIII.XUP.XCD.XML.TestParameters
{
    public static class XdsNamespaceXUPXCDXMLTestParameters
    {
        public const string Name = "AlraLio.XdsIII.XUP.XCD.XML.TestParameters";
    }
}

namespace AlraLio.XdsIII.XUP.XCD.TestProperties
{
    public static class XdsNamespaceXUPXCDTestProperties
    {
        public const string Name = "AlraLio.XdsIII.XUP.XCD.TestProperties";
    }
}

namespace AlraLio.XdsIII.XUP.Accessor
{
    public static class XdsNamespaceXUPAccessor
    {
        public const string Name = "AlraLio.XdsIII.XUP.Accessor";
    }
}

namespace AlraLio.XdsIII.XUP.XUPParameterTemplate.XML.XCD.Targets
{
    public static class XdsNamespaceXUPXUPParameterTemplateXMLXCDTargets
    {
        public const string Name = "AlraLio.XdsIII.XUP.XUPParameterTemplate.XML.XCD.Targets";
    }
}

namespace AlraLio.XdsIII.XUP.Forms.XCD
{
    public static class XdsNamespaceXUPFormsXCD
    {
        public const string Name = "AlraLio.XdsIII.XUP.Forms.XCD";
    }
}

namespace AlraLio.XdsIII.XUP.API
{
    public static class XdsNamespaceXUPAPI
    {
        public const string Name = "AlraLio.XdsIII.XUP.API";
    }
}

namespace AlraLio.XdsIII.XUP.PLS
{
    public static class XdsNamespaceXUPPLS
    {
        public const string Name = "AlraLio.XdsIII.XUP.PLS";
    }
}

namespace AlraLio.XdsIII.XML.XupCommonStruc
{
    public static class XdsNamespaceXMLXupCommonStruc
    {
        public const string Name = "AlraLio.XdsIII.XML.XupCommonStruc";
    }
}

namespace AlraLio.XdsIII.XML.TargetsCommonStruc
{
    public static class XdsNamespaceXMLTargetsCommonStruc
    {
        public const string Name = "AlraLio.XdsIII.XML.TargetsCommonStruc";
    }
}

namespace AlraLio.XdsIII.XML.Forms
{
    public static class XdsNamespaceXMLForms
    {
        public const string Name = "AlraLio.XdsIII.XML.Forms";
    }
}

namespace AlraLio.XdsIII.XCD.Util
{
    public static class XdsNamespaceXCDUtil
    {
        public const string Name = "AlraLio.XdsIII.XCD.Util";
    }
}

namespace AlraLio.XdsIII.XCD.XML.Parameters
{
    public static class XdsNamespaceXCDXMLParameters
    {
        public const string Name = "AlraLio.XdsIII.XCD.XML.Parameters";
    }
}

namespace AlraLio.XdsIII.XCD.PLS.PLSAddress
{
    public static class XdsNamespaceXCDPLSPLSAddress
    {
        public const string Name = "AlraLio.XdsIII.XCD.PLS.PLSAddress";
    }
}

namespace AlraLio.XdsIII.XCD.PLS.XUP.XML.Parameters
{
    public static class XdsNamespaceXCDPLSXUPXMLParameters
    {
        public const string Name = "AlraLio.XdsIII.XCD.PLS.XUP.XML.Parameters";
    }
}

namespace AlraLio.XdsIII.PLS.XUP.XML.Parameters
{
    public static class XdsNamespacePLSXUPXMLParameters
    {
        public const string Name = "AlraLio.XdsIII.PLS.XUP.XML.Parameters";
    }
}

namespace AlraLio.XdsIII.Partitions
{
    public static class XdsNamespacePartitions
    {
        public const string Name = "AlraLio.XdsIII.Partitions";
    }
}

namespace AlraLio.XdsIII.DataSets.Job
{
    public static class XdsNamespaceDataSetsJob
    {
        public const string Name = "AlraLio.XdsIII.DataSets.Job";
    }
}

namespace AlraLioXdsIIIWrapper
{
    public static class XdsWrapperNamespace
    {
        public const string Name = "AlraLioXdsIIIWrapper";
    }
}
