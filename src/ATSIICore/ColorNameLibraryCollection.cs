using System.Collections.Generic;

namespace ATSIICore
{
    /// <summary>
    /// Ordered list of colour names with the library (colour group) of each, one entry per ink key; an empty key
    /// holds a null name and library.
    /// </summary>
    public class ColorNameLibraryCollection
    {
        /// <summary>
        /// Parallel lists: index i of each describes the same entry. Add is the only writer, so
        /// both always have equal length.
        /// </summary>
        private readonly List<string> _names = new List<string>();
        private readonly List<string> _libraryNames = new List<string>();

        public int Count
        {
            get { return _names.Count; }
        }

        public void Add(string strColorName, string strLibraryName)
        {
            _names.Add(strColorName);
            _libraryNames.Add(strLibraryName);
        }

        public string[] GetNames()
        {
            return _names.ToArray();
        }

        public string[] GetLibraryNames()
        {
            return _libraryNames.ToArray();
        }
    }
}
