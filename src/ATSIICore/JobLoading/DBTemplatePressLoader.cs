/*
 * Loads a press by name from the template data source. Each call gets a new data source from the
 * factory made in the constructor, and no job ID is involved.
 */
using PressInterface;
using PressLibrary.Data;

namespace ATSIICore.JobLoading
{
    public class DBTemplatePressLoader : PressLoader
    {
        private PressDataSourceFactory m_PpressDSFactory;

        public DBTemplatePressLoader()
        {
            m_PpressDSFactory = new PressDataSourceFactory();
        }

        public override Press LoadPress(string strPressName)
        {
            return GetPressDataSource().LoadPress(strPressName);
        }

        /// <summary>
        /// Overriding this method or the factory getter changes which data source serves LoadPress.
        /// </summary>
        protected virtual PressDataSource GetPressDataSource()
        {
            return GetPressDataSourceFactory().CreateTemplatePressDataSource();
        }

        protected virtual PressDataSourceFactory GetPressDataSourceFactory()
        {
            return m_PpressDSFactory;
        }
    }
}
