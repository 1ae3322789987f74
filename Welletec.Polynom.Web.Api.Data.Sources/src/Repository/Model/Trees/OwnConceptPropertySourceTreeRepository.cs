/*
 * Builds a paged tree of the concepts appointed to one concept appointer. The pagination helper
 * gets its enumerator from GetOwnConceptPropertySourceTreeEnumerator and calls
 * ProcessOwnConceptPropertySourceItem for each concept it includes. That callback builds a concept
 * node with MapNode. Each concept node holds one child per property source, and a property source
 * of nested type gets a child for each nested wrapper. Node ObjectIds come from two counter fields
 * on the repository instance, so numbering continues across calls on the same instance. The real
 * object identities are kept in each node's NodeObject.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees;

public class OwnConceptPropertySourceTreeRepository(
    ILogger<OwnConceptPropertySourceTreeRepository> logger,
    ISession session) : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>(session), IOwnConceptPropertySourceTreeRepository
{
    public ILogger<OwnConceptPropertySourceTreeRepository> Logger { get; } = logger;

    /// <summary>
    /// The ClassificationTreeOptions type argument is used only to fill the helper's generic
    /// signature; no options are passed by this class.
    /// </summary>
    private TreePaginationHelper<IConceptTreeNode, ClassificationTreeOptions, IAppointedConcept> _paginationHelper = new();

    /// <summary>
    /// Sequence number for concept nodes; it is incremented once per mapped concept and never reset
    /// here.
    /// </summary>
    private int _conceptNumberOwnConceptPropertySource;

    /// <summary>
    /// Sequence number for property and nested-property nodes; it is independent of the concept
    /// counter, so a concept node and a property node can share an ObjectId.
    /// </summary>
    private int _propertyNumberOwnConceptPropertySource;

    public IEnumerator<IAppointedConcept> GetOwnConceptPropertySourceTreeEnumerator(IIdentifiableObject? conceptAppointer)
    {
        // A null appointer is replaced by a new IdentifiableObject before lookup; if the session
        // finds no appointer, DataNotFoundException.ConceptAppointer is thrown.
        var conceptAppointerApi = Session.Objects.Get<IConceptAppointer>(CreateApiIdentifier(conceptAppointer ?? new IdentifiableObject())) ??
            throw DataNotFoundException.ConceptAppointer();

        return conceptAppointerApi.AllAppointedConcepts.GetEnumerator();
    }

    /// <summary>
    /// Создание сущности дерева владения концепт-свойство
    /// </summary>
    /// <param name="currentItem">Сущность дерева</param>
    /// <param name="filterString">Строка фильтрации</param>
    /// <param name="filterOptions">Опции фильтрации</param>
    /// <returns>Узел дерева концепта</returns>
    private ConceptTreeNode MapNode(IAppointedConcept currentItem, string? filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Default)
    {
        // Example on a fresh instance: the first concept gets ObjectId 1 and its two properties
        // get 1 and 2; the next concept then gets 2 and its property gets 3.
        _conceptNumberOwnConceptPropertySource++;
        var concept = currentItem.Concept;
        // The Parent of a concept node is always a fixed object with ObjectId 1 and type Concept.
        // NodeObject carries the concept's real ObjectId, type and write access.
        var mappedNode = new ConceptTreeNode
        {
            Name = concept.Name,
            IsSystemObject = concept.StorageType == ObjectStorageType.System,
            Parent = new AccessControlObject
            {
                ObjectId = 1,
                TypeId = IdentifiableObjectType.Concept
            },
            Children = [],
            NodeObject = new AccessControlObject()
            {
                ObjectId = concept.ObjectId,
                TypeId = concept.ObjectType,
                WriteAccess = concept.WriteAccess
            },
            ObjectId = _conceptNumberOwnConceptPropertySource,
            TypeId = IdentifiableObjectType.Concept
        };
        ConceptTreeNode mappedNodeNullable = mappedNode;

        //дочерние свойства
        foreach (var ps in concept.AllPropertySources)
        {
            // Each property source is resolved into its concept-specific wrapper, which supplies
            // the display name, identity and write access for the child node.
            var cps = concept.GetConceptPropertySource(ps);
            _propertyNumberOwnConceptPropertySource++;
            var mappedNodeChild = new ConceptTreeNode
            {
                Name = cps.DisplayName,
                Leaf = true,
                Parent = mappedNodeNullable,
                NodeObject = new AccessControlObject()
                {
                    ObjectId = cps.ObjectId,
                    TypeId = cps.ObjectType,
                    WriteAccess = cps.WriteAccess
                },
                ObjectId = _propertyNumberOwnConceptPropertySource,
                TypeId = IdentifiableObjectType.Concept,
                WriteAccess = cps.WriteAccess
            };

            // The mapped property source is attached to the child node; its definition type
            // decides below whether nested children are built.
            var mappedPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(cps);
            var isInherited = mappedPropertySource.IsInherited;
            mappedNodeChild.ConceptPropertySource = mappedPropertySource;

            // если тип свойства - вложенный, то мапим все его дочерние 
            if (mappedPropertySource.PropertySource.Definition.Type == PropertyType.Nested)
            {
                // Only nested properties get a children list; other property nodes stay leaves
                // without one.
                mappedNodeChild.Children = [];
                foreach (var nestedContractPropertySourceWrapper in cps.NestedContractPropertySourceWrappers)
                {
                    _propertyNumberOwnConceptPropertySource++;
                    var child = new ConceptTreeNode
                    {
                        Name = nestedContractPropertySourceWrapper.DisplayName,
                        Leaf = true,
                        Parent = mappedNodeChild,
                        NodeObject = new AccessControlObject()
                        {
                            ObjectId = nestedContractPropertySourceWrapper.ObjectId,
                            TypeId = nestedContractPropertySourceWrapper.ObjectType,
                            WriteAccess = nestedContractPropertySourceWrapper.WriteAccess
                        },
                        ConceptPropertySource = new ConceptPropertySource()
                        {
                            PropertySource = PropertySourceMapper.ToPropertySource(nestedContractPropertySourceWrapper.NestedItem.PropertySource)
                        },
                        ObjectId = _propertyNumberOwnConceptPropertySource,
                        TypeId = IdentifiableObjectType.Concept
                    };
                    mappedNodeChild.Children.Add(child);
                }
                // A nested property with no wrappers stays marked as a leaf but keeps its empty
                // list.
                if (mappedNodeChild.Children.Count > 0) mappedNodeChild.Leaf = false;
            }
            // Children are added to the concept node in the order returned by AllPropertySources.
            mappedNodeNullable.Children.Add(mappedNodeChild);
        }

        // A concept with no property sources ends with Children set to null and Leaf set to true,
        // so it shows as a plain leaf.
        if (mappedNodeNullable.Children.Count == 0)
        {
            mappedNodeNullable.Children = null;
            mappedNodeNullable.Leaf = true;
        }

        return mappedNodeNullable;
    }

    /// <summary>
    /// Callback run by the pagination helper for each included concept. It maps the enumerator's
    /// current concept, appends it and advances endIndex by one, which also advances the numbering
    /// counters.
    /// </summary>
    private void ProcessOwnConceptPropertySourceItem(IEnumerator<IAppointedConcept> enumerator, List<IConceptTreeNode> mappedNodes, string? filterString, TreeFilterOptions filterOptions, ref int endIndex)
    {
        var sessionObject = enumerator.Current;
        ConceptTreeNode mappedNode = MapNode(sessionObject, filterString, filterOptions);
        mappedNodes.Add(mappedNode);
        endIndex++;
    }

    public async Task<IPaginatedList<IConceptTreeNode>> GetOwnConceptPropertySourceTreeAsync(IIdentifiableObject? conceptAppointer, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // Unlike the measure tree, this call takes no filter string, so every appointed
            // concept in the requested page is mapped.
            return _paginationHelper.ProcessCustomEnumeratorTree(conceptAppointer, pageNumber, pageSize,
                new TreePaginationHelper<IConceptTreeNode, ClassificationTreeOptions, IAppointedConcept>.GetObjectListEnumerator(GetOwnConceptPropertySourceTreeEnumerator),
                ProcessOwnConceptPropertySourceItem);
        }, cancellationToken);
    }
}
