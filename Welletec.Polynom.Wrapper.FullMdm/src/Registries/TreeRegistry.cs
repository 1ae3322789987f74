/*
 * Builds the tree objects for link ends, element links, concepts, classifiers, formulas, concept
 * property sources, link and property definitions, scopes and favorites, and finds elements inside
 * trees once they are built. Each factory method takes options and wrapper objects of this layer,
 * converts the options to the core enums (through EnumConverter or the private converters at the
 * end), unwraps scopes and link ends through their Wrapper* properties, and constructs the tree
 * around a registry and a subscriptions manager. The only state is the registry field set in the
 * constructor. No method needs another to be called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Favorites;
using ClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions;
using ConceptClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptClassificationTreeOptions;
using PropDefClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.PropDefClassificationTreeOptions;
using FavoritesTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.FavoritesTreeOptions;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ITree = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree;
using ILinkable = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;
using IFavoritesCatalog = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog;
// ReSharper disable InconsistentNaming

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Расширяет штатный ВУС методами фабрики деревьев
    /// </summary>
    public class TreeRegistry : ITreeRegistry
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="registry"></param>
        public TreeRegistry(IFullMdmRegistry registry)
        {
            // The registry is not null-checked. A null registry only shows up later, as a
            // NullReferenceException on the first method that reads through rw.
            rw = registry;
        }

        /// <summary>
        /// Метод создает дерево концов и деревьев связи, которые можно подключить
        /// </summary>
        /// <param name="wrapperLinkable">Объект-владелец связи. Может принимать значения оболочки ссылки на владельца или IPropertyOwner, для которого хранятся связи.</param>
        /// <param name="options">Параметры отображения дерева.</param>
        /// <param name="showMultiplicities">Параметры включения дополнительных узлов по кратности.</param>
        public LinkableEndsTree CreateLinkableEndsTree(
          ILinkable wrapperLinkable,
          LinkDefClassificationTreeOptions options,
          ISet<LinkEndMultiplicity> showMultiplicities = null
        )
        {
            // A linkable with no linked element that is not an IPropertyOwner becomes null here and
            // is still passed inside the array to CreateFixedPropertyOwnerScope. ILinkable.LinkedElement
            // takes precedence, as in CreateElementLinksTree.
            var linkableElement = wrapperLinkable?.LinkedElement ?? wrapperLinkable as IPropertyOwner;
            // Wrapping the single element in a fixed owner scope lets this overload use the same
            // LinkableEndsTree constructor as the scope-list overload, which takes scopes rather
            // than owners.
            var fixedPropertyOwnerScope = rw.PropertiesModelRegistry.ScopesPackageRegistry.CreateFixedPropertyOwnerScope(new[] { linkableElement });
            // The array is typed with the properties-layer IPropertyOwnerScope, not this layer's
            // alias of the same name, because the tree constructor takes the underlying scope
            // type.
            var propertyOwnerScopes = new Properties.Extensions.Model.Scopes.IPropertyOwnerScope[] { fixedPropertyOwnerScope };
            // Only this flag of the options is read by this overload. Other bits, such as
            // ShowLinkDefinitionEnds, have no effect on a linkable-ends tree.
            var onlyWithCompatibilityCondition = options.HasFlag(LinkDefClassificationTreeOptions.ShowOnlyLinksWithCompatibilityConditions);

            LinkableEndsTree linkDefClassificationTreeUI = new LinkableEndsTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                propertyOwnerScopes,
                onlyWithCompatibilityCondition
            );

            // Called without a null check because SetShowMultiplicities returns early on null. A
            // null argument leaves the tree's hidden-multiplicity setting untouched, the same
            // outcome as the guarded call in the scope-list overload.
            SetShowMultiplicities(linkDefClassificationTreeUI, showMultiplicities);

            return linkDefClassificationTreeUI;
        }

        /// <summary>
        /// Метод создает дерево концов и деревьев связи, которые можно подключить
        /// </summary>
        /// <param name="propertyOwnerScopes">Список областей, на основе которых создается дерево</param>
        /// <param name="options">Параметры отображения дерева.</param>
        /// <param name="showMultiplicities">Параметры включения дополнительных узлов по кратности.</param>
        public LinkableEndsTree CreateLinkableEndsTree(
            IEnumerable<IPropertyOwnerScope> propertyOwnerScopes,
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None,
            ISet<LinkEndMultiplicity> showMultiplicities = null
            )
        {
            // Select throws ArgumentNullException at once if propertyOwnerScopes is null. The
            // query is lazy, so WrapperPropertyOwnerScope is read, and scopes without a wrapper
            // are dropped, only when the tree enumerates it. A null element in the caller's
            // sequence throws NullReferenceException at that point.
            IEnumerable<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope> propertyOwnerWrapperScopes = propertyOwnerScopes
              .Select(scopeId =>  scopeId.WrapperPropertyOwnerScope)
              .Where(t => t != null);
            // Same flag test as in the single-linkable overload; the other option bits are
            // ignored.
            var onlyWithCompatibilityCondition = options.HasFlag(LinkDefClassificationTreeOptions.ShowOnlyLinksWithCompatibilityConditions);

            var linkDefClassificationTreeUI = new LinkableEndsTree(
              rw.PropertiesModelRegistry,
              rw.ObjectSpace.SubscriptionsManager,
              propertyOwnerWrapperScopes,
              onlyWithCompatibilityCondition
            );

            // The guard does not change the outcome, since SetShowMultiplicities also does nothing
            // on null.
            if (showMultiplicities != null)
                SetShowMultiplicities(linkDefClassificationTreeUI, showMultiplicities);

            return linkDefClassificationTreeUI;
        }

        /// <summary>
        /// Метод создает дерево исходящих и входящих связей для элемента
        /// </summary>
        /// <param name="wrapperLinkable">Элемент, исходящие и входящие связи которого отображаем (этот объект или <see cref="ILinkable.LinkedElement"/>)</param>
        /// <param name="options">Параметры настройки дерева</param>
        public ElementLinksTree CreateElementLinksTree(
            ILinkable wrapperLinkable,
            ElementLinksTreeOptions options = ElementLinksTreeOptions.None
        )
        {
            // Same resolution as in CreateLinkableEndsTree: the linked element if present,
            // otherwise the linkable itself if it is an owner, otherwise null.
            var modelObject = wrapperLinkable?.LinkedElement ?? wrapperLinkable as IPropertyOwner;
            var fixedPropertyOwnerScope = rw.PropertiesModelRegistry.ScopesPackageRegistry.CreateFixedPropertyOwnerScope(new[] { modelObject });
            var propertyOwnerScopes = new Properties.Extensions.Model.Scopes.IPropertyOwnerScope[] { fixedPropertyOwnerScope };
            // The tree takes the core options type, so this layer's flags pass through
            // EnumConverter first.
            var coreOptions = EnumConverter.FromElementLinksTreeOptions(options);

            // Null link ends here matches what the scope-list overload passes when its
            // linkDefinitionEnds argument is left out.
            return new ElementLinksTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                propertyOwnerScopes,
                null,
                coreOptions
            );
        }

        /// <summary>
        /// Метод создает дерево исходящих и входящих связей для элемента
        /// </summary>
        /// <param name="propertyOwnerScopes">Список областей, на основе которых создается дерево</param>
        /// <param name="linkDefinitionEnds">Концы связи, для которых ищем валидные входящие и исходящие связи</param>
        /// <param name="options">Параметры настройки дерева</param>
        public ElementLinksTree CreateElementLinksTree(
            IEnumerable<IPropertyOwnerScope> propertyOwnerScopes,
            IEnumerable<ILinkDefinitionEnd> linkDefinitionEnds = null,
            ElementLinksTreeOptions options = ElementLinksTreeOptions.None
        )
        {
            // Stays null when no link ends are given, so the tree receives null rather than an
            // empty sequence. An empty input sequence, by contrast, is passed on as an empty
            // query.
            IEnumerable<Properties.Extensions.Model.Links.ILinkDefinitionEnd> wrapperLinkDefinitionEnds = null;
            var propertyOwnerWrapperScopes = propertyOwnerScopes
              .Select(scopeId => scopeId.WrapperPropertyOwnerScope)
              .Where(t => t != null);
            if (linkDefinitionEnds != null)
            {
                // Ends whose WrapperLinkDefinitionEnd is null are filtered out lazily, like the
                // scopes above. A null element in linkDefinitionEnds itself throws
                // NullReferenceException when the tree runs the query.
                wrapperLinkDefinitionEnds = linkDefinitionEnds.Select(data => data.WrapperLinkDefinitionEnd)
                    .Where(linkDefinitionEnd => linkDefinitionEnd != null);
            }

            var coreOptions = EnumConverter.FromElementLinksTreeOptions(options);

            return new ElementLinksTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                propertyOwnerWrapperScopes,
                wrapperLinkDefinitionEnds,
                coreOptions
            );
        }

        /// <summary>
        /// Метод создает дерево классификации понятий
        /// </summary>
        /// <param name="options">Параметры настройки дерева</param>
        public ConceptClassificationTree CreateConceptClassificationTree(
            ConceptClassificationTreeOptions options = ConceptClassificationTreeOptions.ShowNameAndDescription
        )
        {
            // The concept manager comes from the concepts package of the same properties registry
            // that is passed first, so both arguments refer to one model.
            var coreOptions = EnumConverter.FromConceptClassificationTreeOptions(options);
            return new ConceptClassificationTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                rw.PropertiesModelRegistry.ConceptsPackageRegistry.ConceptManager,
                coreOptions
            );
        }

        /// <summary>
        /// Создает дерево выбранного классификатора
        /// </summary>
        public ClassificationTree CreateClassificationTree(
            ClassificationTreeOptions options = ClassificationTreeOptions.Default)
        {
            var coreOptions = EnumConverter.FromClassificationTreeOptions(options);
            // The tree receives the registry's whole AllStandardReferences collection; no single
            // classifier is picked in this method.
            return new ClassificationTree(
                    rw.PropertiesModelRegistry,
                    rw.ObjectSpace.SubscriptionsManager,
                    rw.PropertiesModelRegistry.StandardReferencesPackageRegistry.AllStandardReferences,
                    coreOptions
                );
        }

        /// <summary>
        /// Метод создает дерево каталога формул
        /// </summary>
        public FormulaTree CreateFormulaTree(
            FormulaTreeOptions options = FormulaTreeOptions.ShowFormulas)
        {
            var coreOptions = EnumConverter.FromFormulaTreeOptions(options);

            // Built over the formula catalog of the formulas package registry, with options
            // converted as in the other trees.
            return new FormulaTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                rw.PropertiesModelRegistry.FormulasPackageRegistry.FormulaCatalog,
                coreOptions
            );
        }

        /// <summary>
        /// Метод создает дерево источников свойств понятий
        /// </summary>
        /// <param name="scopes">Список областей, на основе которых создается дерево источников свойств</param>
        /// <param name="options">Параметры настройки дерева источников свойств</param>
        /// <param name="exceptConcepts">Список исключаемых при отображении понятий</param>
        /// <param name="allowedPropertyTypes">Список отображаемых типов свойств</param>
        public ConceptPropertySourceTree CreateConceptPropertySourceTree(
            IEnumerable<IPropertyOwnerScope> scopes = null,
            ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.None,
            IEnumerable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept> exceptConcepts = null,
            IEnumerable<PropertyType> allowedPropertyTypes = null
        )
        {
            // The options are converted before the optional lists, so an unconvertible option
            // fails before any list is built.
            var coreOptions = EnumConverter.FromConceptPropertySourcesTreeOptions(options);
           // Stays null when exceptConcepts is null, and the tree then receives null rather than
           // an empty list.
           List<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept> wrapperConceptExceptConcepts = null;
            if (exceptConcepts != null)
            {
                // ToList copies the wrapper concepts once, at creation. Unlike the lazy scope
                // queries, later changes to exceptConcepts are not seen, and null WrapperConcept
                // values are kept in the list.
                wrapperConceptExceptConcepts = exceptConcepts.Select(data => data.WrapperConcept).ToList();
            }
            ISet<PropertyDefinitionType> wrapperAllowedPropertyTypes = null;
            if (allowedPropertyTypes != null)
            {
                // A HashSet collapses duplicates. For example, three input types that convert to
                // two distinct core values give a set of two. When allowedPropertyTypes is null
                // the set stays null, which differs from an empty set.
                wrapperAllowedPropertyTypes = new HashSet<PropertyDefinitionType>(allowedPropertyTypes.Select(EnumConverter.FromPropertyType));
            }
            // Scopes are not a constructor argument for this tree; they are added afterwards
            // through its ItemsSource.
            var tree = new ConceptPropertySourceTree(
              rw.PropertiesModelRegistry,
              rw.ObjectSpace.SubscriptionsManager,
              coreOptions,
                wrapperConceptExceptConcepts,
                wrapperAllowedPropertyTypes
            );

            // With null scopes nothing is added, and the items source keeps whatever it starts
            // with; an empty sequence adds nothing either.
            if (scopes != null)
            {
                // Same lazy unwrap-and-filter as in the other scope-taking methods; scopes without
                // a wrapper scope are skipped.
                tree.ItemsSource.AddScopes(scopes
                  .Select(scopeId => scopeId.WrapperPropertyOwnerScope)
                  .Where(t => t != null)
                );
            }

            return tree;
        }

        /// <summary>
        /// Метод создает дерево классификации определений связей
        /// </summary>
        /// <param name="options">Параметры настройки дерева</param>
        /// <param name="showMultiplicities">Параметры включения дополнительных узлов по кратности</param>
        public LinkDefClassificationTree CreateLinkDefClassificationTree(
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None,
            ISet<LinkEndMultiplicity> showMultiplicities = null
        )
        {
            // The compatibility flag goes into the constructor, while ShowLinkDefinitionEnds is
            // applied by the object initializer after the constructor has run.
            var onlyWithCompatibilityCondition = options.HasFlag(LinkDefClassificationTreeOptions.ShowOnlyLinksWithCompatibilityConditions);

            // The tree is built over the whole link-definition catalog of the links package, not
            // over scopes as in CreateLinkableEndsTree.
            var catalog = rw.PropertiesModelRegistry.LinksPackageRegistry.LinkDefCatalog;

            var linkDefClassificationTreeUI = new LinkDefClassificationTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                catalog,
                onlyWithCompatibilityCondition
            )
            {
                ShowLinkDefinitionEnds = options.HasFlag(LinkDefClassificationTreeOptions.ShowLinkDefinitionEnds)
            };
        
            // Without showMultiplicities the tree keeps its own HideMultiplicity value.
            if (showMultiplicities != null)
                SetShowMultiplicities(linkDefClassificationTreeUI, showMultiplicities);

            return linkDefClassificationTreeUI;
        }

        /// <summary>
        /// Метод создает дерево классификации описаний свойств
        /// </summary>
        /// <param name="options">Параметры настройки дерева</param>
        /// <param name="allowedPropertyTypes">Список типов свойств, которые необходимо отображать</param>
        public PropDefClassificationTree CreatePropDefClassificationTree(
            PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None,
            IEnumerable<PropertyType> allowedPropertyTypes = null
        )
        {
            // Same option and property-type conversion as in CreateConceptPropertySourceTree,
            // without concept exclusion or scopes.
            var coreOptions = EnumConverter.FromPropDefClassificationTreeOptions(options);
            ISet<PropertyDefinitionType> wrapperAllowedPropertyTypes = null;
            if (allowedPropertyTypes != null)
            {
                // Duplicates collapse in the HashSet; null input gives a null set, not an empty
                // one.
                wrapperAllowedPropertyTypes = new HashSet<PropertyDefinitionType>(allowedPropertyTypes.Select(EnumConverter.FromPropertyType));
            }
            var propDefClassificationTreeUI = new PropDefClassificationTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                coreOptions,
                wrapperAllowedPropertyTypes
            );
            return propDefClassificationTreeUI;
        }

        /// <summary>
        /// Метод создает дерево классификации для списка областей, переданного в параметрах метода
        /// </summary>
        /// <param name="scopes">Список областей, на основе которых создается дерево источников свойств</param>
        /// <param name="options">Параметры настройки дерева</param>
        public ScopeClassificationTree CreateScopeClassificationTree(
            IEnumerable<IPropertyOwnerScope> scopes,
            ClassificationTreeOptions options = ClassificationTreeOptions.ShowElements
        )
        {
            // The default here is ShowElements rather than Default as in CreateClassificationTree;
            // both go through the same converter.
            var coreOptions = EnumConverter.FromClassificationTreeOptions(options);

            var tree = new ScopeClassificationTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                coreOptions
            );
            // Unlike CreateConceptPropertySourceTree, scopes are required here. A null scopes
            // makes Select throw ArgumentNullException after the tree is already constructed.
            tree.ItemsSource.AddScopes(
                scopes
                    .Select(scopeId => scopeId.WrapperPropertyOwnerScope)
                    .Where(t => t != null)
            );

            return tree;
        }

        /// <summary>
        /// Создает дерево областей
        /// </summary>
        /// <param name="kind">Вид дерева областей</param>
        /// <param name="linkDefinitionEnd">Конец связи. Необходим, чтобы корректно отображать области, связанные связями. В остальных случаях игнорируется. </param>
        /// <param name="options">Параметры, которые будут применяться к создаваемому дереву</param>
        public ScopeTree CreateScopeTree(
            ScopeTreeKind kind,
            ILinkDefinitionEnd linkDefinitionEnd = null,
            ScopeTreeOptions options = ScopeTreeOptions.Default)
        {
            // Uses the private ToCoreOptions, which copies only three flags, whereas GetScopeTrees
            // converts the same enum with EnumConverter.FromScopeTreeOptions.
            var coreOptions = ToCoreOptions(options);
            // Throws ArgumentOutOfRangeException for any kind other than the three mapped ones,
            // after the options are converted and before a tree is built.
            var coreKind = ToCoreKind(kind);

            var tree = new ScopeTree(
                rw.PropertiesModelRegistry,
                rw.ObjectSpace.SubscriptionsManager,
                coreKind,
                coreOptions
                );

            // The link end is assigned to the tree's manager after construction; when it is null
            // the manager's LinkDefinitionEnd is left as the constructor set it.
            if (linkDefinitionEnd != null)
            {
                tree.Manager.LinkDefinitionEnd = linkDefinitionEnd.WrapperLinkDefinitionEnd;
            }

            return tree;
        }

        /// <summary>
        /// Создает список деревьев областей (кроме деревьев <see cref="ScopesTreeViewKind.Specifies"/> и <see cref="ScopesTreeViewKind.ReferencedScopes"/>)
        /// </summary>
        /// <param name="options">Параметры, которые будут применяться к создаваемым деревьям</param>
        public IEnumerable<ScopeTree> GetScopeTrees(
            ScopeTreeOptions options)
        {
            // The result is a lazy query, so each enumeration constructs new ScopeTree instances,
            // one per remaining tree-view type, and enumerating twice gives two separate sets of
            // trees. Specifies is excluded here even though CreateScopeTree builds it for
            // ManagedScopes. This method and GetFavoritesTree take SubscriptionsManager from the
            // registry itself, the others from its ObjectSpace.
            return rw.PropertiesModelRegistry.ScopesPackageRegistry.TreeViewTypes
                .Where(item => item.Kind != ScopesTreeViewKind.Specifies && item.Kind != ScopesTreeViewKind.ReferencedScopes)
                .Select(
                scopesTreeViewType => new ScopeTree(
                    rw.PropertiesModelRegistry,
                    rw.SubscriptionsManager,
                    scopesTreeViewType.Kind,
                    EnumConverter.FromScopeTreeOptions(options)
                    )
                );
        }

        /// <summary>
        /// Метод возвращает элемент дерева переданный в параметрах метода
        /// </summary>
        /// <param name="tree">Дерево, в котором ищем элемент</param>
        /// <param name="location">Местоположение объекта</param>
        public TreeElement FindTreeElement(ITree tree, string location)
        {
            IModelObject modelObject;
            TreeElement treeElement;
            // The lookup path depends on the string. A string the helper accepts as a location is
            // parsed into a Location and resolved by the tree directly. Any other string is first
            // resolved to a model object, which the tree then locates.
            var locationHelper = new LocationHelper(rw);
            if (locationHelper.IsPolynomLocation(location))
            {
                var polynomLocation = new Location(location, rw.PropertiesModelRegistry);
                treeElement = tree.EnsureTreeElementByLocation(polynomLocation);
                // The model object is read from the found node. It is null when no node is found
                // or when the node's object is not an IModelObject, and in that case the liveness
                // check below is skipped.
                modelObject = treeElement?.NodeObject as IModelObject;
            }
            else
            {
                // Here the object is resolved first, and the tree is asked to ensure an element
                // for it, even if the lookup yields null.
                modelObject = locationHelper.GetLocationableObject(location);
                treeElement = tree.EnsureTreeElement(modelObject);
            }

            // An object that is found but no longer alive gives null even when a tree element
            // exists. Without a model object, treeElement is returned as it is, which may itself
            // be null.
            if (modelObject != null && !modelObject.IsAlive)
                return null;
            return treeElement;
        }

        /// <summary>
        /// Метод возвращает найденные элементы дерева
        /// </summary>
        /// <param name="tree">Дерево, в котором ищем элемент</param>
        /// <param name="identificable">Объект, который хотим найти в дереве</param>
        public IList<TreeElement> FindTreeElements(ITree tree, IIdentificable identificable)
        {
            // A null identificable gives null, not an empty list, so callers get null from this
            // check as well as from a non-CoreTree tree.
            if (identificable == null)
                return null;

            // The search needs a CoreTree; any other ITree implementation gives null. It starts at
            // tree.RootNode.
            var coreTree = tree as CoreTree;
            return coreTree?.GetChildTreeElementsWithThatInnerObject(tree.RootNode, identificable);
        }

        /// <summary>
        /// Метод возвращает найденные элементы дерева
        /// </summary>
        /// <param name="treeElement">Элемент, в котором ищем</param>
        /// <param name="identificable">Объект, который хотим найти в дереве</param>
        public IList<TreeElement> FindTreeElements(TreeElement treeElement, IIdentificable identificable)
        {
            if (identificable == null)
                return null;

            // treeElement is not null-checked, so a null element throws NullReferenceException
            // here. The search starts at the given element instead of the root.
            var coreTree = treeElement.Tree as CoreTree;
            return coreTree?.GetChildTreeElementsWithThatInnerObject(treeElement, identificable);
        }

        /// <summary>
        /// Метод создает дерево избранного
        /// </summary>
        /// <param name="favoritesCatalogFromSecurity">Каталог избранного</param>
        /// <param name="options">Параметры настройки дерева</param>
        public IFavoritesTree GetFavoritesTree(IFavoritesCatalogFromSecurity favoritesCatalogFromSecurity, FavoritesTreeOptions options = FavoritesTreeOptions.ShowFavorites)
        {
            // Favorites are the only tree here built on the security model registry rather than
            // the properties model registry.
            var coreOptions = EnumConverter.FromFavoritesTreeOptions(options);
            var favoritesTree = new FavoritesTree(
                rw.PropertiesModelRegistry.SecurityModelRegistry,
                rw.SubscriptionsManager,
                favoritesCatalogFromSecurity as IFavoritesCatalog,
                coreOptions);
            // The result is what the registry's Factory returns for the built tree, not
            // favoritesTree itself.
            return rw.Factory.CreateFavoritesTree(favoritesTree);
        }

        /// <summary>
        /// Turns the set of multiplicities to show into the complement the tree stores as
        /// HideMultiplicity. Each LinkEndMultiplicity maps to one flag: One to ForwardOne,
        /// ZeroOrOne to ForwardOneOrZero, OneOrMany to ReverseOne, and ZeroOrMany to
        /// ReverseOneOrZero.
        /// </summary>
        private void SetShowMultiplicities(LinkDefClassificationTree tree, IEnumerable<LinkEndMultiplicity> multiplicities)
        {
            // Starts with all four flags set, meaning every multiplicity is hidden. Each requested
            // multiplicity clears exactly one flag.
            var linkDefinitionEndMultiplicity = LinkDefinitionEndMultiplicity.ForwardOne 
                                                | LinkDefinitionEndMultiplicity.ForwardOneOrZero
                                                | LinkDefinitionEndMultiplicity.ReverseOne 
                                                | LinkDefinitionEndMultiplicity.ReverseOneOrZero;
            // Null leaves HideMultiplicity untouched. An empty set, by contrast, reaches the
            // assignment with all four flags still set and so hides all of them.
            if (multiplicities == null)
                return;

            foreach (var multiplicity in multiplicities)
            {
                // Example: {One, ZeroOrMany} clears ForwardOne and ReverseOneOrZero, leaving
                // ForwardOneOrZero | ReverseOne hidden. A duplicate clears the same flag again and
                // changes nothing.
                switch (multiplicity)
                {
                    case LinkEndMultiplicity.One:
                        linkDefinitionEndMultiplicity &= ~LinkDefinitionEndMultiplicity.ForwardOne;
                        break;
                    case LinkEndMultiplicity.ZeroOrOne:
                        linkDefinitionEndMultiplicity &= ~LinkDefinitionEndMultiplicity.ForwardOneOrZero;
                        break;
                    case LinkEndMultiplicity.OneOrMany:
                        linkDefinitionEndMultiplicity &= ~LinkDefinitionEndMultiplicity.ReverseOne;
                        break;
                    case LinkEndMultiplicity.ZeroOrMany:
                        linkDefinitionEndMultiplicity &= ~LinkDefinitionEndMultiplicity.ReverseOneOrZero;
                        break;
                    default:
                        // An unlisted value throws before the assignment below, so the tree keeps
                        // its previous setting even if earlier elements were valid.
                        throw new ArgumentOutOfRangeException(nameof(multiplicity));
                }
            }

            // Assigned once after the loop, so the tree sees only the final combined mask.
            tree.HideMultiplicity = linkDefinitionEndMultiplicity;
        }

        private ScopesTreeViewOptions ToCoreOptions(ScopeTreeOptions treeOptions)
        {
            // Starts from None, so an input with none of the three flags below converts to None.
            var result = ScopesTreeViewOptions.None;

            // Only these three flags are carried across; any other bit in treeOptions is dropped.
            // Example: ShowMembers | ShowGroups gives ShowMembers | ShowGroups.
            if (treeOptions.HasFlag(ScopeTreeOptions.ShowMembers))
                result |= ScopesTreeViewOptions.ShowMembers;

            if (treeOptions.HasFlag(ScopeTreeOptions.ShowCatalogs))
                result |= ScopesTreeViewOptions.ShowCatalogs;

            if (treeOptions.HasFlag(ScopeTreeOptions.ShowGroups))
                result |= ScopesTreeViewOptions.ShowGroups;

            return result;
        }

        private ScopesTreeViewKind ToCoreKind(ScopeTreeKind kind)
        {
            // Only three kinds are mapped, and ManagedScopes maps to Specifies, the kind
            // GetScopeTrees leaves out. Any other value throws.
            switch (kind)
            {
                case ScopeTreeKind.ManagedScopes:
                    return ScopesTreeViewKind.Specifies;
                case ScopeTreeKind.Concepts:
                    return ScopesTreeViewKind.Concepts;
                case ScopeTreeKind.References:
                    return ScopesTreeViewKind.References;
                default:
                    throw new ArgumentOutOfRangeException(nameof(kind));
            }
        }

        /// <summary>
        /// Set once in the constructor and never reassigned in this class; every factory and lookup
        /// method reads through it.
        /// </summary>
        IFullMdmRegistry rw;
    }
}
