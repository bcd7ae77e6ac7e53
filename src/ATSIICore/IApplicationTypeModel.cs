/*
 * Exposes the EApplicationType alongside three bool checks for particular application types.
 */
using AlraLio.Utility.Application;

namespace ATSIICore
{
    public interface IApplicationTypeModel
    {
        EApplicationType ApplicationType { get; }

        bool IsEasyTraxApplication();

        bool IsIntelliTraxApplication();

        bool IsZoneControlApplication();
    }
}
