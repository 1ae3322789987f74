using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using IMeasureUnit = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees
{
    /// <summary>
    /// Mfgunghd`k ohd klm lhc^f` vsgmldoe
    /// </summary>
    public class MeasureTreeDataService : DataService<Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode>, IMeasureTreeDataService
    {
        /// <summary>
        /// Mfgkhs#`k lmoehp!`kds
        /// </summary>
        public ILogger<MeasureTreeDataService> Logger { get; }

        /// <summary>
        /// Mfgkhs#`k ko{tdlmoehp!`kds
        /// </summary>
        private readonly TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode> _paginationHelper;

        /// <summary>
        /// Mfgkhs#`k ohd klm lhc^f` vsgmldoe
        /// </summary>
        /// <param name="logger"> Mfgkhs#`k lmoehp!`kds</param>
        /// <param name="session"> Mfgkhs#`k ko{tdlmoehp!`kds</param>.
        public MeasureTreeDataService(
            ILogger<MeasureTreeDataService> logger,
            ISession session) : base(session)
        {
            // Logger is kept as a property and is not used anywhere in this class.
            Logger = logger;
            // One helper instance is created per service and is shared by every paging call on
            // this instance.
            _paginationHelper = new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>();
        }

        /// <summary>
        /// Mf gunghd`k ohr lmoehcmrmmk lhshxofco invjgi!
        /// </summary>
        private IMeasureClassificationTree GetMeasureClassificationTree()
        {
            // A fresh classification tree is built from the session on each call, so every call
            // that uses this delegate sees the current state of the objects.
            return Session.Objects.CreateMeasureClassificationTree();
        }

        /// <summary>
        /// Pgdo`dkokpky trsmhg hluarke rd di`gidh0e
        /// </summary>
        /// <param name="apiTreeNode">Mfgkhs#`k :ljdky ;`s~{trsm nldh</param>
        /// <param name="filterString">Mfgkhs#`k ;!{dswyname o{f al oehpqg#mfn
        /// rd di`gidh0e
        /// </param>
        /// <param name="filterOptions">Mfgkhs#`k nqmlommr ldhg khhc i`bidoy
        /// rd di`gidh0e
        /// </param>
        /// <returns>Pgdo`dkokpl;gn nldhi mrho!hs#`k ldmlymhdiidh)na
        /// oxqcdgidy
        /// </returns>
        private IMeasureTreeNode MapNode(ITreeNode apiTreeNode, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.All)
        {
            // The mapped node starts from the shared mapper, and the flags set below are added on
            // top of it.
            var mappedTreeNode = MeasureTreeNodeMapper.ToMeasureTreeNode(apiTreeNode);

            // A node with no children is marked as a leaf, so the client does not ask for children
            // that do not exist.
            mappedTreeNode.Leaf = apiTreeNode.Children.Count == 0;

            // With a null or empty filter, FilterConditionApply keeps whatever value the mapper
            // gave it. The name, description and code checks are skipped.
            if (!string.IsNullOrEmpty(filterString))
            {
                // The name test always runs when a filter is given, whatever the options say.
                // Description and code are only searched when their flags are set.
                if (!String.IsNullOrEmpty(mappedTreeNode.Name) &&
                    mappedTreeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Each test can only set the flag to true. A later test that fails never
                    // clears a match found earlier, so the tests combine as OR.
                    mappedTreeNode.FilterConditionApply = true;
                }

                if (filterOptions.HasFlag(TreeFilterOptions.Description))
                {
                    // Objects that cannot carry a description are skipped. The description is
                    // turned to plain text first, so formatting markup is not matched.
                    var description = (apiTreeNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();

                    if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        mappedTreeNode.FilterConditionApply = true;
                    }
                }

                if (filterOptions.HasFlag(TreeFilterOptions.Code))
                {
                    // Objects without a code are skipped in the code search.
                    var code = (apiTreeNode.NodeObject as ICodeableApiObject)?.Code;

                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        mappedTreeNode.FilterConditionApply = true;
                    }
                }
            }

            mappedTreeNode.IconCode = HaveIconMapper.GetIconCode(apiTreeNode);
            // A null node object gives false here rather than an exception.
            mappedTreeNode.IsSystemObject = apiTreeNode.NodeObject?.StorageType == ObjectStorageType.System;

            // IsBasicMeasureUnit is set only for measure units. Other node kinds keep the mapper's
            // value.
            if (apiTreeNode.NodeObject is IMeasureUnit measureUnit)
            {
                mappedTreeNode.IsBasicMeasureUnit = measureUnit.IsBasic;
            }

            return mappedTreeNode;
        }

        /// <summary>
        /// Pgdo`dkokpl=gn nldhi invjgif- mfbgkjgdcn`r* hhsiompg &#4z0e asm
        /// je!`bit-&#7-0e&#5-0e xq'n dxmqzyen aic hdmienc
        /// <see cref="MapNode"/>z
        /// </summary>
        /// <param name="enumerator">Pgdo`dkokpl ;gch)&` sldhd*
        /// dro&invje
        /// </param>
        /// <param name="mappedNodes">Pgdo`dkokpl ;gch)&` sldhd* rdac|mk x
        /// wgshgid rd'n dje!`bf
        /// </param>
        private void ProcessMeasureTreeNode(IEnumerator<ITreeNode> enumerator, List<IMeasureTreeNode> mappedNodes, string filterString, TreeFilterOptions filterOptions,
            ref int endIndex)
        {
            // This is called by the pagination helper once per enumerated item, with the
            // enumerator already moved to that item.
            var item = enumerator.Current;
            var mappedNode = MapNode(item, filterString, filterOptions);
            mappedNodes.Add(mappedNode);
            // endIndex counts the items this call mapped and tells the helper how far the page has
            // been filled. It must go up by exactly one for each node added.
            endIndex++;
        }

        /// <summary>
        /// M`omoddqk ohf xfes<"hrwrw rd `diwish0e &#4z0e asm je!`bit
        /// at-rntfn hx_idky rhe&#y*st
        /// </summary>
        /// <param name="pageNumber">M`omoddqk ohf xfes<"hrwrw rd `diwish0e &#4z0e asm
        /// je!`bit
        /// </param>
        /// <param name="pageSize">Nqmlo fl oewfn hx_idfn rhe&#y*stfn
        /// </param>.
        /// <returns>Pgdo`dko xdtx#'c s; hhsddc hhc&s> nmldhd*
        /// nldh0le
        /// </returns>
        public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationTreeAsync(int pageNumber,
            int pageSize, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
        {
            // The tree walk is synchronous, so it runs on the thread pool. The token can only
            // cancel it before it starts, not part way through.
            return await Task.Run(ChangeTreeFunc, cancellationToken);
            // A null parent asks the helper for the top level of the classification tree.
            PaginatedList<IMeasureTreeNode> ChangeTreeFunc() => _paginationHelper
                .ProcessTree(
                    Session, null, pageNumber, pageSize, filterString, filterOptions,
                    new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.GetMeasureTree(GetMeasureClassificationTree),
                    new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.ProcessTreeNode(ProcessMeasureTreeNode));
        }

        /// <summary>
        /// Pgf}ni`c dldo;onkpg hdfofi0l I2OF >.5M mf b)dih qmgf
        /// </summary>
        /// <param name="nodeObject">Mf~onkpg klm *ghrwyb> khu2x* b)dih qmf
        /// </param>
        /// <param name="pageNumber">M`omoddqk ohf xfes<"hrwrw rd `diwish0e &#4z0e asm je!`bit
        /// </param>
        /// <param name="pageSize">Nqmlo fl oewfn hx_idfn rhe&#y*stfn
        /// </param>
        /// <returns>Pgdo`dkokpg IApiMeasureClassificationTreeItem
        /// </returns>
        public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationTreeNodeChildrenAsync(
            IIdentifiableObject nodeObject, int pageNumber, int pageSize, string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
        {
            return await Task.Run(ChangeTreeNodeFunc, cancellationToken);
            // The same walk as the top-level call, but it starts at the given node and pages
            // through that node's children.
            PaginatedList<IMeasureTreeNode> ChangeTreeNodeFunc() => _paginationHelper
                .ProcessTree(Session, nodeObject, pageNumber, pageSize, filterString, filterOptions,
                    new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.GetMeasureTree(GetMeasureClassificationTree),
                    new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.ProcessTreeNode(ProcessMeasureTreeNode));
        }

        /// <summary>
        /// Pgf}ni`c dldohr ohr ohdol>f &*;`yf  b)dih qmf
        /// </summary>
        /// <param name="objectId">Mf~onkpg klm *ghrwyb> khu2x* b)dih qmf
        /// </param>
        /// <param name="typeId">M`ff }o2g0l =c`fchfAonoskphg (hqj* b)dih qmf
        /// </param>
        /// <returns>Mf~onkpg ohr ohdol>f &*;`yf  b)dih qmf
        /// </returns>
        public async Task<IMeasureTreeNode> GetMeasureClassificationTreeNodeAsync(int objectId,
            IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
        {
            // This method has no real await, so it runs synchronously and all its work happens on
            // the caller's thread.
            await Task.CompletedTask;

            // This builds the tree with no filter and all options, so any node can be found no
            // matter which filter the paged views used.
            var measureClassificationTree = _paginationHelper.EnsureTree(
                string.Empty,
                TreeFilterOptions.All,
                new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.GetMeasureTree(GetMeasureClassificationTree));

            var node = Session.Objects.Get(objectId.CreateApiIdentifier(typeId));
            // When the object appears more than once in the tree, the first match is used.
            var results = measureClassificationTree.FindNodeRecursive(node);

            ITreeNode? apiTreeNode = null;
            if (results is { Count: > 0 })
            {
                apiTreeNode = results[0];
            }

            if (apiTreeNode == null)
            {
                // Both a null result and an empty result end here, so a missing object and an
                // object that is not in the tree are reported the same way.
                throw DataNotFoundException.TreeItem();
            }

            // No filter is passed, so the single-node result never has its filter-match flag set
            // by this call.
            return MapNode(apiTreeNode, null);
        }
    }
}
