/*
 * Immutable pair of a name string and a library string, both fixed at construction and not checked
 * for null.
 */
namespace ATSIICore
{
    /// <summary>
    /// Summary description for TargetNameAndLibraryPair.
    /// </summary>
    public class TargetNameAndLibraryPair
    {
        private readonly string _name;
        private readonly string _library;

        public TargetNameAndLibraryPair(string name, string library)
        {
            _name = name;
            _library = library;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Library
        {
            get { return _library; }
        }

        /// <summary>
        /// Gives, for example, Name=Cyan, Library=Default; a null field prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name={0}, Library={1}", Name, Library);
        }
    }
}
