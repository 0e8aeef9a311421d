namespace EvveVan
{
    /// <summary>
    /// One question of a key version: ItemId is its number in the base order, ItemNumberInKey its
    /// number in this version.
    /// </summary>
    public class ItemInfo
    {
        public string ItemId { get; set; }

        public string ItemNumberInKey { get; set; }

        public ItemType ItemType { get; set; }
    }
}
