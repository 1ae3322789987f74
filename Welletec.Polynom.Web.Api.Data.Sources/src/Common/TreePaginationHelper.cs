/*
 * Serves a tree's children, or any supplied enumerator, page by page, keeping one live enumerator
 * between calls. Each ProcessTree or ProcessCustomEnumeratorTree call first checks whether it asks
 * for the page right after the previous one with the same node, filter and options. If so, it
 * continues from the stored enumerator. Otherwise it rebuilds the cached tree when needed, opens a
 * new enumerator and skips to the start of the page. ProcessPagination then feeds elements to the
 * caller's ProcessTreeNode callback until the page is full, and it stores the page number for the
 * next check.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Exceptions;
using IComplexCondition = Welletec.Polynom.Web.Api.Client.Interfaces.IComplexCondition;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Common;

public partial class TreePaginationHelper<T, TOptions, TEnumerator> where TOptions : Enum
{
  /// <summary>
  /// Возвращает дерево объектов
  /// </summary>
  /// <remarks>
  /// При переключении пользователя <see cref="Enum"/>, отвечающего за то, какие дочерники отображать,
  /// нужно убедиться, что дерево построено нужным образом. При обращении к одному и том же дернику, но с
  /// разной <see cref="TOptions"/> этот метод переинициализирует дерево заново.
  /// </remarks>
  /// <returns>Дерево объектов</returns>
  public ITree EnsureTree(string filterString, TreeFilterOptions filterOptions, TOptions options, GetTree getTree)
  {
    // The flag becomes true only when the options differ from the cached ones. In that case the
    // cached tree is dropped so getTree rebuilds it, and the flag is passed on with the filters.
    var isOptionsEquals = false;
    if (!options.Equals(_options))
    {
      _options = options;
      _apiTree = null;
      isOptionsEquals = true;
    }

    _apiTree ??= getTree(options);

    ApplyTreeFilters(filterString, filterOptions, isOptionsEquals);

    return _apiTree;
  }

  public ITree EnsureTree(string filterString, TreeFilterOptions filterOptions, GetMeasureTree getMeasureTree)
  {
    // This overload reuses any cached tree whatever options built it, and always passes false for
    // the options-changed flag.
    _apiTree ??= getMeasureTree();

    ApplyTreeFilters(filterString, filterOptions, false);

    return _apiTree;
  }

  private PaginatedList<T> ProcessPagination(int pageNumber, int pageSize, ProcessTreeNode processTreeNode)
  {
    List<T> nodesData = [];

    if (_enumerator == null)
    {
      throw DataNotFoundException.TreeItem();
    }

    // Example: pageSize 20 and pageNumber 3 give a counter of 40 and an end of 60. The callback
    // advances the counter through ref, and the loop stops once the counter reaches the end.
    var needPaginate = pageSize * (pageNumber - 1); // Исключаем страницы, которые выше указанной
    var endIndex = pageSize * pageNumber; // Обозначаем конец страницы

    // The enumerator's current element is handled before any MoveNext. This element is either the
    // page start set by MoveEnumeratorToStartPosition or the element read ahead at the end of the
    // previous page.
    processTreeNode(_enumerator, nodesData, _apiTree?.FilterString, (TreeFilterOptions?)_apiTree?.FilterOptions ?? TreeFilterOptions.Remember, ref needPaginate);

    // A zero or negative page number or page size drains the enumerator into a single result.
    if (pageNumber > 0 && pageSize > 0)
    {
      while (needPaginate < endIndex && _enumerator.MoveNext())
      {
        processTreeNode(_enumerator, nodesData, _apiTree?.FilterString, (TreeFilterOptions?)_apiTree?.FilterOptions ?? TreeFilterOptions.Remember, ref needPaginate);
      }
    }
    else
    {
      while (_enumerator.MoveNext())
      {
        processTreeNode(_enumerator, nodesData, _apiTree?.FilterString, (TreeFilterOptions?)_apiTree?.FilterOptions ?? TreeFilterOptions.Remember, ref needPaginate);
      }
    }

    // This MoveNext uses up one element to test for a next page. That element becomes the current
    // one, which the following consecutive call processes first.
    bool hasNextPage = _enumerator.MoveNext();

    _pageNumber = pageNumber;

    return new PaginatedList<T>(nodesData, needPaginate, pageNumber, pageSize, hasNextPage);
  }

  /// <summary>
  /// Проверка на совпадение условий запроса
  /// </summary>
  private bool CheckConditionsEquality(IIdentifiableObject nodeObject, int pageNumber, string filterString)
  {
    // A null or empty filter matches a tree with a null or empty filter. A null node on either
    // side is replaced by a new IdentifiableObject before Equals. The method returns true only for
    // a follow-on page (not page 1, exactly one after the stored page) with the same filter and
    // node, meaning the stored enumerator can be reused.
    var isFilterEqual = string.IsNullOrEmpty(filterString)
      ? string.IsNullOrEmpty(filterString) && (string.IsNullOrEmpty(_apiTree?.FilterString))
      : filterString.Equals(_apiTree?.FilterString);
    var isNodeObjectEqual = (nodeObject ?? new IdentifiableObject()).Equals(_nodeObject ?? new IdentifiableObject());
    if (pageNumber is 1 || pageNumber != _pageNumber + 1 || !isFilterEqual || !isNodeObjectEqual)
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Проверка на совпадение условий запроса
  /// </summary>
  private bool CheckConditionsEquality(IIdentifiableObject nodeObject, int? objectId, int pageNumber, string filterString, TOptions options, TreeFilterOptions filterOptions = TreeFilterOptions.Remember | TreeFilterOptions.AtAnyLevel | TreeFilterOptions.AtThisLevel)
  {
    var isFilterEqual = string.IsNullOrEmpty(filterString)
      ? string.IsNullOrEmpty(filterString) && (string.IsNullOrEmpty(_apiTree?.FilterString))
      : filterString.Equals(_apiTree?.FilterString);
    // Options are compared only when both the new and the stored options are non-null. If either
    // is null, they count as equal.
    var isOptionsEqual = options is not null && _options is not null ? options.Equals(_options) : true;
    // With no tree cached, the stored filter options count as Remember.
    var isFilterOptionsEqual = filterOptions == ((TreeFilterOptions?)_apiTree?.FilterOptions ?? TreeFilterOptions.Remember);
    var isNodeObjectEqual = (nodeObject ?? new IdentifiableObject()).Equals(_nodeObject ?? new IdentifiableObject());
    // A null objectId skips the id comparison. Both ProcessTree overloads pass default, which is
    // null.
    if (pageNumber is 1 || pageNumber != _pageNumber + 1 || !isFilterEqual || !isNodeObjectEqual || !isOptionsEqual || !isFilterOptionsEqual || (objectId is not null && objectId != _objectId))
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Проверка на совпадение условий запроса
  /// </summary>
  private bool CheckConditionsEquality(IIdentifiableObject nodeObject, int? objectId, int pageNumber, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Remember | TreeFilterOptions.AtAnyLevel | TreeFilterOptions.AtThisLevel)
  {
    var isFilterEqual = string.IsNullOrEmpty(filterString)
      ? string.IsNullOrEmpty(filterString) && (string.IsNullOrEmpty(_apiTree?.FilterString))
      : filterString.Equals(_apiTree?.FilterString);
    var isFilterOptionsEqual = filterOptions == ((TreeFilterOptions?)_apiTree?.FilterOptions ?? TreeFilterOptions.Remember);
    var isNodeObjectEqual = (nodeObject ?? new IdentifiableObject()).Equals(_nodeObject ?? new IdentifiableObject());

    if (pageNumber is 1 || pageNumber != _pageNumber + 1 || !isFilterEqual || !isNodeObjectEqual || !isFilterOptionsEqual || (objectId is not null && objectId != _objectId))
    {
      return false;
    }
    return true;
  }

  private void MoveEnumeratorToStartPosition(int pageNumber, int pageSize)
  {
    // Example: pageNumber 3 and pageSize 20. The first MoveNext lands on element 0, and the loop
    // then moves 40 more times, so Current is element 40, the first item of page 3.
    int currentIndex = 1;

    TryToMoveNext();

    while (currentIndex <= pageSize * (pageNumber - 1) && TryToMoveNext())
    {
      currentIndex++;
    }
  }

  private bool TryToMoveNext()
  {
    try
    {
      // An exception from MoveNext is treated like reaching the end, which stops the skipping loop
      // early.
      return _enumerator?.MoveNext() ?? false;
    }
    catch (Exception)
    {
      return false;
    }
  }

  /// <summary>
  /// Возвращает список объектов по пагинации
  /// </summary>
  /// <returns>Список объектов по пагинации</returns>
  public PaginatedList<T> ProcessTree(ISession session, IIdentifiableObject nodeObject, int pageNumber, int pageSize, string filterString, TreeFilterOptions filterOptions, GetMeasureTree getTree, ProcessTreeNode processTreeNode)
  {
    if (!CheckConditionsEquality(nodeObject, default, pageNumber, filterString, filterOptions))
    {
      // On a mismatch the tree is ensured, the enumerator is reopened over the current node's
      // children and moved to the page start. Without this reopen, an earlier enumerator would
      // keep serving stale positions.
      EnsureTree(filterString, filterOptions, getTree);
      ITreeNode? treeCurrentNode = GetCurrentNode(session, nodeObject);
      _enumerator = (IEnumerator<TEnumerator>?)treeCurrentNode?.Children.GetEnumerator();
      MoveEnumeratorToStartPosition(pageNumber, pageSize);

      if (_enumerator == null)
      {
        return new PaginatedList<T>();
      }
      else if (_enumerator.Current is null)
      {
        return new PaginatedList<T>();
      }
    }
    return ProcessPagination(pageNumber, pageSize, processTreeNode);
  }

  /// <summary>
  /// Возвращает список объектов по пагинации
  /// </summary>
  /// <returns>Список объектов по пагинации</returns>
  public PaginatedList<T> ProcessTree(ISession session, IIdentifiableObject nodeObject, int pageNumber, int pageSize, TOptions options, string filterString, TreeFilterOptions filterOptions, GetTree getTree, ProcessTreeNode processTreeNode)
  {
    // This path also compares the options enum. A change here makes EnsureTree rebuild the tree
    // through getTree.
    if (!CheckConditionsEquality(nodeObject, default, pageNumber, filterString, options, filterOptions))
    {
      EnsureTree(filterString, filterOptions, options, getTree);
      ITreeNode? treeCurrentNode = GetCurrentNode(session, nodeObject);
      _enumerator = (IEnumerator<TEnumerator>?)treeCurrentNode?.Children.GetEnumerator();
      MoveEnumeratorToStartPosition(pageNumber, pageSize);

      if (_enumerator == null)
      {
        return new PaginatedList<T>();
      }
      else if (_enumerator.Current is null)
      {
        return new PaginatedList<T>();
      }
    }
    return ProcessPagination(pageNumber, pageSize, processTreeNode);
  }

  public PaginatedList<T> ProcessCustomEnumeratorTree(IIdentifiableObject nodeObject, int pageNumber, int pageSize, GetObjectListEnumerator getObjectListEnumerator, ProcessTreeNode processTreeNode)
  {
    // An empty filter is passed, so the stored enumerator is reused only if no tree is cached or
    // the cached tree's filter is null or empty.
    if (!CheckConditionsEquality(nodeObject, pageNumber, string.Empty))
    {
      _enumerator = getObjectListEnumerator(nodeObject);
      // The node is stored so the next call's equality check can tell whether the same node is
      // being paged.
      _nodeObject = nodeObject;
      MoveEnumeratorToStartPosition(pageNumber, pageSize);

      if (_enumerator == null)
      {
        return new PaginatedList<T>();
      }
      else if (_enumerator.Current is null)
      {
        return new PaginatedList<T>();
      }
    }
    return ProcessPagination(pageNumber, pageSize, processTreeNode);
  }

  public delegate ITree GetMeasureTree();
  public delegate IEnumerator<TEnumerator> GetObjectListEnumerator(IIdentifiableObject conceptAppointer);
  public delegate ITree GetTree(TOptions options);
  /// <summary>
  /// The callback reads the enumerator's current element and appends mapped items to the list. It
  /// must advance the ref counter, since ProcessPagination's page loop ends only on that counter or
  /// when the enumerator runs out.
  /// </summary>
  public delegate void ProcessTreeNode(IEnumerator<TEnumerator> enumerator, List<T> mappedNodes, string filterString, TreeFilterOptions filterOptions, ref int endIndex);

  /// <summary>
  /// The cached tree, live enumerator, last page number, node, options and object id persist across
  /// calls. They are what the equality checks compare against.
  /// </summary>
  private ITree? _apiTree;
  private IEnumerator<TEnumerator>? _enumerator;
  private int _pageNumber;
  private IIdentifiableObject? _nodeObject;
  private TOptions? _options;
  private int? _objectId;

  private List<IScopeData>? _identifiableObjects;
  private IIdentifiableObject? _requestSearchArea;
  private IComplexCondition? _requestCondition;
}
