using System.Data.SqlClient;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Util;
using AlraLio.Utility.Application;

namespace ProjectLibrary
{
    /// <summary>
    /// Project templates of the library whose colours are to be corrected to the L*a*b* values of a
    /// <see cref="ColorKeyLABMapper"/>, optionally under the illuminant/observer of the looked-up colours.
    /// </summary>
    public class DBTemplateProjectDataSourceColorCorrection : DBTemplateProjectDataSource
    {
        private readonly ColorKeyLABMapper _mapper;
        private readonly bool _bUseLookupColorsIllumObs;

        internal DBTemplateProjectDataSourceColorCorrection(SqlConnection connection, ColorKeyLABMapper mapper, bool bUseLookupColorsIllumObs, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
            : base(connection, configurationSettings, pressToolIniFile, ats2INIFile, colorDataSourceFactory, defaultSystemCalSpaceType)
        {
            _mapper = mapper;
            _bUseLookupColorsIllumObs = bUseLookupColorsIllumObs;
        }
    }
}
