namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Type of the client working with the storage.
    /// </summary>
    public enum ClientType : int
    {
        None = 0,
        Client = 8,
        Importer = 16,
        Editor = 32,
        Administrator = 64,
        /// <summary>The workstation client, which the web server opens sessions as.</summary>
        Wms = 128,
    }
}
