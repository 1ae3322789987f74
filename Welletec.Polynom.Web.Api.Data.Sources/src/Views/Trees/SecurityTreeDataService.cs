using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode;
using ClassificationTreeOptions = Welletec.Polynom.Web.Api.Client.Enums.ClassificationTreeOptions;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Client.Enums.TreeFilterOptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

public class SecurityTreeDataService : DataService<ITreeNode>, ISecurityTreeDataService
{
    public ILogger<SecurityTreeDataService> Logger { get; }

    private readonly TreePaginationHelper<ITreeNode, ClassificationTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode> _paginationHelper;

    public SecurityTreeDataService(
        ILogger<SecurityTreeDataService> logger,
        ISession session) : base(session)
    {
        Logger = logger;
        _paginationHelper = new TreePaginationHelper<ITreeNode, ClassificationTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>();
    }

    /// <summary>
    /// Создание API объекта дерева безопасности
    /// </summary>
    /// <param name="options">Настройки дерева, которые определяют, как формируются узлы</param>
    /// <returns>API объект дерева безопасности</returns>
    private ISecurityTree GetSecurityTree(ClassificationTreeOptions options)
    {
        // The options argument is never used, so every call gets the same unfiltered security tree
        // regardless of the options passed in.
        return Session.Objects.CreateSecurityTree();
    }
    
    /// <summary>
    /// Отображает <see cref="ITreeNode"/> из API модели в модель объекта логики (<see cref="ITreeNode"/>)
    /// </summary>
    /// <param name="apiCurrentItem">Текущий объект дерева API</param>
    /// <param name="filterString">Строка фильтра</param>
    /// <param name="filterOptions">Параметры фильтра</param>
    /// <returns>Объект модели <see cref="ITreeNode"/></returns>
    private ITreeNode MapTreeNode(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode apiCurrentItem,
        string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.All)
    {
        // Mapping happens first; matching only sets FilterConditionApply and never drops a node,
        // so a non-matching node is still returned, just unmarked.
        ITreeNode currentItem = TreeNodeMapper.ToTreeNode(apiCurrentItem);
        // An empty or null filter leaves FilterConditionApply as the mapper set it, so the
        // single-node lookup, which passes null, does no matching.
        if (!string.IsNullOrEmpty(filterString))
        {
            // The name is always checked, whatever filterOptions says; description and code are
            // checked only when their flag is set.
            if (!string.IsNullOrEmpty(currentItem.Name)
                && currentItem.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                currentItem.FilterConditionApply = true;
            }

            // Matching is case-insensitive substring search; any one of name, description or code
            // matching is enough, and a later miss never clears an earlier hit.
            if (filterOptions.HasFlag(TreeFilterOptions.Description)
                && apiCurrentItem.NodeObject is IAbleToHaveDescription descriptionObject)
            {
                // The description is reduced to plain text before the match, so formatting markup
                // in it is not searched.
                var description = descriptionObject.Description.ToPlainText();
                if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    currentItem.FilterConditionApply = true;
                }
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Code)
                && apiCurrentItem.NodeObject is ICodeableApiObject codeItem)
            {
                var code = codeItem.Code;
                if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    currentItem.FilterConditionApply = true;
                }
            }
        }
        
        return currentItem;
    }
    
    /// <summary>
    /// Добавляет узел дерева в список, увеличивает счетчик
    /// </summary>
    /// <param name="enumerator">Перечислитель с отфильтрованными элементами дерева</param>
    /// <param name="mappedNodes">Список с узлами дерева</param>
    /// <param name="filterString">Строка фильтра</param>
    /// <param name="filterOptions">Фильтр</param>
    /// <param name="endIndex">Индекс последней страницы</param>
    private void ProcessTreeNode(IEnumerator<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode> enumerator, List<ITreeNode> mappedNodes, 
        string filterString, TreeFilterOptions filterOptions,
        ref int endIndex)
    {
        // Called by the pagination helper once per enumerated child; endIndex counts every node
        // added, so it tracks how far into the list the page has reached.
        var apiCurrentItem = enumerator.Current;
        var currentItem = MapTreeNode(apiCurrentItem, filterString, filterOptions);

        mappedNodes.Add(currentItem);
        endIndex++;
    }
    
    /// <summary>
    /// Получение корневых узлов дерева безопасности
    /// </summary>
    /// <param name="pageNumber">Номер страницы для пагинации</param>
    /// <param name="pageSize">Размер страницы для пагинации</param>
    /// <param name="filterString">Строка фильтра для фильтрации узлов</param>
    /// <param name="cancellationToken">Токен отмены операции</param>
    /// <returns>Возвращает объект <see cref="IPaginatedList<ITreeNode>"/> с корневыми узлами</returns>
    public async Task<IPaginatedList<ITreeNode>> GetRootNodeAsync(int pageNumber,
        int pageSize,
        string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.All,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The root page ignores pageNumber and pageSize and returns every child of the root node.
        var services = _paginationHelper.EnsureTree(filterString, filterOptions, ClassificationTreeOptions.All,
            new TreePaginationHelper<ITreeNode, ClassificationTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.GetTree(GetSecurityTree)!).RootNode.Children;

        var paginatedList = new PaginatedList<ITreeNode>
        {
            Items = new List<ITreeNode>()
        };

        foreach (var childrenNode in services)
        {
            // filterOptions is not passed here, so root nodes are matched with the default All
            // options even when the caller narrowed them.
            paginatedList.Items.Add(MapTreeNode(childrenNode, filterString));
        }
        
        return paginatedList;
    }
    
    /// <summary>
    /// Получение узла дерева безопасности для объекта
    /// </summary>
    ///
    /// <param name="nodeObject">Объект для которого необходимо перейти </param>
    /// <param name="cancellationToken">Токен отмены операции</param>
    ///
    /// <returns>Возвращает модель <see cref="ITreeNode"/> узла дерева</returns>
    ///
    /// <exception cref="DataNotFoundException">Сущность <see cref="ITreeNode"/> не найдена</exception>
    public async Task<ITreeNode> GetSecurityTreeNodeAsync(IIdentifiableObject nodeObject,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var tree = _paginationHelper.EnsureTree(string.Empty, TreeFilterOptions.All, ClassificationTreeOptions.All,
            new TreePaginationHelper<ITreeNode, ClassificationTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.GetTree(GetSecurityTree));

        var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
        // If the object appears at several places in the tree, only the first node found is used.
        var nodes = tree.FindNodeRecursive(apiObject);
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode? apiCurrentItem = null;
        if (nodes is { Count: > 0 })
        {
            apiCurrentItem = nodes[0];
        }

        if (apiCurrentItem is null)
        {
            throw DataNotFoundException.TreeItem();
        }

        var currentItem = MapTreeNode(apiCurrentItem, null!);

        return currentItem;
    }
    
    /// <summary>
    /// Получение детей корневых узлов дерева безопасности с пагинацией
    /// </summary>
    /// <param name="nodeObject">Объект родительского узла</param>
    /// <param name="pageNumber">Номер страницы для пагинации</param>
    /// <param name="pageSize">Размер страницы для пагинации</param>
    /// <param name="filterString">Строка фильтра для фильтрации узлов</param>
    /// <param name="cancellationToken">Токен отмены операции</param>
    /// <returns>Возвращает объект <see cref="IPaginatedList<ITreeNode>"/> с детьми односвязных корневых узлов</returns>
    public async Task<IPaginatedList<ITreeNode>> GetSecurityTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject,
        int pageNumber,
        int pageSize,
        string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.All,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Paging, filtering and enumeration of the parent's children are delegated to the helper,
        // which calls back into ProcessTreeNode for each item.
        return _paginationHelper.ProcessTree(Session, nodeObject, pageNumber, pageSize, ClassificationTreeOptions.All, 
            filterString, filterOptions, 
            new TreePaginationHelper<ITreeNode, ClassificationTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.GetTree(GetSecurityTree),
            new TreePaginationHelper<ITreeNode, ClassificationTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.ProcessTreeNode(ProcessTreeNode));
    }
}
