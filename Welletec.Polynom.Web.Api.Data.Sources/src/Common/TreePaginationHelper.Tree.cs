using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Common;

public partial class TreePaginationHelper<T, TOptions, TEnumerator>
{
  /// <summary>
  /// Накладывает фильтр на дерево, если он отличается от текущего или дерево построено заново
  /// </summary>
  /// <remarks>Пустая строка фильтра снимает фильтр.</remarks>
  private void ApplyTreeFilters(string filterString, TreeFilterOptions filterOptions, bool isTreeRebuilt)
  {
    var apiFilterOptions = (Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions;
    if (!isTreeRebuilt && (filterString ?? string.Empty) == (_apiTree.FilterString ?? string.Empty) &&
        apiFilterOptions == _apiTree.FilterOptions)
    {
      return;
    }

    if (string.IsNullOrEmpty(filterString))
    {
      _apiTree.ClearFilter();
    }
    else
    {
      _apiTree.Filter(filterString, apiFilterOptions);
    }
  }

  /// <summary>
  /// Возвращает узел дерева для объекта (первое его вхождение); для пустого объекта - корень дерева
  /// </summary>
  private ITreeNode? GetCurrentNode(ISession session, IIdentifiableObject nodeObject)
  {
    if (nodeObject == null)
    {
      return _apiTree?.RootNode;
    }

    var apiObject = session.Objects.Get<IApiObject>(nodeObject.ToApiIdentifier());
    return apiObject == null ? null : _apiTree?.FindNodeRecursive(apiObject).FirstOrDefault();
  }
}
