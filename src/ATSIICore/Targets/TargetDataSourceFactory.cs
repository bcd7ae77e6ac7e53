/*
 * Assembles a database-backed template target data source from four parts: a SQL connection, a
 * template color data source, a template target-tolerance data source and a default-settings data
 * source. The protected virtual Get methods are seams a subclass can override to supply other
 * connections or sources. CreateTemplateTargetDataSource returns the DB variant through its
 * interface.
 */
using System.Data.SqlClient;
using ATSIICore.ColorLibrary;
using ATSIICore.DefaultSettings;
using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using AlraLio.Utility.DB;

namespace ATSIICore.Targets
{
    public class TargetDataSourceFactory
    {
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        protected virtual DBColorDataSource GetDBTemplateColorDataSource(EIllumObs illumObs,
                                                                         EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return new ColorDataSourceFactory().CreateDBTemplateColorDataSource(illumObs, densityStatus, applicationType);
        }

        protected virtual DBTarTolDataSource GetTarTolDataSource()
        {
            return new TarTolDataSourceFactory().CreateTemplateTarTolDataSource();
        }

        public virtual ITargetDataSource CreateTemplateTargetDataSource(
            EDeltaECalculation deltaECalculation, EIllumObs illumObs, EDensityStatus densityStatus,
            IValidPrintContrast validPrintContrast, EApplicationType applicationType)
        {
            return CreateDBTemplateTargetDataSource(deltaECalculation, illumObs, densityStatus, validPrintContrast, applicationType);
        }

        public virtual DBTemplateTargetDataSource CreateDBTemplateTargetDataSource(
            EDeltaECalculation deltaECalculation, EIllumObs illumObs, EDensityStatus densityStatus,
            IValidPrintContrast validPrintContrast, EApplicationType applicationType)
        {
            // GetConnection is called twice, once for the target source and once for the
            // default-settings source. Illuminant, density and application type go only to the
            // color data source, while delta E calculation and print contrast go to the target
            // source.
            return new DBTemplateTargetDataSource(GetConnection(), GetDBTemplateColorDataSource(illumObs, densityStatus, applicationType), GetTarTolDataSource(), deltaECalculation,
                                                validPrintContrast, new DBDefaultSettingsDataSource(GetConnection()));
        }
    }
}
