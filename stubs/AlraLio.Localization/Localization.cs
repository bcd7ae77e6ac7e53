// Stand-in for the vendor library AlraLio.Localization: the application's culture and resource bundles,
// i.e. .resx string tables read through System.Resources.ResourceManager. The keys are the English texts,
// so a missing table or key gives the key back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace AlraLio.Localization
{
    public static class CultureManager
    {
        private static CultureInfo s_culture;

        public static CultureInfo Culture
        {
            get { return s_culture ?? Thread.CurrentThread.CurrentUICulture; }
        }

        // Makes the culture the application's and the calling thread's (formatting and resources).
        public static void SetCurrentCulture(CultureInfo culture)
        {
            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }
            s_culture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }

    public interface IResourceBundle
    {
        string GetTranslatedString(string key);
        bool KeyExists(string key);
    }

    // A string table: subclasses name it (e.g. "ATSIICore.ATSIICoreStrings", the base name of the embedded
    // .resources of the subclass's assembly).
    public abstract class ResourceBundle
    {
        private readonly object _lock = new object();
        private ResourceManager _resourceManager;
        private bool _bResourcesMissing;

        protected ResourceBundle()
        {
        }

        protected abstract string GetResXStringLocation();

        // Bundles whose keys are codes rather than texts (error tables) say true: a missing key is an error.
        protected virtual bool ShouldThrowIfKeyNotFound()
        {
            return false;
        }

        // The text for the key in CultureManager.Culture; the key itself when there is none.
        public string GetString(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            string strValue = Lookup(key);
            if (strValue == null && ShouldThrowIfKeyNotFound())
            {
                throw new KeyNotFoundException(string.Format("The resource [{0}] has no string [{1}].", GetResXStringLocation(), key));
            }
            return strValue ?? key;
        }

        protected bool KeyExists(string key)
        {
            return key != null && Lookup(key) != null;
        }

        // An embedded file of the bundle's assembly (e.g. a database script).
        public Stream GetManifestResourceStream(string strResourceName)
        {
            return GetType().Assembly.GetManifestResourceStream(strResourceName);
        }

        private string Lookup(string key)
        {
            ResourceManager manager = GetResourceManager();
            if (manager == null)
            {
                return null;
            }
            try
            {
                return manager.GetString(key, CultureManager.Culture);
            }
            catch (MissingManifestResourceException)
            {
                _bResourcesMissing = true;
                return null;
            }
            catch (InvalidOperationException)
            {
                // the resource is not a string
                return null;
            }
        }

        private ResourceManager GetResourceManager()
        {
            lock (_lock)
            {
                if (_bResourcesMissing)
                {
                    return null;
                }
                if (_resourceManager == null)
                {
                    Assembly assembly = GetType().Assembly;
                    string strBaseName = GetResXStringLocation();
                    if (string.IsNullOrEmpty(strBaseName) || Array.IndexOf(assembly.GetManifestResourceNames(), strBaseName + ".resources") < 0)
                    {
                        _bResourcesMissing = true;
                        return null;
                    }
                    _resourceManager = new ResourceManager(strBaseName, assembly);
                }
                return _resourceManager;
            }
        }
    }
}
