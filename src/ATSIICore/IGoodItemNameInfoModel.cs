/*
 * Checks an item name for validity and library presence, and returns the item type name.
 */
namespace ATSIICore
{
    public interface IGoodItemNameInfoModel
    {
        bool IsInvalidItemName(string itemName);
        bool IsItemInLibrary(string itemName);
        string GetItemTypeName();
    }
}
