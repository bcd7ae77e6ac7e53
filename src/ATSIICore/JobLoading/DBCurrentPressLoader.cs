/*
 * Loads a press for one job: each LoadPress call asks the factory for a data source scoped to the
 * stored job ID and passes the press name to it, so no data source is kept between calls.
 */
using PressInterface;
using PressLibrary.Data;

namespace ATSIICore.JobLoading
{
    public class DBCurrentPressLoader : PressLoader
    {
        /// <summary>
        /// Created once in the constructor and returned by the virtual getter; a subclass that
        /// overrides the getter never uses this instance.
        /// </summary>
        private PressDataSourceFactory m_PpressDSFactory;
        private int m_iJobID;

        public DBCurrentPressLoader(int iJobID)
        {
            m_iJobID = iJobID;
            m_PpressDSFactory = new PressDataSourceFactory();
        }

        public override Press LoadPress(string strPressName)
        {
            return GetPressDataSource().LoadPress(strPressName);
        }

        protected virtual PressDataSource GetPressDataSource()
        {
            return GetPressDataSourceFactory().CreateCurrentPressDataSource(m_iJobID);
        }

        protected virtual PressDataSourceFactory GetPressDataSourceFactory()
        {
            return m_PpressDSFactory;
        }
    }
}
