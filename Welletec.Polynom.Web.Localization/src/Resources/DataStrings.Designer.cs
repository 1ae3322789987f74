using System.Globalization;
using System.Resources;

namespace Welletec.Polynom.Web.Localization.Resources;

/// <summary>
/// Names of the data objects the web server makes. Each property reads the string of the same name from
/// DataStrings.resx for <see cref="Culture"/>, or the current UI culture when it is not set.
/// </summary>
public static class DataStrings
{
    private static ResourceManager _resourceManager;

    public static ResourceManager ResourceManager =>
        _resourceManager ??= new ResourceManager("Welletec.Polynom.Web.Localization.Resources.DataStrings", typeof(DataStrings).Assembly);

    public static CultureInfo Culture { get; set; }

    private static string Get(string name) => ResourceManager.GetString(name, Culture);

    public static string AssortmentInstancesName => Get(nameof(AssortmentInstancesName));
    public static string FavoriteCatalogName => Get(nameof(FavoriteCatalogName));
    public static string MaterialsAndSortamentsName => Get(nameof(MaterialsAndSortamentsName));
    public static string StandardsizeName => Get(nameof(StandardsizeName));
    public static string resx => Get(nameof(resx));
}
