/*
 * Index-based element store. It covers counting, loading, getting one or several elements,
 * deleting, loading an empty element, and emptiness and import checks.
 */
using Sheet = ATSIICore.Sheets.Sheet;

namespace ATSIICore
{
    public interface IModel
    {
        int GetNumOfElement();
        bool Load(int iIndexElement);
        object GetElement(int iIndexElement);
        object[] GetElements(int iIndexElement);
        void DeleteElement(int iIndexElement);
        void LoadEmptyElement();
        bool IsEmpty();
        bool IsAnySideEmpty();
        bool HasImported();
    }
}
