/*
 * Reads the current user's favorites through the API session and converts them to and from a
 * nested XML format. Export starts at the root node of the favorites tree, and GetXmlString and
 * GetContent call each other recursively to write catalog, group and item nodes with Name,
 * Location and Guid children. Import parses the XML and walks it depth first. ProcessGroup reuses
 * or creates a group by name and then recurses into its children, while ProcessElement locates
 * each item by its location and adds it to the group just handled. Each write runs in its own
 * Repository.Transaction, and counts and messages collect in one shared ImportFavoritesResponse.
 */
using System.Xml;

using Welletec.Polynom.Api;
using Welletec.Polynom.Api.Extensions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Responses;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Responses;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;

using ApiFavoritesCatalog = Welletec.Polynom.Api.IFavoritesCatalog;
using IFavoritesCatalog = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Favorites.IFavoritesCatalog;
using IFavoritesGroup = Welletec.Polynom.Api.IFavoritesGroup;
using ImportFavoriteNodeItem = Welletec.Polynom.Web.Api.Data.Models.Favorites.ImportFavoriteNodeItem;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Favorites
{
    /// <summary>
    /// Репозиторий групп из избранного.
    /// </summary>
    public class FavoritesCatalogRepository : BaseRepository<IFavoritesCatalog>, IFavoritesCatalogRepository
    {
        /// <summary>
        /// Export and import share these element names. The item tags have the same values as the
        /// general ones, so Name, Location and Guid are read the same way for groups and for items.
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
        /// Логгер.
        /// </summary>
        public ILogger<FavoritesCatalogRepository> Logger { get; }

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="FavoritesCatalogRepository"/>.
        /// </summary>
        /// <param name="logger">Логгер.</param>
        /// <param name="session">Сессия API.</param>
        public FavoritesCatalogRepository(ILogger<FavoritesCatalogRepository> logger, ISession session)
            : base(session)
        {
            Logger = logger;
        }

        /// <summary>
        /// Возвращает группу каталогов по её идентификатору.
        /// </summary>
        /// <param name="request">Запрос с идентификатором.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Группа каталогов.</returns>
        public override async Task<IFavoritesCatalog?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // The base lookup returns null for a missing object, and that null becomes
            // DataNotFoundException, so this method never actually returns null.
            var favoritesGroup = await GetByIdentifierAsync<ApiFavoritesCatalog>(request, (group) => group.ToFavoritesCatalog(), cancellationToken);
            return favoritesGroup ?? throw DataNotFoundException.FavoritesGroup();
        }

        /// <summary>
        /// Возвращает группу каталогов по guid папки избранного.
        /// </summary>
        /// <param name="uid">Guid папки избранного</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Группа каталогов.</returns>
        public async Task<IFavoritesCatalog?> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws on a uid that is not a valid GUID before any lookup happens. A
                // well-formed uid with no matching catalog ends in DataNotFoundException.
                var guid = Guid.Parse(uid);

                var favoritesCatalog = Session.Objects.Get<ApiFavoritesCatalog>(guid);

                if (favoritesCatalog == null)
                {
                    throw new DataNotFoundException();
                }

                var result = favoritesCatalog.ToFavoritesCatalog();

                return result;
            }, cancellationToken);
        }

        /// <summary>
        /// Возвращает корневую папку избранного, который хранит все объекты.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Группа каталогов.</returns>
        public async Task<IFavoritesCatalog?> GetAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Reads the catalog from the signed-in user's options, not from the favorites tree
                // that export and import use.
                return Session.SecurityManager.CurrentUser.Options.FavoritesCatalog.ToFavoritesCatalog();
            }, cancellationToken);
        }

        /// <summary>
        /// Выгружает объекты из избранного в XML.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Строка с XML.</returns>
        public async Task<string> ExportToXmlAsync(CancellationToken cancellationToken)
        {
            var resultXml = string.Empty;

            // The token is only passed to Task.Run, so cancellation can stop the work from
            // starting but does not interrupt an export already running. The result comes out
            // through the captured variable.
            await Task.Run(() =>
            {
                var tree = Session.SecurityManager.CurrentUser.Options.GetFavoritesTree();
                var rootNode = tree.RootNode;

                // Depth 0 means the root element and its own Name, Location and Guid lines get no
                // indentation.
                resultXml = GetXmlString(rootNode, 0);
            }, cancellationToken);

            return resultXml;
        }

        /// <summary>
        /// Загружает объекты в раздел избранного из XML.
        /// </summary>
        /// <param name="xmlBytes">XML в виде массива байт.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Результат импорта.</returns>
        /// <exception cref="Exception">Некорректные данные в xml.</exception>
        public async Task<IImportFavoritesResponse> ImportFromXmlAsync(byte[] xmlBytes, CancellationToken cancellationToken)
        {
            var importResult = new ImportFavoritesResponse();

            await Task.Run(() =>
            {
                // The bytes are decoded as UTF-8 and any leading U+FEFF byte order mark characters
                // are removed, so LoadXml receives a string that begins with the markup itself.
                var xmlString = System.Text.Encoding.UTF8.GetString(xmlBytes).TrimStart('\uFEFF');
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlString);

                if (xmlDocument.DocumentElement == null)
                {
                    throw new Exception("Некорректные данные в xml-файле.");
                }

                // Only direct children of the root named FavoriteGroup or FavoriteItem are
                // imported, and a null parent stands for the catalog root. The root's own Name,
                // Location and Guid and any other elements are skipped.
                foreach (XmlNode childNode in xmlDocument.DocumentElement.ChildNodes)
                {
                    if (childNode.Name == FavoriteGroupTag)
                    {
                        ProcessGroup(childNode, null, importResult);
                    }

                    if (childNode.Name == FavoriteItemTag)
                    {
                        ProcessElement(childNode, null, importResult);
                    }
                }
            }, cancellationToken);

            return importResult;
        }

        /// <summary>
        /// Chooses the element name from the node object's type. The cases are tested in order, so
        /// a catalog object is never written as a group or an item. An object that matches none of
        /// them produces an empty string.
        /// </summary>
        private static string GetXmlString(ITreeNode root, int depth)
        {
            string result = string.Empty;

            switch (root.NodeObject)
            {
                case ApiFavoritesCatalog:
                    result = GetContent(root, FavoriteCatalogTag, depth);
                    break;
                case IFavoritesGroup:
                    result = GetContent(root, FavoriteGroupTag, depth);
                    break;
                case IAbleToBeFavorite:
                    result = GetContent(root, FavoriteItemTag, depth);
                    break;
            }

            return result;
        }

        private static string GetContent(ITreeNode root, string nodeName, int depth)
        {
            // Each field falls back to empty when the object does not implement the matching
            // interface. Empty values and Guid.Empty are then left out of the output entirely.
            var name = (root.NodeObject as IAbleToHaveName)?.Name ?? string.Empty;
            var location = (root.NodeObject as ILocateableApiObject)?.GetDefaultLocation() ?? string.Empty;
            var guid = (root.NodeObject as IAbleToHaveId)?.Id ?? Guid.Empty;

            var openNode = "<" + nodeName + ">";
            var closeNode = "</" + nodeName + ">";
            var itemsString = string.Empty;

            if (!string.IsNullOrEmpty(name))
            {
                // Only the name is escaped with SecurityElement.Escape. The location is written as
                // is, and import reads Location back through InnerXml, which keeps its markup as
                // written.
                itemsString = Repeat(" ", 4 * depth) + $"<{FavoriteNameTag}>{System.Security.SecurityElement.Escape(name)}</{FavoriteNameTag}>";
            }

            if (!string.IsNullOrEmpty(location))
            {
                if (!string.IsNullOrEmpty(itemsString))
                {
                    itemsString += Environment.NewLine;
                }

                // Field lines use the same indentation as the element's opening tag, not one level
                // deeper. At depth 2, for example, both use 8 spaces.
                itemsString += Repeat(" ", 4 * depth) + $"<{FavoriteLocationTag}>{location}</{FavoriteLocationTag}>";
            }

            if (Guid.Empty != guid)
            {
                if (!string.IsNullOrEmpty(itemsString))
                {
                    itemsString += Environment.NewLine;
                }

                itemsString += Repeat(" ", 4 * depth) + $"<{FavoriteGuidTag}>{guid}</{FavoriteGuidTag}>";
            }

            // Children are rendered recursively at depth + 1 and joined with newlines. A child
            // that renders empty still adds a line break when earlier content exists.
            foreach (ITreeNode innerChildNode in root.Children.GetRange(0, int.MaxValue))
            {
                var itemString = GetXmlString(innerChildNode, depth + 1);
                itemsString = itemsString == string.Empty ? itemString : itemsString + Environment.NewLine + itemString;
            }

            // For a leaf group named "A" at depth 1 with no location or id, the result is four
            // spaces plus "<FavoriteGroup>", a newline, four spaces plus "<Name>A</Name>", a
            // newline, then four spaces plus "</FavoriteGroup>".
            return Repeat(" ", 4 * depth) + openNode + Environment.NewLine + itemsString + Environment.NewLine + Repeat(" ", 4 * depth) + closeNode;
        }

        private static string Repeat(string value, int count)
        {
            // Inserts count copies of value in one call. A count of 0 gives an empty string, which
            // is the indentation used at depth 0.
            return new System.Text.StringBuilder(value.Length * count).Insert(0, value, count).ToString();
        }

        private void ProcessGroup(XmlNode xmlNode, IFavoritesGroup? parentGroup, ImportFavoritesResponse importResult)
        {
            // Counted before any lookup, so TotalGroups also includes groups that end up reused
            // rather than created.
            importResult.TotalGroups++;

            var groupName = string.Empty;
            var groupGuid = string.Empty;

            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                if (childNode.Name == FavoriteNameTag)
                {
                    // If a tag repeats, the last one wins. The guid is read here, but group
                    // matching later uses only the name.
                    groupName = childNode.InnerText;
                }

                if (childNode.Name == FavoriteGuidTag)
                {
                    groupGuid = childNode.InnerText;
                }
            }

            var groupItem = new ImportFavoriteNodeItem()
            {
                Name = groupName,
                Guid = groupGuid,
                InnerNodes = [],
            };

            // This must run before the children are walked, because they attach to the group it
            // returns. If it returns null, nested groups and items fall back to the catalog root,
            // since a null parent resolves to the root everywhere below.
            var currentGroup = ImportGroup(groupItem, parentGroup, importResult);

            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                if (childNode.Name == FavoriteGroupTag)
                {
                    ProcessGroup(childNode, currentGroup!, importResult);
                }

                if (childNode.Name == FavoriteItemTag)
                {
                    ProcessElement(childNode, currentGroup, importResult);
                }
            }
        }

        private IFavoritesGroup? ImportGroup(ImportFavoriteNodeItem groupToAdd, IFavoritesGroup? parentGroup, ImportFavoritesResponse importResult)
        {
            IFavoritesGroup? groupAdded = null;

            Repository.Transaction(Session, () =>
            {
                // A null parent resolves to the root object of the favorites tree.
                var destinationFolder = parentGroup as IFavoritesStructureItem ?? this.GetFavoritesCatalog() as IFavoritesStructureItem;

                if (destinationFolder != null)
                {
                    // Names must match exactly. The loop does not stop at the first hit, so when
                    // names are duplicated the last matching group in the list is reused.
                    foreach (var group in destinationFolder.FavoritesGroups.ToList())
                    {
                        if (group.Name == groupToAdd.Name)
                        {
                            groupAdded = group;
                        }
                    }

                    // GroupsImported counts only the groups created here, not existing groups
                    // reused by name.
                    if (groupAdded == null)
                    {
                        groupAdded = destinationFolder?.CreateFavoritesGroup(groupToAdd.Name);
                        importResult.GroupsImported++;
                    }
                }
            });

            return groupAdded;
        }

        private void ProcessElement(XmlNode xmlNode, IFavoritesGroup? parentGroup, ImportFavoritesResponse importResult)
        {
            importResult.TotalElements++;

            var itemName = string.Empty;
            var itemLocation = string.Empty;

            // Ищем в нодах itemName и itemLocation
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                if (childNode.Name == FavoriteItemNameTag)
                {
                    itemName = childNode.InnerText;
                }

                if (childNode.Name == FavoriteItemLocationTag)
                {
                    // InnerXml keeps child markup and entity escapes exactly as they appear in the
                    // file. The result is later compared with GetDefaultLocation of the items
                    // already in the target.
                    itemLocation = childNode.InnerXml.ToString();
                }
            }

            // Resolves the object from its location string. If the result is null, the item is
            // reported in ImportMessages and skipped rather than thrown.
            var elementToAdd = Session.Objects.Locate(itemLocation);

            if (elementToAdd == null)
            {
                importResult.ImportMessages.Add("Не удалось добавить объект " + itemName + ". Объект отсутствует в хранилище или нет прав на чтение.");
                return;
            }

            // The target collection is the root catalog's Favorites when there is no parent group,
            // and the parent's Favorites otherwise. If neither can be obtained, the whole import
            // stops with DataNotFoundException.
            var favoritesItem = parentGroup == null
                ? (this.GetFavoritesCatalog() as ApiFavoritesCatalog)?.Favorites
                : parentGroup.Favorites;

            if (favoritesItem == null)
            {
                throw DataNotFoundException.FavoritesGroup();
            }

            // An object whose default location already appears in the target collection is skipped
            // silently, with no message and no change to any count.
            if (favoritesItem.Any(childItem => (childItem as ILocateableApiObject)?.GetDefaultLocation() == itemLocation))
            {
                return;
            }

            // An object already flagged as a favorite is refused with a message and is not added
            // again.
            if (elementToAdd is IAbleToBeFavorite favoriteItem && favoriteItem.IsInFavorites)
            {
                importResult.ImportMessages.Add("Не удалось добавить объект " + itemName + ". Объект уже находится в избранном.");
                return;
            }

            // parentGroup may still be null here. In that case ImportElement resolves the
            // destination to the catalog root.
            ImportElement(elementToAdd, parentGroup!, importResult);
        }

        private void ImportElement(ILocateableApiObject elementToAdd, IFavoritesGroup parentGroup, ImportFavoritesResponse importResult)
        {
            Repository.Transaction(Session, () =>
            {
                var destinationFolder = parentGroup as IFavoritesStructureItem ?? this.GetFavoritesCatalog() as IFavoritesStructureItem;
                if (destinationFolder != null)
                {
                    // Only objects that implement IAbleToBeFavorite are added and counted. Any
                    // other located object is dropped without a message.
                    var favorite = elementToAdd as IAbleToBeFavorite;

                    if (favorite != null)
                    {
                        destinationFolder.AddFavorite(favorite);
                        importResult.ElementsImported++;
                    }
                }
            });
        }

        private IApiObject? GetFavoritesCatalog()
        {
            var favorites = Session.SecurityManager.CurrentUser.Options.GetFavoritesTree();

            // Returns null when the tree has no root node. ImportGroup then creates nothing,
            // ProcessElement throws, and ImportElement adds nothing.
            return favorites.RootNode?.NodeObject;
        }
    }
}
