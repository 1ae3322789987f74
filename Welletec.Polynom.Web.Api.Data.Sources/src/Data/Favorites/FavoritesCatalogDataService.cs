/*
 * Serves the current user's favorites catalog: it reads the catalog through the session, exports
 * its tree as indented XML text and imports such XML back into the catalog. Export walks the
 * favorites tree recursively from its root node and writes one element per catalog, group or
 * favorite, each with optional Name, Location and Guid children. Import parses the bytes, then
 * calls ProcessGroup or ProcessElement for each top-level group or item. These recurse through
 * nested groups, passing down the group created or found one level up as the parent; a null parent
 * means the catalog root. Each group creation and each favorite addition runs in its own session
 * transaction, and the counters, messages and imported-node list on the shared response object
 * record the outcome.
 */
using IFavoritesStructureItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesStructureItem;
namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Favorites;

using System.Text;
using System.Xml;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IApiFavoritesCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesCatalog;
using IFavoritesCatalog = Welletec.Polynom.Web.Api.Client.Interfaces.IFavoritesCatalog;
using IFavoritesGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesGroup;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using IFavoritesStructureItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesStructureItem;

/// <summary>
/// Реализация службы данных для каталога избранного.
/// </summary>
public class FavoritesCatalogDataService
    : BaseDataService<IFavoritesCatalog>, IFavoritesCatalogDataService
{
    /// <summary>
    /// Element names of the favorites XML. GetContent writes these same constants and the import
    /// methods match against them, so changing one alters both sides of the format.
    /// </summary>
    private const string FavoriteNameTag = "Name";
    private const string FavoriteLocationTag = "Location";
    private const string FavoriteGuidTag = "Guid";
    private const string FavoriteCatalogTag = "FavoriteCatalog";
    private const string FavoriteGroupTag = "FavoriteGroup";
    private const string FavoriteItemTag = "FavoriteItem";
    private const string FavoriteItemNameTag = "Name";
    private const string FavoriteItemGuidTag = "Guid";
    private const string FavoriteItemLocationTag = "Location";

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="FavoritesCatalogDataService"/>.
    /// </summary>
    /// <param name="logger">Данные журнала аудита.</param>
    /// <param name="session">Сеанс системы.</param>
    public FavoritesCatalogDataService(ILogger<FavoritesCatalogDataService> logger, ISession session)
        : base(session)
    {
        Logger = logger;
    }

    /// <inheritdoc />
    public ILogger<FavoritesCatalogDataService> Logger { get; }

    /// <inheritdoc />
    public override async Task<IFavoritesCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var model = await GetByIdentifierAsync<IApiFavoritesCatalog>(request, FavoritesCatalogMapper.ToFavoritesCatalog, cancellationToken);
        return model ?? throw DataNotFoundException.FavoritesGroup();
    }

    /// <inheritdoc />
    public async Task<IFavoritesCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Guid.Parse throws a FormatException for a malformed uid, so that case surfaces as a
        // format error rather than as DataNotFoundException.
        var guid = Guid.Parse(uid);
        var group = Session.Objects.Get<IApiFavoritesCatalog>(guid);
        return group is null ? throw new DataNotFoundException() : FavoritesCatalogMapper.ToFavoritesCatalog(group);
    }

    /// <inheritdoc />
    public async Task<IFavoritesCatalog> GetAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Reads the catalog object directly from the current user's options, whereas export and
        // import go through the root node of the favorites tree.
        return FavoritesCatalogMapper.ToFavoritesCatalog(Session.SecurityManager.CurrentUser.Options.FavoritesCatalog);
    }

    /// <inheritdoc />
    public async Task<string> ExportToXmlAsync(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        var xmlTree = Session.SecurityManager.CurrentUser.Options.GetFavoritesTree();
        // Export starts at depth 0, so the root element and its own Name, Location and Guid lines
        // carry no indentation; the result has no XML declaration.
        return GetXmlString(xmlTree.RootNode, 0);
    }

    /// <inheritdoc />
    public async Task<IImportFavoritesResponse> ImportFromXmlAsync(byte[] xmlBytes, CancellationToken cancellationToken)
    {
        var importResult = new ImportFavoritesResponse();

        await Task.CompletedTask;

        // The bytes are decoded as UTF-8 and a leading byte order mark character is trimmed, so
        // the string given to LoadXml begins with the markup itself; malformed XML throws from
        // LoadXml.
        var xmlStringValue = Encoding.UTF8.GetString(xmlBytes).TrimStart('\uFEFF');
        var xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xmlStringValue);

        // Starts an empty message list so that ProcessElement can append the reasons for skipped
        // items during this import.
        importResult.ImportMessages = [];

        _ = xmlDocument.DocumentElement ?? throw new Exception("Некорректные данные в xml-файле.");
        // The root element's name is not checked. Only its direct FavoriteGroup and FavoriteItem
        // children are imported, in document order, with a null parent meaning the catalog root.
        // Other children, such as the catalog's own Name or Guid written by export, are ignored.
        foreach (XmlNode favoritesNode in xmlDocument.DocumentElement.ChildNodes)
        {
            if (favoritesNode.Name == FavoriteGroupTag)
            {
                ProcessGroup(favoritesNode, null, importResult);
            }

            if (favoritesNode.Name == FavoriteItemTag)
            {
                ProcessElement(favoritesNode, null, importResult);
            }
        }

        return importResult;
    }

    /// <summary>
    /// Picks the element name by the node object's type, testing catalog, then group, then
    /// favorite. A node object matching none of them yields an empty string; inside a parent that
    /// result is still joined with a line break and so leaves a blank line.
    /// </summary>
    private static string GetXmlString(ITreeNode apiRoot, int depth)
    {
        string returnValue = string.Empty;

        IApiObject apiNode = apiRoot.NodeObject;
        if (apiNode is IApiFavoritesCatalog)
        {
            returnValue = GetContent(apiRoot, FavoriteCatalogTag, depth);
        }
        else if (apiNode is IFavoritesGroup)
        {
            returnValue = GetContent(apiRoot, FavoriteGroupTag, depth);
        }
        else if (apiNode is IAbleToBeFavorite)
        {
            returnValue = GetContent(apiRoot, FavoriteItemTag, depth);
        }

        return returnValue;
    }

    private static string GetContent(ITreeNode apiRoot, string nodeName, int depth)
    {
        var nodeContent = string.Empty;
        // Each field is optional: a missing interface or a null value gives an empty string or
        // Guid.Empty, and the matching child element is then left out below.
        string nodeName_value = System.Security.SecurityElement.Escape((apiRoot.NodeObject as IAbleToHaveName)?.Name ?? string.Empty);
        string location_value = (apiRoot.NodeObject as ILocateableApiObject)?.GetDefaultLocation() ?? string.Empty;
        Guid guid_value = (apiRoot.NodeObject as IAbleToHaveId)?.Id ?? Guid.Empty;

        string tagOpen = "<" + nodeName + ">";
        string tagClose = "</" + nodeName + ">";

        string bodyContent = string.Empty;

        if (!string.IsNullOrEmpty(nodeName_value))
        {
            string nodeOpen = "<" + FavoriteNameTag + ">";
            string nodeClose = "</" + FavoriteNameTag + ">";

            // Body lines get the same indentation as the node's own tags, 4 spaces per depth
            // level; only child nodes are indented one level deeper. Example: a group at depth 1
            // writes '    <FavoriteGroup>' and '    <Name>A</Name>', and its items are indented by
            // 8 spaces.
            bodyContent = Repeat(" ", 4 * depth) + nodeOpen + nodeName_value + nodeClose;
        }

        if (!string.IsNullOrEmpty(location_value))
        {
            // A line break is added only between fields that are present, so skipped fields never
            // leave empty lines at the start of the body.
            if (!string.IsNullOrEmpty(bodyContent))
            {
                bodyContent += Environment.NewLine;
            }

            string nodeOpen = "<" + FavoriteLocationTag + ">";
            string nodeClose = "</" + FavoriteLocationTag + ">";

            bodyContent = bodyContent + Repeat(" ", 4 * depth) + nodeOpen + location_value + nodeClose;
        }

        if (Guid.Empty != guid_value)
        {
            if (!string.IsNullOrEmpty(bodyContent))
            {
                bodyContent += Environment.NewLine;
            }

            string nodeOpen = "<" + FavoriteGuidTag + ">";
            string nodeClose = "</" + FavoriteGuidTag + ">";

            // The Guid is written in its default hyphenated string form.
            bodyContent = bodyContent + Repeat(" ", 4 * depth) + nodeOpen + guid_value + nodeClose;
        }

        // Names are XML-escaped before concatenation, so characters such as '<' or '&' do not
        // break the file; locations are written as they are, since the import reads them back
        // with InnerXml.
        foreach (ITreeNode node in apiRoot.Children.GetRange(0, int.MaxValue))
        {
            // Recurses one level deeper for each child, so nesting in the output follows the tree.
            string nodeValue = GetXmlString(node, depth + 1);
            bodyContent = bodyContent == string.Empty
                ? nodeValue
                : bodyContent + Environment.NewLine + nodeValue;
        }

        // If the body is empty, the element still spans three lines: the open tag, an empty line
        // and the close tag.
        nodeContent = Repeat(" ", 4 * depth) + tagOpen + Environment.NewLine + bodyContent + Environment.NewLine +
                      Repeat(" ", 4 * depth) + tagClose;
        return nodeContent;
    }

    private static string Repeat(string value, int count)
    {
        // StringBuilder.Insert with a count inserts the value that many times. For example, depth
        // 2 gives Repeat(" ", 8), which is 8 spaces, and a count of 0 gives an empty string.
        return new StringBuilder(value.Length * count).Insert(0, value, count).ToString();
    }

    private void ProcessGroup(XmlNode xmlNode, IFavoritesGroup apiParentGroup, ImportFavoritesResponse importResult)
    {
        // TotalGroups counts every group element that is read, including groups merged into an
        // existing group with the same name.
        importResult.TotalGroups++;
        var name = string.Empty;
        var catalogGuid = string.Empty;

        // The first pass reads only this element's own Name and Guid; if either appears more than
        // once, the last occurrence wins.
        foreach (XmlNode node in xmlNode.ChildNodes)
        {
            if (node.Name == FavoriteNameTag)
            {
                name = node.InnerText;
            }

            if (node.Name == FavoriteGuidTag)
            {
                catalogGuid = node.InnerText;
            }
        }

        var groupToAdd = new ImportFavoriteNodeItem
        {
            Name = name,
            Guid = catalogGuid,
            InnerNodes = [],
        };

        // The group must exist before the second pass so that nested groups and items attach to
        // it. If ImportGroup returns null, the nested content is processed with a null parent and
        // so lands at the catalog root.
        IFavoritesGroup createdGroup = ImportGroup(groupToAdd, apiParentGroup, importResult);

        foreach (XmlNode node in xmlNode.ChildNodes)
        {
            if (node.Name == FavoriteGroupTag)
            {
                ProcessGroup(node, createdGroup, importResult);
            }

            if (node.Name == FavoriteItemTag)
            {
                ProcessElement(node, createdGroup, importResult);
            }
        }
    }

    private IFavoritesGroup ImportGroup(ImportFavoriteNodeItem groupToAdd, IFavoritesGroup apiParentGroup, ImportFavoritesResponse importResult)
    {
        IFavoritesGroup apiGroupAdded = null;
        var groupCreated = false;
        Transaction(
            Session,
            () =>
            {
                // Without a parent group, the target is the catalog root from the favorites tree;
                // if that root is not a structure item, nothing is found or created and null is
                // returned.
                IFavoritesStructureItem workingNode = apiParentGroup ?? GetFavoritesCatalog() as IFavoritesStructureItem;

                if (workingNode is not null)
                {
                    // Groups are matched by exact name only, and the Guid read from the file is
                    // not consulted. When several groups share the name, the last one in the list
                    // is reused.
                    foreach (IFavoritesGroup group in workingNode.FavoritesGroups.ToList())
                    {
                        if (group.Name == groupToAdd.Name)
                        {
                            apiGroupAdded = group;
                        }
                    }

                    if (apiGroupAdded is null)
                    {
                        apiGroupAdded = workingNode?.CreateFavoritesGroup(groupToAdd.Name);
                        // GroupsImported counts only groups created here, not reused ones.
                        importResult.GroupsImported++;
                        groupCreated = true;
                    }
                }
            });

        // The imported-node entry is added after the transaction and only for new groups. Its
        // parent is the parent group or, at top level, the catalog root.
        if (groupCreated && apiGroupAdded is not null)
        {
            importResult.ImportedNodes.Add(ImportFavoritesNodeMapper.ToImportFavoritesNode(apiGroupAdded, GetParentNode(apiParentGroup)));
        }

        return apiGroupAdded;
    }

    private void ProcessElement(XmlNode xmlNode, IFavoritesGroup apiParentGroup, ImportFavoritesResponse importResult)
    {
        // TotalElements is counted before any check, so items that are later skipped or reported
        // are included.
        importResult.TotalElements++;
        var name = string.Empty;
        var itemLocation = string.Empty;

        foreach (XmlNode node in xmlNode.ChildNodes)
        {
            if (node.Name == FavoriteNameTag)
            {
                name = node.InnerText;
            }

            if (node.Name == FavoriteLocationTag)
            {
                // Location is taken as raw inner markup rather than InnerText, so the string
                // passed to Locate is exactly the text between the tags.
                itemLocation = node.InnerXml.ToString();
            }
        }

        ILocateableApiObject apiLocateableApiObject = Session.Objects.Locate(itemLocation);
        // When Locate returns null, only a message is added and the import continues with the next
        // element.
        if (apiLocateableApiObject is null)
        {
            importResult.ImportMessages.Add("Не удалось добавить объект " + name + ". Объект отсутствует в хранилище или нет прав на чтение.");
            return;
        }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IAbleToBeFavorite> favorites = null;

        if (apiParentGroup is null)
        {
            favorites = (GetFavoritesCatalog() as IApiFavoritesCatalog)?.Favorites;
        }
        else
        {
            favorites = apiParentGroup.Favorites;
        }

        // A missing target collection aborts the whole import with an exception rather than adding
        // a per-item message.
        if (favorites is null)
        {
            throw DataNotFoundException.FavoritesGroup();
        }

        var childItems = favorites.ToList();

        // An object already in this same collection, matched by its default location string, is
        // skipped silently. The IsInFavorites check below runs only afterwards, so an object that
        // is a favorite elsewhere gets a message instead.
        if (childItems.Any(childItem => (childItem as ILocateableApiObject)?.GetDefaultLocation().ToString() == itemLocation))
        {
            return;
        }

        if (apiLocateableApiObject is IAbleToBeFavorite &&
            ((IAbleToBeFavorite)apiLocateableApiObject).IsInFavorites)
        {
            importResult.ImportMessages.Add("Не удалось добавить объект " + name + ". Объект уже находится в избранном.");

            return;
        }

        // Reached only for a located object that is not yet a favorite, whether here or elsewhere.
        ImportElement(apiLocateableApiObject, apiParentGroup, importResult);
    }

    private void ImportElement(ILocateableApiObject apiElementToAdd, IFavoritesGroup apiParentGroup, ImportFavoritesResponse importResult)
    {
        IAbleToBeFavorite apiElementAdded = null;

        Transaction(
            Session,
            () =>
            {
                IFavoritesStructureItem workingNode = apiParentGroup ?? GetFavoritesCatalog() as IFavoritesStructureItem;

                if (workingNode is not null)
                {
                    // Objects that are not IAbleToBeFavorite are neither added nor reported;
                    // ElementsImported and the imported-node entry cover only actual additions.
                    if (apiElementToAdd is IAbleToBeFavorite able)
                    {
                        workingNode.AddFavorite(able);
                        importResult.ElementsImported++;
                        apiElementAdded = able;
                    }
                }
            });

        if (apiElementAdded is not null)
        {
            importResult.ImportedNodes.Add(ImportFavoritesNodeMapper.ToImportFavoritesNode(apiElementAdded, GetParentNode(apiParentGroup)));
        }
    }

    /// <summary>
    /// Returns the node object at the root of the current user's favorites tree, or null when there
    /// is no root node; callers cast it to the interface they need.
    /// </summary>
    private IApiObject GetFavoritesCatalog()
    {
        var tree = Session.SecurityManager.CurrentUser.Options.GetFavoritesTree();
        return tree.RootNode?.NodeObject;
    }

    /// <summary>
    /// Gives the parent reference for ImportFavoritesNodeMapper: the given group, or the catalog
    /// root for top-level entries.
    /// </summary>
    private IApiObject GetParentNode(IFavoritesGroup apiParentGroup)
    {
        return apiParentGroup as IApiObject ?? GetFavoritesCatalog();
    }
}
