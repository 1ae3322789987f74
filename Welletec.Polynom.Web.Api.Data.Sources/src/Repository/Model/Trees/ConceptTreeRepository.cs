/*
 * Serves paged views of two concept trees, the classification tree and the property-source tree,
 * both built from the session's object store, and looks up single nodes in them. Each async method
 * runs its synchronous work through Task.Run and hands a pagination helper two delegates. One
 * builds the tree from the options, and the other maps each visited node into an IConceptTreeNode
 * and advances the end index. Each tree kind has its own helper instance, created once in the
 * constructor and reused by every call for that kind. Node mapping copies the base fields, marks
 * leaves and system objects, tests the filter string against the flagged fields, and attaches
 * property-source data when the node object carries it.
 */
using System.ComponentModel;
using Welletec.Polynom.Api;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Web.Api.Core;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using IConceptPropertySource = Welletec.Polynom.Api.IConceptPropertySource;
using ITreeNode = Welletec.Polynom.Api.ITreeNode;
using Welletec.Polynom.Web.Api.Data.Models.Properties;
using ConceptPropertySource = Welletec.Polynom.Web.Api.Data.Models.Properties.ConceptPropertySource;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees;

/// <summary>
/// Session used throughout comes from the base repository constructor, which receives the injected
/// session.
/// </summary>
public class ConceptTreeRepository : Repository.Repository<TreeNode>, IConceptTreeRepository
{
    /// <summary>
    /// Helper for the property-source tree; the page, children and single-node methods for that
    /// tree all go through this one instance.
    /// </summary>
    private readonly TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>
        _paginationHelperPropertySources;

    /// <summary>
    /// Helper for the classification tree; used by the classification page, children and
    /// single-node methods, separate from the property-source helper because the options type
    /// differs.
    /// </summary>
    private readonly TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>
        _paginationHelperClassification;

    public ConceptTreeRepository(ILogger<ConceptTreeRepository> logger, ISession session)
        : base(session)
    {
        Logger = logger;
        _paginationHelperPropertySources =
            new TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>();

        _paginationHelperClassification =
            new TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>();
    }

    public ILogger<ConceptTreeRepository> Logger { get; }

    /// <summary>
    /// Passed to the helper as its GetTree delegate, so the helper decides when the classification
    /// tree is built; options go straight to the session's factory.
    /// </summary>
    public IConceptClassificationTree GetConceptClassificationTree(ConceptClassificationTreeOptions options)
    {
        return Session.Objects.CreateConceptClassificationTree(options);
    }

    public IConceptPropertySourceTree GetConceptPropertySourceTree(ConceptPropertySourcesTreeOptions options)
    {
        // Only options is supplied here; the other three arguments of the factory are passed as
        // null.
        return Session.Objects.CreateConceptPropertySourceTree(null, options, null, null);
    }

    /// <summary>
    /// Per-node callback for the helper: it reads Current without moving the enumerator, so the
    /// helper must call it only after MoveNext has returned true. Every visited node is appended
    /// whether or not it matched the filter, and endIndex grows by exactly one per call, e.g.
    /// entering with 9 leaves 10.
    /// </summary>
    public void ProcessConceptsTreeNode(IEnumerator<ITreeNode> enumerator, List<IConceptTreeNode> mappedNodes,
        string filterString,
        TreeFilterOptions filterOptions, ref int endIndex)
    {
        var current = enumerator.Current;
        var item = MapConceptsTreeNode(current, filterString, filterOptions);
        mappedNodes.Add(item);
        endIndex++;
    }

    /// <summary>
    /// Проверка на вхождение заданной строки filterString в выбранное поле (поле опр. с помощью EnumFlags filterOptions). 
    /// </summary>
    /// <param name="currentItem">Текущий объект данных в дереве</param>
    /// <param name="filterString">Строка по которой надо фильтровать</param>
    /// <param name="filterOptions">enumFlag отвечает за опредледенных полей: имя, описание, код</param>
    /// <returns>Узел дерева концепта; FilterConditionApply показывает, была ли найдена заданная подстрока</returns>
    private IConceptTreeNode MapConceptsTreeNode(ITreeNode currentItem, string filterString,
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Decryption |
                                          TreeFilterOptions.Code)
    {
        // Base fields come from the shared mapper; the steps below only add leaf, filter, system
        // and property-source data on top.
        var mappedNode = ConceptTreeNodeMapper.ToConceptTreeNode(currentItem);
        // Leaf is judged from the in-memory child collection, so a node with zero children is a
        // leaf even if its object could have children under other options.
        mappedNode.Leaf = currentItem.Children.Count == 0;
        // A null or empty filter string skips every test below, leaving FilterConditionApply as
        // the mapper produced it.
        switch (string.IsNullOrEmpty(filterString))
        {
            case false:
            {
                // Each test runs only when filterOptions holds its flag: name, description, code and
                // absolute code all follow the flags.
                if (filterOptions.HasFlag(TreeFilterOptions.Name) && mappedNode.Name != null)
                    if (mappedNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Field tests are combined with OR: any flagged field containing the
                        // string sets the flag, and nothing sets it back to false. Example: filter
                        // "pump" against name "Main Pump" matches case-insensitively and sets it.
                        mappedNode.FilterConditionApply = true;
                    }

                if (filterOptions.HasFlag(TreeFilterOptions.Decryption))
                {
                    // Objects that cannot have a description yield null here and are skipped; the
                    // description is compared as plain text, not in its stored form.
                    var text = (currentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                    if (text != null && text.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        mappedNode.FilterConditionApply = true;
                    }
                }

                if (filterOptions.HasFlag(TreeFilterOptions.Code))
                {
                    // Objects that are not codeable give a null code and are skipped without
                    // error.
                    var code = (currentItem.NodeObject as ICodeableApiObject)?.Code;
                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        mappedNode.FilterConditionApply = true;
                    }
                }

                // AbsoluteCode is not in the default flag sets used in this file, so this test
                // runs only when a caller asks for it explicitly.
                if (filterOptions.HasFlag(TreeFilterOptions.AbsoluteCode))
                {
                    var code = (currentItem.NodeObject as IAbsoluteCodeableApiObject)?.AbsoluteCode;
                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        mappedNode.FilterConditionApply = true;
                    }
                }

                break;
            }
        }

        // A node without an object compares as null and is marked as not a system object.
        mappedNode.IsSystemObject = currentItem.NodeObject?.StorageType == ObjectStorageType.System;

        // Exactly one of two shapes gets property-source data: a direct concept property source is
        // mapped whole, while a nested contract wrapper gets a new ConceptPropertySource holding
        // only the mapped inner PropertySource. Any other object leaves ConceptPropertySource as
        // the mapper set it.
        if (currentItem.NodeObject is IConceptPropertySource propertySource)
        {
            var conceptPropertyMapper = ConceptPropertySourceMapper.ToConceptPropertySource(propertySource);
            _ = conceptPropertyMapper.IsInherited;

            mappedNode.ConceptPropertySource = conceptPropertyMapper;
        }
        else if (currentItem.NodeObject is INestedContractPropertySourceWrapper item)
        {
            var conceptPropertySource = new ConceptPropertySource
            {
                PropertySource = PropertySourceMapper.ToPropertySource(item.NestedItem.PropertySource)
            };

            mappedNode.ConceptPropertySource = conceptPropertySource;
        }

        return mappedNode;
    }

    /// <summary>
    /// Отдает страницу с элементами классификации (узлы дерева)
    /// </summary>
    /// <param name="pageNumber">Номер страницы</param>
    /// <param name="pageSize">Кол-во элементов на страницу</param>
    /// <param name="options">Сводимость дерева</param>
    /// <param name="filterString">Строка по которой надо фильтровать</param>
    /// <param name="filterOptions">Опции по которым фильтровать</param>
    /// <param name="cancellationToken">Токен отмены запроса</param>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationTreeAsync(int pageNumber,
        int pageSize, ConceptClassificationTreeOptions options, string filterString,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken)
    {
        // Passes null as the parent object, where the children method passes a node. The token is
        // given to Task.Run, which can cancel the task before it starts but does not stop the
        // traversal once it is running.
        return await Task.Run(() =>
            _paginationHelperClassification
                .ProcessTree(Session, null, pageNumber, pageSize, options, filterString, filterOptions,
                    TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>
                        .GetTree(GetConceptClassificationTree),
                    TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>
                        .ProcessTreeNode(ProcessConceptsTreeNode)),
            cancellationToken);
    }

    /// <summary>
    /// Отдает уже подготовленный пэйджинированый список детей для классифицированного концепта
    /// </summary>
    /// <param name="nodeObject">Класс (узел дерева)</param>
    /// <param name="pageNumber">Номер страницы</param>
    /// <param name="pageSize">Кол-во элементов на страницу</param>
    /// <param name="options">Сводимость дерева</param>
    /// <param name="filterString">Строка по которой надо фильтровать</param>
    /// <param name="filterOptions">Опции по которым фильтровать</param>
    /// <param name="cancellationToken">Токен отмены запроса</param>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject, int pageNumber, int pageSize,
        ConceptClassificationTreeOptions options = ConceptClassificationTreeOptions.ConceptsIncludingNotPhysical,
        string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Decryption | TreeFilterOptions.Code,
        CancellationToken cancellationToken = new())
    {
        // Same helper and delegates as the classification page method; only the parent object
        // differs, so filtering and paging behave the same for children.
        return await Task.Run(() =>
            _paginationHelperClassification.ProcessTree(Session, nodeObject, pageNumber, pageSize, options,
                filterString, filterOptions,
                TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>
                    .GetTree(GetConceptClassificationTree),
                TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>
                    .ProcessTreeNode(ProcessConceptsTreeNode)),
            cancellationToken);
    }
    
    /// <summary>
    /// Получить узел дерева классификации концепта
    /// </summary>
    /// <param name="nodeObject">Объект для которого нужно найти и отдать соответствующий узел</param>
    /// <param name="cancellationToken">CancellationToken</param>
    /// <exception cref="DataNotFoundException"> Не получилось найти соответствующий объект в дереве</exception>
    public async Task<IConceptTreeNode> GetConceptClassificationTreeNodeAsync(IIdentifiableObject nodeObject,
        CancellationToken cancellationToken = new CancellationToken())
    {
        return await Task.Run(() =>
        {
            // The tree is obtained with fixed settings (empty filter, Name, Decryption and Code
            // flags, ConceptsIncludingNotPhysical), not with whatever options the page calls used,
            // so lookup always searches that configuration.
            var tree = _paginationHelperClassification.EnsureTree(string.Empty,
                    TreeFilterOptions.Name | TreeFilterOptions.Decryption |
                    TreeFilterOptions.Code,
                    ConceptClassificationTreeOptions.ConceptsIncludingNotPhysical,
                    TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>
                        .GetTree(GetConceptClassificationTree))
                ;

            // The identifier is resolved to a session object before searching, because the tree
            // search matches on API objects, not on the incoming identifiable object.
            var apiObject = Session.Objects.Get(CreateApiIdentifier(nodeObject));
            var list = tree?.FindNodeRecursive(apiObject);
            ITreeNode? targetObject = null;
            // When several nodes refer to the same object, the first one found is used.
            if (list != null && list.Count > 0)
            {
                targetObject = list[0];
            }

            // A missing tree, an empty result and a null result all end here with the same
            // not-found error.
            if (targetObject == null) throw DataNotFoundException.TreeItem();
            // A null filter string makes the mapping skip all filter tests, so the returned node
            // carries no filter match set by this call.
            var item = MapConceptsTreeNode(targetObject, null!);
            return item;
        }, cancellationToken);
    }

    /// <summary>
    /// Отдает страницу с элементами источников св-в концепта (узлы дерева)
    /// </summary>
    /// <param name="pageNumber">Номер страницы</param>
    /// <param name="pageSize">Кол-во элементов на страницу</param>
    /// <param name="options">Опции</param>
    /// <param name="filterString">Строка по которой надо фильтровать</param>
    /// <param name="filterOptions">Опции по которым фильтровать</param>
    /// <param name="cancellationToken">Токен отмены запроса</param>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceTreeAsync(int pageNumber, int pageSize,
        ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.Default,
        string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Decryption |
                                          TreeFilterOptions.Code, CancellationToken cancellationToken = new())
    {
        // Property-source counterpart of the classification page method; the tree is built by
        // GetConceptPropertySourceTree with the given options.
        return await Task.Run(() =>
            _paginationHelperPropertySources
                .ProcessTree(Session, null, pageNumber, pageSize, options, filterString, filterOptions,
                    TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>
                        .GetTree(GetConceptPropertySourceTree),
                    TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>
                        .ProcessTreeNode(ProcessConceptsTreeNode)),
            cancellationToken);
    }

    /// <summary>
    /// Отдает уже подготовленный пэйджинированый список детей для классификации концепта
    /// </summary>
    /// <param name="nodeObject">Класс (узел дерева)</param>
    /// <param name="pageNumber">Номер страницы</param>
    /// <param name="pageSize">Кол-во элементов на страницу</param>
    /// <param name="options">Опции</param>
    /// <param name="filterString">Строка по которой надо фильтровать</param>
    /// <param name="filterOptions">Опции по которым фильтровать</param>
    /// <param name="cancellationToken">Токен отмены запроса</param>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject, int pageNumber,
        int pageSize, ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.Default,
        string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Decryption | TreeFilterOptions.Code,
        CancellationToken cancellationToken = new())
    {
        // Children page for a property-source node, using the same helper and callbacks as the
        // property-source page method with the node as parent.
        return await Task.Run(() =>
            _paginationHelperPropertySources.ProcessTree(Session, nodeObject, pageNumber,
                pageSize,
                options, filterString, filterOptions,
                TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>
                    .GetTree(GetConceptPropertySourceTree),
                TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>
                    .ProcessTreeNode(ProcessConceptsTreeNode)),
            cancellationToken);
    }
    
    /// <summary>
    /// Получить узел дерева источников свойств концепта
    /// </summary>
    /// <param name="nodeObject">Объект для которого нужно найти и отдать соответствующий узел</param>
    /// <param name="cancellationToken">CancellationToken</param>
    /// <exception cref="DataNotFoundException"> Не получилось найти соответствующий объект в дереве</exception>
    public async Task<IConceptTreeNode> GetConceptPropertySourceTreeNodeAsync(IIdentifiableObject nodeObject,
        CancellationToken cancellationToken = new CancellationToken())
    {
        return await Task.Run(() =>
        {
            // Lookup always uses the Default property-source options and the same fixed filter
            // settings as the classification lookup, regardless of the options earlier page calls
            // used.
            var tree = _paginationHelperPropertySources.EnsureTree(string.Empty,
                    TreeFilterOptions.Name | TreeFilterOptions.Decryption |
                    TreeFilterOptions.Code,
                    ConceptPropertySourcesTreeOptions.Default,
                    TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>
                        .GetTree(GetConceptPropertySourceTree))
                ;

            // Same resolve-then-search sequence as the classification lookup; the identifier must
            // resolve to an object that appears in this tree.
            var apiObject = Session.Objects.Get(CreateApiIdentifier(nodeObject));
            var list = tree?.FindNodeRecursive(apiObject);
            ITreeNode? targetObject = null;
            if (list != null && list.Count > 0)
            {
                targetObject = list[0];
            }

            // Mapped with a null filter string, so only the leaf, system and property-source steps
            // apply to the returned node.
            if (targetObject == null) throw DataNotFoundException.TreeItem();
            var item = MapConceptsTreeNode(targetObject, null!);
            return item;
        }, cancellationToken);
    }
}
