/*
 * Reads an integer application level once from a fixed value under the local machine registry and
 * caches it in static fields. Every instance then shares that first result for the life of the
 * process.
 */
using Microsoft.Win32;
using System;

namespace ATSIICore
{
    public class BelreroApplicationLevel
    {
        #region Variable and Object Members

        private const string BELRERO_KEY = @"Software\Microsoft\Display";
        private const string BELRERO_APPLICATION_LEVEL_VALUE = "K";

        private static bool _sGotApplicationLevel = false;
        private static int _sApplicationLevel;

        private const int DEFAULT_APPLICATION_LEVEL = -1;

        #endregion

        #region Methods

        public virtual int GetBelreroApplicationLevel()
        {
            if (!_sGotApplicationLevel)
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(BELRERO_KEY))
                {
                    if (rk == null)
                    {
                        _sApplicationLevel = DEFAULT_APPLICATION_LEVEL;
                    }
                    else
                    {
                        // A missing value yields the default -1. A value that Convert.ToInt32
                        // cannot turn into an int throws, which leaves the flag unset so the next
                        // call reads the registry again.
                        _sApplicationLevel = Convert.ToInt32(rk.GetValue(BELRERO_APPLICATION_LEVEL_VALUE, DEFAULT_APPLICATION_LEVEL));
                    }
                }
                _sGotApplicationLevel = true;
            }
            return _sApplicationLevel;
        }

        #endregion
    }
}
