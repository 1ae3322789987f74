namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a favorites tree shows.
    /// Default has the same value as ShowFavorites.
    /// </summary>
    [System.Flags()]
    public enum FavoritesTreeOptions : int
    {
        None = 0,
        ShowFavorites = 1,
        Default = ShowFavorites,
    }
}
