/*
 * Runs SQL scripts over a connection that has been set, with start, end-at-version and undo calls
 * around a batch of RunScript calls.
 */
using System;
using System.Data.SqlClient;

namespace ATSIICore.Database.Version
{
    public interface IDatabaseScriptRunner
    {
        void SetConnection(SqlConnection connection);
        void SetCommandTimeout(int iCmdTimeout);
        void StartScriptsExecution();
        void EndScriptsExecution(int iVersionToProcess);
	    void UndoScriptsExecution();
        void RunScript(string strScript);
    }
}
