/*
 * Creates and establishes named instrument connections, returns a status code by ref, and is
 * disposable.
 */
using System;

namespace ATSIICore.Measurement
{
    public interface IConnectionCreator : IDisposable
    {
		  bool CreateConnection(string name, uint port, ref int statusCode);
        void EstablishConnection(string name);
		  uint GetEthernetPort();
        string GetConnectionName();
        void SetInstrumentName(string name);
    }
}
