using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ITreeNode = Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode;
using IAppointedConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees
{
    /// <summary>
    /// Mfgkhs#`k ooe8hk gxt hmlhenihd=`kokpky hkg]h invjhh
    /// </summary>
    public class OwnConceptPropertySourceTreeDataService : DataService<ITreeNode>, IOwnConceptPropertySourceTreeDataService
    {
        /// <summary>
        /// Phḧ2w >om rwwgiy hkg]h invjhh rd&invje
        /// </summary>
        private TreePaginationHelper<IConceptTreeNode, ClassificationTreeOptions, IAppointedConcept> _paginationHelper;

        /// <summary>
        /// Hkg]i rs n& oi; s rd&invje
        /// </summary>
        private int _conceptNumberOwnConceptPropertySource;

        /// <summary>
        /// Gmncy svhgidy hdoxqr hkg]h hkhd invjhh
        /// </summary>
        private int _propertyNumberOwnConceptPropertySource;

        /// <summary>
        /// Mfgkhs#`k lmoehp!`kds
        /// </summary>
        public ILogger<OwnConceptPropertySourceTreeDataService> Logger { get; }

        /// <summary>
        /// Mfgkhs#`k hkg]h invjhh
        /// </summary>
        /// <param name="logger">Mfgkhs#`k lmoehp!`kds</param>
        /// <param name="session">Mfgkhs#`k nqmlommr ldhg</param>
        public OwnConceptPropertySourceTreeDataService(
            ILogger<OwnConceptPropertySourceTreeDataService> logger,
            ISession session) : base(session)
        {
            // Logger is kept as a property and is not used anywhere in this class.
            Logger = logger;
            // The ID counters below sit on the instance, so a second request through the same
            // instance keeps counting from where the last one stopped.
            _paginationHelper =
                new TreePaginationHelper<IConceptTreeNode, ClassificationTreeOptions, IAppointedConcept> ();
        }

        /// <summary>
        /// Mf gunghd`k cldjdo&invje* hkg]h hkhd invjhh
        /// </summary>
        /// <param name="conceptAppointer">Pk a&cq;*g idxmi</param>
        /// <exception cref="DataNotFoundException">Mf~ lmhdarky rd'm lf
        /// gl*hojd conceptAppointer
        /// </exception>
        public IEnumerator<IAppointedConcept> GetOwnConceptPropertySourceTreeEnumerator(IIdentifiableObject conceptAppointer)
        {
            // A null appointer is reported as not found rather than as an argument error, which
            // matches how an unknown identifier is reported.
            if (conceptAppointer == null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            var objId = conceptAppointer.ToApiIdentifier();
            var appointer = Session.Objects.Get<IConceptAppointer>(objId);

            if (appointer == null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            // The helper owns this enumerator from here on and decides how far it moves for the
            // requested page.
            var conceptEnumerator = appointer.AllAppointedConcepts.GetEnumerator();
            return conceptEnumerator;
        }

        /// <summary>
        /// Pgdo`dkoky bf xfs; kokisi hkg)s;n invf;hs
        /// </summary>
        /// <param name="apiCurrentItem">Pgdo`dkokpl;gn nldhh to;thne</param>
        /// <param name="filterString">Mfgkhs#`k `lc&g ohjdha; D2Ellg)n)k
        /// M2OF! 5M.I
        /// </param>
        /// <param name="filterOptions">Mfgkhs#`k nqmlommr lm`r`h)c hkhdou
        /// rah)rm hdky
        /// </param>
        /// <returns>Pgdo`dkoky 9m f=h dxtrq"s; kokisi hkg)s; >df
        /// M2OF! 8M.9
        /// </returns>
        private ConceptTreeNode MapNode(IAppointedConcept apiCurrentItem, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.All)
        {
            // The concept node's ObjectId is a running count, not the concept's stored ID. The
            // stored ID lives in NodeObject. For example, the third concept mapped by this
            // instance gets 3.
            _conceptNumberOwnConceptPropertySource ++;

            var appointedMember = apiCurrentItem.Concept;
            var conceptNode = new ConceptTreeNode()
            {
                Name = appointedMember.Name,
                IsSystemObject = appointedMember.StorageType == ObjectStorageType.System,
                Parent = new AccessControlObject() { ObjectId = 1, TypeId = IdentifiableObjectType.AppointedMember },
                Children = new List<IConceptTreeNode>(),
                NodeObject = new AccessControlObject()
                {
                    ObjectId = appointedMember.ObjectId,
                    TypeId = (IdentifiableObjectType)appointedMember.ObjectType,
                    WriteAccess = appointedMember.WriteAccess
                },
                ObjectId = _conceptNumberOwnConceptPropertySource,
                TypeId = IdentifiableObjectType.AppointedMember
            };

            foreach (var propertySource in appointedMember.AllPropertySources)
            {
                var ps = appointedMember.GetConceptPropertySource(propertySource);
                // Property-source nodes and nested nodes share a second counter. Their ObjectIds
                // are unique only among property rows and can repeat concept ObjectIds.
                _propertyNumberOwnConceptPropertySource ++;

                var propertySourceNode = new ConceptTreeNode()
                {
                    Name = ps.DisplayName,
                    Leaf = true,
                    Parent = conceptNode,
                    NodeObject = new AccessControlObject()
                    {
                        ObjectId = ps.ObjectId,
                        TypeId = (IdentifiableObjectType)ps.ObjectType,
                        WriteAccess = ps.WriteAccess
                    },

                    ObjectId = _propertyNumberOwnConceptPropertySource,
                    TypeId = IdentifiableObjectType.AppointedMember,
                    WriteAccess = ps.WriteAccess
                };

                // The mapping is called with no preload group, so any data it would normally
                // preload is not fetched here.
                propertySourceNode.ConceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(ps, null);

                // Only nested property sources get child nodes. The nested wrappers are walked
                // only for this type.
                if (propertySourceNode.ConceptPropertySource.PropertySource.Definition.Type == PropertyType.Nested)
                {
                    propertySourceNode.Children = new List<IConceptTreeNode>();
                    foreach (var nested in ps.NestedContractPropertySourceWrappers)
                    {
                        // Nested items take the next value of the same counter. For example, a
                        // property numbered 5 with two nested items gives the IDs 6 and 7, and the
                        // next property gets 8.
                        _propertyNumberOwnConceptPropertySource++;

                        var nestedNode = new ConceptTreeNode()
                        {
                            Name = nested.DisplayName,
                            Leaf = true,
                            Parent = propertySourceNode,
                            NodeObject = new AccessControlObject()
                            {
                                ObjectId = nested.ObjectId,
                                TypeId = (IdentifiableObjectType)nested.ObjectType,
                                WriteAccess = nested.WriteAccess
                            },
                            ConceptPropertySource = new ConceptPropertySource()
                            {
                                PropertySource = PropertySourceMapper.ToPropertySource(nested.NestedItem.PropertySource),
                            },
                            ObjectId = _propertyNumberOwnConceptPropertySource,
                            TypeId = IdentifiableObjectType.AppointedMember
                        };

                        propertySourceNode.Children.Add(nestedNode);
                    }

                    // A nested property with no nested items stays a leaf, but it keeps an empty
                    // child list.
                    if (propertySourceNode.Children.Count > 0)
                    {
                        propertySourceNode.Leaf = false;
                    }
                }

                conceptNode.Children.Add(propertySourceNode);
            }

            // A concept with no property sources gets a null child list and is marked as a leaf.
            // Code reading these nodes must allow Children to be null.
            if (conceptNode.Children.Count == 0)
            {
                conceptNode.Children = null;
                conceptNode.Leaf = true;
            }

            return conceptNode;
        }

        /// <summary>
        /// Pgdo`dkokpg =gn nldhi invjgif gl* pk a&cq;*g
        /// adzh`s- s dje!`biid>c xq'n dxmqzyen aic hdmienc <see cref="MapNode"/>z
        /// </summary>
        /// <param name="enumerator">Pgdo`dkokpl ;gch)&` sldhd* dro&invje
        /// </param>
        /// <param name="mappedNodes">Pgdo`dkokpl ;gch)&` sldhd* rdac|mk x
        /// wgshgid rd'n dje!`bf
        /// </param>
        /// <param name="filterString">Mfgkhs#`k ;!{dswyname o{f al oehpqg#mfn
        /// rd di`gidh0e
        /// </param>
        /// <param name="filterOptions">Mfgkhs#`k nqmlommr ldhg khhc i`bidoy
        /// rd di`gidh0e
        /// </param>
        private void ProcessOwnConceptPropertySourceItem(IEnumerator<IAppointedConcept> enumerator, List<IConceptTreeNode> mappedNodes, string filterString, TreeFilterOptions filterOptions,
            ref int endIndex)
        {
            var item = enumerator.Current;
            // The filter arguments are passed along, but MapNode in this class does not use them,
            // so no filtering is done on this tree.
            var mappedNode = MapNode(item, filterString, filterOptions);
            mappedNodes.Add(mappedNode);
            // endIndex counts the concepts mapped for the page, one for each node added.
            endIndex++;
        }

        /// <summary>
        /// Pgdo`dkokpg hkg]h t invjhh
        /// </summary>
        /// <param name="conceptAppointer">Pk a&cq;*g idxmi</param>
        /// <param name="pageNumber">Pk a&cq;*g idxmi</param>.
        /// <param name="pageSize">Hkg]i fg#`*ef ohf xfes<"hrwrw hkg]i
        /// ahknhihfm e{s;
        /// </param>
        /// <returns>Pgdo`dkoky ohr ohf s gxis; hkr`dh bf
        /// xhtr hkg]i
        /// </returns>
        public async Task<IPaginatedList<IConceptTreeNode>> GetOwnConceptPropertySourceTreeAsync(IIdentifiableObject conceptAppointer,
            int pageNumber, int pageSize, CancellationToken cancellationToken = default)
        {
            // This method has no real await. It runs synchronously, and the cancellation token is
            // never checked.
            await Task.CompletedTask;
            // Paging counts concepts only. The property nodes under a concept do not count toward
            // the page size.
            return _paginationHelper.ProcessCustomEnumeratorTree(conceptAppointer, pageNumber, pageSize, 
                new TreePaginationHelper<IConceptTreeNode, ClassificationTreeOptions, IAppointedConcept>.GetObjectListEnumerator(GetOwnConceptPropertySourceTreeEnumerator),
                new TreePaginationHelper<IConceptTreeNode, ClassificationTreeOptions, IAppointedConcept>.ProcessTreeNode(ProcessOwnConceptPropertySourceItem));
        }
    }
}
