using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Favorites;
using System.Collections.Generic;
using ClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions;
using ConceptClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptClassificationTreeOptions;
using PropDefClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.PropDefClassificationTreeOptions;
using ILinkable = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ITree = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр дерева.
    /// </summary>
    public interface ITreeRegistry
    {
        /// <summary>
        /// Создание дерева с концами связей по обертке связи.
        /// </summary>
        /// <param name="wrapperLinkable">Объект обертки связи</param>
        /// <param name="options">Параметры</param>
        /// <param name="showMultiplicities">Отображаемые классифицирование мультипликации концов связи</param>
        LinkableEndsTree CreateLinkableEndsTree(ILinkable wrapperLinkable, LinkDefClassificationTreeOptions options,
            ISet<LinkEndMultiplicity> showMultiplicities = null);


        /// <summary>
        /// Создание дерева с концами связей.
        /// </summary>
        /// <param name="options">Параметры</param>
        /// <param name="showMultiplicities">Отображаемые классифицирование мультипликации концов связи</param>
        LinkableEndsTree CreateLinkableEndsTree(IEnumerable<IPropertyOwnerScope> propertyOwnerScopes,
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None,
            ISet<LinkEndMultiplicity> showMultiplicities = null);

        /// <summary>
        /// Создание дерева связей по обертке связи.
        /// Объекты дерева соответствуют назначениям и не подлежат добавлению и удалению через objectMdm.
        /// Для связи по маске с правой стороны дерево элементов соответствует левой части связи.
        /// Для связи по классу с обеих сторон дерево элементов соответствует левой части связи.
        /// Для связи по элементам дерево соответствует оригиналу с элементами NextLink группируются в папку с именем DisplayPath.
        /// на уровне объекта добавлен интерфейс IApiObject
        /// </summary>
        /// <param name="wrapperLinkable">Объект обертки</param>
        /// <param name="options">Параметры</param>
        ElementLinksTree CreateElementLinksTree(ILinkable wrapperLinkable,
            ElementLinksTreeOptions options = ElementLinksTreeOptions.None);

        /// <summary>
        /// Создание дерева связей.
        /// Объекты дерева соответствуют назначениям и не подлежат добавлению и удалению через objectMdm.
        /// Для связи по маске с правой стороны дерево элементов соответствует левой части связи.
        /// Для связи по классу с обеих сторо дерево элементов соответствует левой части связи.
        /// Для связя по элементам дерево соответствует оригинал с элементами NextLink группируются в папку с именем DisplayPath.
        /// на уровне объекта добавлен интерфейс IApiObject
        /// </summary>
        /// <param name="propertyOwnerScopes">Зоны безопасности</param>
        ElementLinksTree CreateElementLinksTree(IEnumerable<IPropertyOwnerScope> propertyOwnerScopes,
            IEnumerable<ILinkDefinitionEnd> linkDefinitionEnds = null,
            ElementLinksTreeOptions options = ElementLinksTreeOptions.None);

        /// <summary>
        /// Создает дерево классификации понятия.
        /// </summary>
        /// <param name="options">Параметры</param>
        ConceptClassificationTree CreateConceptClassificationTree(
            ConceptClassificationTreeOptions options = ConceptClassificationTreeOptions.ShowNameAndDescription);

        /// <summary>
        /// Создает дерево классификатора справочника.
        /// </summary>
        /// <param name="options">Параметры</param>
        ClassificationTree CreateClassificationTree(ClassificationTreeOptions options = ClassificationTreeOptions.Default);

        /// <summary>
        /// Создает дерево классификатора формул.
        /// </summary>
        /// <param name="options">Параметры</param>
        FormulaTree CreateFormulaTree(
            FormulaTreeOptions options = FormulaTreeOptions.ShowFormulas);

        /// <summary>
        /// Создает дерево источника свойств понятия.
        /// </summary>
        /// <param name="scopes">Зоны безопасноти</param>
        /// <param name="options">Параметры</param>
        /// <param name="exceptConcepts">Исключаемые понятия</param>
        /// <param name="allowedPropertyTypes">Допустимые типы свойств</param>
        ConceptPropertySourceTree CreateConceptPropertySourceTree(
            IEnumerable<IPropertyOwnerScope> scopes = null,
            ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.None,
            IEnumerable<IConcept> exceptConcepts = null,
            IEnumerable<PropertyType> allowedPropertyTypes = null
        );

        /// <summary>
        /// Создает дерево видов связей.
        /// </summary>
        /// <param name="options">Параметры</param>
        /// <param name="showMultiplicities">Отображаемые классифицирование мультипликации концов связи</param>
        LinkDefClassificationTree CreateLinkDefClassificationTree(
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity> showMultiplicities = null);

        /// <summary>
        /// Создает дерево классификации названия свойств.
        /// </summary>
        /// <param name="options">Параметры</param>
        /// <param name="allowedPropertyTypes">Допустимые типы свойств</param>
        PropDefClassificationTree CreatePropDefClassificationTree(
            PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None,
            IEnumerable<PropertyType> allowedPropertyTypes = null);

        /// <summary>
        /// Создает дерево классификатора зоны безопасности.
        /// </summary>
        /// <param name="scopes">Области свойств, элементы которых будут отражены в дереве</param>
        /// <param name="options">Параметры</param>
        ScopeClassificationTree CreateScopeClassificationTree(IEnumerable<IPropertyOwnerScope> scopes,
            ClassificationTreeOptions options = ClassificationTreeOptions.ShowElements);

        /// <summary>
        /// Возвращает дерево зоны безопасности.
        /// </summary>
        /// <param name="kind">Вид дерева</param>
        /// <param name="linkDefinitionEnd">Конец связи определения</param>
        /// <param name="options">Опции</param>
        ScopeTree CreateScopeTree(ScopeTreeKind kind, ILinkDefinitionEnd linkDefinitionEnd = null,
            ScopeTreeOptions options = ScopeTreeOptions.Default);

        /// <summary>
        /// Возвращает коллекцию деревьев зоны безопасности.
        /// </summary>
        /// <param name="options">Опции</param>
        IEnumerable<ScopeTree> GetScopeTrees(ScopeTreeOptions options);

        /// <summary>
        /// Найти котнителна элемента дерева.
        /// </summary>
        /// <param name="tree">Дерево</param>
        /// <param name="location">Путь</param>
        TreeElement FindTreeElement(ITree tree, string location);

        /// <summary>
        /// Найти котнителна элемента дерева.
        /// </summary>
        /// <param name="tree">Дерево</param>
        /// <param name="identificable">Индетифицируемый объект</param>
        IList<TreeElement> FindTreeElements(ITree tree,
            IIdentificable identificable
        );

        /// <summary>
        /// Возвращает дерево избранного для запрашиваемого каталога безопасности.
        /// </summary>
        /// <param name="favoritesCatalogFromSecurity">Каталог избранного для запрашиваемого каталога безопасности</param>
        /// <param name="options">Опции</param>
        IFavoritesTree GetFavoritesTree(
            IFavoritesCatalogFromSecurity favoritesCatalogFromSecurity,
            FavoritesTreeOptions options = FavoritesTreeOptions.ShowFavorites);

        /// <summary>
        /// Найти котнителна элемента дерева.
        /// </summary>
        /// <param name="treeElement">Корень</param>
        /// <param name="identificable">Индетифицируемый объект</param>
        IList<TreeElement> FindTreeElements(TreeElement treeElement,
            IIdentificable identificable
        );
    }
}
