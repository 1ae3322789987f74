using System.Globalization;
using System.Resources;

namespace Welletec.Polynom.Web.Localization.Resources;

/// <summary>
/// Texts the web server shows to users. Each property reads the string of the same name from
/// UiStrings.resx for <see cref="Culture"/>, or the current UI culture when it is not set.
/// </summary>
public static class UiStrings
{
    private static ResourceManager _resourceManager;

    public static ResourceManager ResourceManager =>
        _resourceManager ??= new ResourceManager("Welletec.Polynom.Web.Localization.Resources.UiStrings", typeof(UiStrings).Assembly);

    public static CultureInfo Culture { get; set; }

    private static string Get(string name) => ResourceManager.GetString(name, Culture);

    public static string ClientDimension => Get(nameof(ClientDimension));
    public static string ClientGOST => Get(nameof(ClientGOST));
    public static string ClientOST => Get(nameof(ClientOST));
    public static string ClientRow => Get(nameof(ClientRow));
    public static string ClientTU => Get(nameof(ClientTU));
    public static string DefaultModuleName => Get(nameof(DefaultModuleName));
    public static string EventRecordCompleteName => Get(nameof(EventRecordCompleteName));
    public static string EventRecordErrorName => Get(nameof(EventRecordErrorName));
    public static string EventRecordRolledBackName => Get(nameof(EventRecordRolledBackName));
    public static string FavoritesCatalogName => Get(nameof(FavoritesCatalogName));
    public static string ItemConstructorTableRow => Get(nameof(ItemConstructorTableRow));
    public static string NotValue => Get(nameof(NotValue));
    public static string resx => Get(nameof(resx));
}
