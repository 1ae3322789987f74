/*
 * Serves the current session's event log as a filtered, paged tree and runs the long clear and
 * export jobs that act on it. GetTreeAsync and GetNodeAsync both go through
 * EnsureEventLogTreeAsync. That method keeps one cached tree plus the filter inputs last applied
 * to it, and rebuilds or re-filters only on refresh or when those inputs change. GetNodeAsync then
 * pages a node's children and maps each one to a client model. Clear and Export start at most one
 * tracked job each, held in a field that their progress handlers reset on completion; a finished
 * clear also drops the cached tree. Export writes XML files into a per-session directory that the
 * remaining methods list, resolve and delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Data.Sources.Data.EventLog;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Client.Enums.TreeFilterOptions;
using EventLogTreeNodeResponse = Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base.PaginatedList<Welletec.Polynom.Web.Api.Client.Interfaces.IEventLogTreeNode>;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using IEventRecord = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord;
using ISessionRecordsGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup;
using ITransactionRecordsGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup;
using IEventLogRoot = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventLogRoot;
using Environment = Welletec.Polynom.Web.Env.WebServerEnvironment;
using File = System.IO.File;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    public class EventLogTreeRepository : DataService<IEventLogTreeNode>, IEventLogTreeDataService
    {
        private ILogger<IEventLogTreeDataService> Logger { get; }
        private IWorkerService WorkerService { get; }

        /// <summary>
        /// Tree shared by GetTreeAsync and GetNodeAsync. It is null until first use, and again
        /// after a clear job completes, which makes the next call build a new one. Besides the
        /// request path, it is also written by the clear job's progress callback.
        /// </summary>
        private volatile IEventLogTree? _eventLogTree;
        /// <summary>
        /// Inputs of the last filter applied to _eventLogTree, compared on each call to decide
        /// whether to filter again. _filterOptions takes part only in that comparison.
        /// </summary>
        private string _filterString = string.Empty;
        private TreeFilterOptions _filterOptions = TreeFilterOptions.DateTime | TreeFilterOptions.User | TreeFilterOptions.Name;
        private ulong? _to;
        private ulong? _from;

        /// <summary>
        /// While set, Clear waits on this job instead of starting another; ClearProgressChanged
        /// resets it on completion.
        /// </summary>
        private volatile IWorker? _clearJob;
        /// <summary>
        /// While set, Export and ExportWait wait on this job; ExportProgressChanged resets it on
        /// completion.
        /// </summary>
        private IWorker? _exportJob;

        private const string ExportFileName = "eventlog-export";

        public EventLogTreeRepository(ILogger<EventLogTreeRepository> logger, IWorkerService workerService, ISession session) : base(session)
        {
            Logger = logger;
            WorkerService = workerService;
        }

        /// <summary>
        /// Returns the cached tree, creating it, or rebuilding it after a session object refresh
        /// when refresh is true, and re-filters it only when needed. Errors are logged and rethrown
        /// unchanged; the public callers convert them.
        /// </summary>
        private async Task<IEventLogTree> EnsureEventLogTreeAsync(
            string filterString,
            ulong? from, ulong? to,
            bool refresh = false,
            TreeFilterOptions filterOptions = TreeFilterOptions.DateTime | TreeFilterOptions.User | TreeFilterOptions.Name,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
           {
               try
               {
                   var treeCreated = false;
                   if (refresh)
                   {
                       // The old tree's filter is cleared before the tree is dropped, then session
                       // objects are refreshed so the new tree is built from current data.
                       if (_eventLogTree != null)
                       {
                           _eventLogTree.ClearFilter();
                           _eventLogTree = null;
                       }

                       Session.Objects.Refresh();
                       _eventLogTree = Session.Objects.CreateEventLogTree();
                       treeCreated = true;
                   }
                   else if (_eventLogTree == null)
                   {
                       _eventLogTree = Session.Objects.CreateEventLogTree();
                       treeCreated = true;
                   }

                   // The tree is filtered again when it was just built or when one of the four inputs
                   // differs from the last call, so paging through the same view keeps the existing
                   // filtered tree.
                   if (treeCreated || !string.Equals(_filterString, filterString) || _filterOptions != filterOptions || _from != from || _to != to)
                   {
                       // Only an empty filter string together with from exactly 0 clears the
                       // filter. A null from does not equal 0, so ("", null, null) goes to Filter
                       // with both dates null.
                       if (string.IsNullOrEmpty(filterString) && from == 0)
                       {
                           _eventLogTree.ClearFilter();
                       }
                       else
                       {
                           DateTime? fromDate = null;

                           // A from of 0 means no lower bound and becomes DateTime.MinValue; any
                           // other value goes through UnixTimeStampToDateTime. Example: filter
                           // "abc" with from=0 and to=0 filters "abc" between DateTime.MinValue
                           // and the current local time.
                           if (from != null)
                               fromDate = from == 0 ? DateTime.MinValue : ((ulong)from).UnixTimeStampToDateTime();

                           DateTime? toDate = null;

                           // A to of 0 is read as now, at filtering time. The stored _to stays 0,
                           // so a later call with 0 does not re-filter and keeps the earlier
                           // moment as the upper bound.
                           if (to != null)
                               toDate = to == 0 ? DateTime.Now : ((ulong)to).UnixTimeStampToDateTime();

                           _eventLogTree.Filter(filterString, fromDate, toDate);
                       }

                       // These are recorded only after Filter or ClearFilter has returned, so a
                       // throw keeps the old inputs and the next call filters again.
                       _filterString = filterString;
                       _filterOptions = filterOptions;
                       _from = from;
                       _to = to;
                   }

                    return _eventLogTree;
               }
               catch (Exception e)
               {
                   Logger.LogError(e, e.Message);
                   throw;
               }
           }, cancellationToken);
        }

        public async Task<IEventLogTreeNode> GetTreeAsync(string filterString,
            ulong? from, ulong? to,
            bool refresh = false,
            TreeFilterOptions filterOptions = TreeFilterOptions.DateTime | TreeFilterOptions.User | TreeFilterOptions.Name,
            CancellationToken cancellationToken = default)
        {
            try
            {
                // Only this entry point passes refresh through; GetNodeAsync always reuses the
                // cached tree.
                var apiTree = await EnsureEventLogTreeAsync(filterString, from, to, refresh, filterOptions, cancellationToken);
                return EventLogTreeNodeMapper.ToEventLogRoot(apiTree.RootNode);
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                throw HandleException(e);
            }
        }

        private ITreeNode? GetParentTreeNode(IEventLogTree apiTree, IIdentifiableObject parentNode)
        {
            try
            {
                // The root is matched by identifier without a session lookup. Any other node is
                // fetched from the session and searched for in the tree, and the first match is
                // used. An empty search result gives null, which GetNodeAsync turns into
                // NotFoundException.
                if (IdentifierEquals(apiTree.RootNode.NodeObject, parentNode))
                    return apiTree.RootNode;

                var apiEvent = Session.Objects.Get(parentNode.ToApiIdentifier());
                var nodes = apiTree.FindNodeRecursive(apiEvent);
                return nodes.Count == 0 ? null : nodes[0];
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                throw HandleException(e);
            }
        }

        /// <summary>
        /// Builds the client model from the base mapping, then sets Leaf and fills in date, user,
        /// reference and icon fields according to the kind of record the node holds. Kinds not
        /// matched below keep the base mapping apart from Leaf.
        /// </summary>
        private IEventLogTreeNode MapToTreeNode(ITreeNode node)
        {
            var treeNode = EventLogTreeNodeMapper.ToEventLogRoot(node);

            treeNode.Leaf = node.Children.Count == 0;

            switch (node.NodeObject)
            {
                case IEventRecord eventRecord:
                    treeNode.DateTime = eventRecord.DateTime;
                    treeNode.UserName = eventRecord.User?.DisplayName;

                    // Error type is checked first, so an error event that was also rolled back
                    // gets the error icon. Events matching neither case keep the icon from the
                    // base mapping.
                    if (eventRecord.Type == EventRecordType.Error)
                    {
                        treeNode.IconCode = 0xF6C6;
                        treeNode.IconColor = 0xF44336;
                    }
                    else if (eventRecord.Result == TransactionRecordsGroupResult.RolledBack)
                    {
                        treeNode.IconCode = 0xE20C;
                        treeNode.IconColor = 0xFFC57F;
                    }

                    // The referenced object is converted and given its name and icon code. With no
                    // reference, Reference is left as the base mapping set it.
                    if (eventRecord.Reference != null)
                    {
                        var loggedObject = eventRecord.Reference.ToLoggedObject();
                        loggedObject.Name = eventRecord.Reference.Name;
                        loggedObject.IconCode = eventRecord.Reference.GetIconCode();

                        treeNode.Reference = loggedObject;
                    }

                    break;
                case ISessionRecordsGroup sessionRecordsGroup:
                    treeNode.Name = sessionRecordsGroup.ModuleName;
                    treeNode.DateTime = sessionRecordsGroup.OpeningDateTime;
                    treeNode.UserName = sessionRecordsGroup.User?.DisplayName;
                    treeNode.Reference = null;

                    // Session results other than these three leave the icon color from the base
                    // mapping.
                    switch (sessionRecordsGroup.SessionResult)
                    {
                        case SessionRecordsGroupResult.Opened:
                            treeNode.IconColor = 0x388E3C;
                            break;
                        case SessionRecordsGroupResult.Closed:
                            treeNode.IconColor = 0xBDBDBD;
                            break;
                        case SessionRecordsGroupResult.Failed:
                            treeNode.IconColor = 0xF44336;
                            break;
                    }

                    break;
                case ITransactionRecordsGroup transactionRecordsGroup:
                    treeNode.DateTime = transactionRecordsGroup.OpeningDateTime;
                    treeNode.UserName = transactionRecordsGroup.User?.DisplayName;
                    treeNode.Reference = null;

                    // A rolled-back transaction gets the same icon code and color as a rolled-back
                    // event record.
                    if (transactionRecordsGroup.TransactionResult == TransactionRecordsGroupResult.RolledBack)
                    {
                        treeNode.IconCode = 0xE20C;
                        treeNode.IconColor = 0xFFC57F;
                    }

                    break;
                // The root carries no date, user or reference.
                case IEventLogRoot:
                    treeNode.DateTime = null;
                    treeNode.UserName = null;
                    treeNode.Reference = null;
                    break;
            }

            return treeNode;
        }

        public async Task<IPaginatedList<IEventLogTreeNode>> GetNodeAsync(IIdentifiableObject nodeObject,
            string filterString,
            ulong? from, ulong? to,
            TreeFilterOptions filterOptions = TreeFilterOptions.DateTime | TreeFilterOptions.User | TreeFilterOptions.Name,
            int pageNumber = 0, int pageSize = 0,
            CancellationToken cancellationToken = default)
        {
            try
            {
                // refresh is fixed to false, so paging through children reuses the tree built for
                // the same filter inputs; different inputs re-filter it.
                var apiTree = await EnsureEventLogTreeAsync(filterString, from, to, false, filterOptions, cancellationToken);
                var parentNode = GetParentTreeNode(apiTree, nodeObject);
                if (parentNode == null)
                    throw new NotFoundException();

                // A node without children returns an empty response without calling the paging
                // factory.
                if (parentNode.Children.Count == 0)
                    return new EventLogTreeNodeResponse();

                // The factory receives the whole child list as a copy, with MapToTreeNode applied
                // per item through the callback.
                var paginatedChildren = PaginatedListFactory.CreatePaginatedList(parentNode.Children.ToList(), pageNumber, pageSize, node =>
                {
                    var model = MapToTreeNode(node);
                    // Marks nodes whose own name contains the filter string, ignoring case; for
                    // example, filter "sync" marks a node named "DataSync". A match on date or
                    // user alone does not set the flag here.
                    if (!string.IsNullOrEmpty(filterString) && !string.IsNullOrEmpty(model.Name) &&
                        model.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                        model.FilterConditionApply = true;
                    return model;
                }, cancellationToken);

                // The page is copied field by field into a new response object of the list type.
                return new EventLogTreeNodeResponse
                {
                    PageNumber = paginatedChildren.PageNumber,
                    PageSize = paginatedChildren.PageSize,
                    TotalCount = paginatedChildren.TotalCount,
                    TotalPages = paginatedChildren.TotalPages,
                    HasNextPage = paginatedChildren.HasNextPage,
                    HasPreviousPage = paginatedChildren.HasPreviousPage,
                    Items = paginatedChildren.Items
                };
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                throw HandleException(e);
            }
        }

        private string CreateExportFileName()
        {
            // Date-stamped base name without an extension, eventlog-export-yyyy-MM-dd in local
            // time; GetExportFilePath adds the counter and ".xml".
            return $"{ExportFileName}-{DateTime.Now:yyyy-MM-dd}";
        }

        private string GetExportDataPath()
        {
            // Exports live under DataPath/ExportData/<session display name>, created on demand.
            // Every method here that lists, resolves or deletes files therefore works inside the
            // current session's folder.
            var dataPath = Environment.DataPath;
            var sessionDefinition = Session.SessionDefinition.DisplayName;

            var path = Path.Combine(dataPath, "ExportData", sessionDefinition);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        private string GetExportFilePath()
        {
            var name = Path.Combine(GetExportDataPath(), CreateExportFileName());

            // Picks the first free name: eventlog-export-<date>.xml, then -1.xml, -2.xml and so
            // on, so several exports on one day do not overwrite each other.
            int counter = 0;
            var path = name + ".xml";
            while (File.Exists(path))
            {
                counter++;
                path = $"{name}-{counter}.xml";
            }

            return path;
        }

        private void ClearProgressChanged(object? sender, ProgressInfo progressInfo)
        {
            // On completion the job slot is freed and the cached tree is dropped, so the next tree
            // request builds and filters a new one from the session. The handler then unsubscribes
            // itself.
            if (progressInfo.Step == ProgressStep.Complete)
            {
                _clearJob = null;
                _eventLogTree = null;

                if (sender is IJob job)
                    job.ProgressChanged -= ClearProgressChanged;
            }
        }

        public async Task Clear(int days = 0, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                // If a clear job is already tracked, this call waits for it and returns without
                // starting another, so its own days value is not used.
                if (_clearJob != null)
                {
                    _clearJob.Wait(cancellationToken);
                    return;
                }

                var job = new EventLogClearJob(Session, days);
                job.ProgressChanged += ClearProgressChanged;
                _clearJob = WorkerService.StartJob(job);
                // StartJob may return null, in which case there is nothing to wait on.
                _clearJob?.Wait(cancellationToken);
            }, cancellationToken);
        }

        private void ExportProgressChanged(object? sender, ProgressInfo progressInfo)
        {
            if (progressInfo.Step == ProgressStep.Complete)
            {
                // Only the job slot is freed here; the cached browsing tree is left as it is,
                // since the export used its own tree.
                _exportJob = null;

                if (sender is IJob job)
                    job.ProgressChanged -= ExportProgressChanged;
            }
        }

        public async Task ExportWait(CancellationToken cancellationToken = default)
        {
            // Returns at once when no export job is tracked.
            await Run(() => { _exportJob?.Wait(cancellationToken); }, cancellationToken);
        }

        public async Task Export(string filterString,
            ulong? from, ulong? to,
            TreeFilterOptions filterOptions = TreeFilterOptions.DateTime | TreeFilterOptions.User | TreeFilterOptions.Name,
            bool all = false,
            CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                // If an export job is already tracked, this call waits for it and returns without
                // writing a file of its own.
                if (_exportJob != null)
                {
                    _exportJob.Wait(cancellationToken);
                    return;
                }

                // A separate tree is built, so the export filter changes neither the cached
                // browsing tree nor its recorded inputs.
                var newEventLogTree = Session.Objects.CreateEventLogTree();

                // Filtering is skipped only when all is true, the filter string is non-empty and
                // from is null; in every other case Filter is called. Unlike
                // EnsureEventLogTreeAsync, 0 has no special meaning here and is converted like any
                // other timestamp.
                if (!all || string.IsNullOrEmpty(filterString) || from != null)
                {
                    DateTime? fromDate = null;

                    if (from != null)
                        fromDate = ((ulong)from).UnixTimeStampToDateTime();

                    DateTime? toDate = null;
                    if (to != null)
                        toDate = ((ulong)to).UnixTimeStampToDateTime();

                    newEventLogTree.Filter(filterString, fromDate, toDate);
                }

                var xmlFilePath = GetExportFilePath();

                var job = new EventLogExportJob(Session, newEventLogTree, xmlFilePath);
                job.ProgressChanged += ExportProgressChanged;
                _exportJob = WorkerService.StartJob(job);
                _exportJob?.Wait(cancellationToken);
            }, cancellationToken);

            // The 500 ms delay runs after the job has been waited on and is cancelled by the same
            // token.
            await Task.Delay(TimeSpan.FromMilliseconds(500), cancellationToken);
        }

        public async Task<EventLogExportItem[]> GetExportItems(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var files = Directory.GetFiles(GetExportDataPath());
                var items = new List<EventLogExportItem>();

                foreach (var file in files)
                {
                    // Size in MiB, rounded to four decimals; for example, 1,572,864 bytes gives
                    // 1.5.
                    var size = Math.Round(new FileInfo(file).Length / (1024.0 * 1024.0), 4);

                    var item = new EventLogExportItem
                    {
                        Name = Path.GetFileName(file),
                        Size = size
                    };

                    items.Add(item);
                }

                // Sorted by file name, which with the date-stamped naming also groups exports by
                // day.
                return items.OrderBy(i => i.Name).ToArray();
            }, cancellationToken);
        }

        public async Task DeleteExportItem(string name, CancellationToken cancellationToken = default)
        {
            // An empty name returns before touching the file system.
            if (string.IsNullOrEmpty(name))
                return;

            await Run(() =>
            {
                // Only the last path segment of name is kept, so the file is resolved inside the
                // session's export directory. A missing file is ignored.
                var fileName = Path.Combine(GetExportDataPath(), Path.GetFileName(name));

                if (File.Exists(fileName))
                    File.Delete(fileName);
            }, cancellationToken);
        }

        public async Task<string?> GetExportFile(string name, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                var fileName = Path.Combine(GetExportDataPath(), Path.GetFileName(name));

                // A missing file yields an empty string rather than null.
                return !File.Exists(fileName) ? string.Empty : fileName;
            }, cancellationToken);
        }
    }
}
