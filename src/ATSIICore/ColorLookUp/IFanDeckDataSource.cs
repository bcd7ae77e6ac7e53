/*
 * Defines two fan deck sources that return ColorKeyColorDataItem arrays by library name. The
 * database variant adds an overload that runs inside a caller-supplied SqlTransaction.
 */
using ATSIICore.ColorLibrary;

using System.Data.SqlClient;

namespace ATSIICore.ColorLookUp
{
    public interface IDBFanDeckDataSource : IFanDeckDataSource
    {
        ColorKeyColorDataItem[] GetFanDeck(string strLibraryName, SqlTransaction trans);
    }

    public interface IFanDeckDataSource
    {
        ColorKeyColorDataItem[] GetFanDeck(string strLibraryName);
    }
}
