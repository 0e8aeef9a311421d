/*
 * Question kinds an ItemInfo can carry; MCQ is the only member.
 */
namespace EvveVan
{
    public enum ItemType
    {
        MCQ
    }
}
