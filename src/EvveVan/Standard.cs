namespace EvveVan
{
    /// <summary>
    /// An objective of the class profile.
    /// </summary>
    public class Standard
    {
        public string Id { get; set; }

        public string Description { get; set; }
    }
}
