/*
 * Runs a set of script files as one unit. An empty set returns before the runner is touched;
 * otherwise each file's full text runs in array order, and the runner then records the version.
 * Any exception, including one from recording the version, triggers the runner's undo and is
 * rethrown.
 */
using System.IO;

namespace ATSIICore.Database.Version
{
    public class DatabaseScriptProcessor : IDatabaseScriptProcessor
    {
        private IDatabaseScriptRunner  m_dbScriptRunner;

        public DatabaseScriptProcessor(IDatabaseScriptRunner dbScriptRunner)
        {
            m_dbScriptRunner = dbScriptRunner;
        }

        public void ProcessScriptFiles(FileInfo[] scriptFiles, int iVersionToProcess)
        {
            if (scriptFiles.Length == 0)
            {
                return;
            }

            m_dbScriptRunner.StartScriptsExecution();
            try
            {
                foreach (FileInfo scriptFile in scriptFiles)
                {
                    using (StreamReader sr = scriptFile.OpenText())
                    {
                        m_dbScriptRunner.RunScript(sr.ReadToEnd());
                    }
                }
				m_dbScriptRunner.EndScriptsExecution(iVersionToProcess);
            }
            catch
            {
                m_dbScriptRunner.UndoScriptsExecution();
                throw;
            }
        }
    }
}
