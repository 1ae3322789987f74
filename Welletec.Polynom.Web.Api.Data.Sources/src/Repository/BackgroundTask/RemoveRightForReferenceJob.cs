/*
 * Removes a role's right from a reference object as a background job. The constructor keeps only
 * the object ids, and JobAction looks up the reference and the role when it runs. A missing object
 * sets Faulted and sends the matching error string to the events hub. Otherwise the job reports
 * its start and calls RemoveRightAsync inside Repository.Transaction, which sets the final status.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.BackgroundTask;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Infrastructure.Worker;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.BackgroundTask;

    public class RemoveRightForReferenceJob : Job
    {
        private readonly ISession _session;
        private int _referenceId { get; }
        private int _roleId { get; }
        private IPolynomApiEventsHub _polynomApiEventsHub { get; }

        public RemoveRightForReferenceJob(ISession session, IIdentifiableObject structureItem, IIdentifiableObject accessSubject, IPolynomApiEventsHub polynomApiEventsHub)
        {
            _session = session;
            // Only ObjectId is kept from each argument; the real objects are read from the session
            // later, on the worker thread.
            _referenceId = structureItem.ObjectId;
            _roleId = accessSubject.ObjectId;
            _polynomApiEventsHub = polynomApiEventsHub;
        }

        protected override void JobAction(CancellationToken token)
        {
            // Reset to Created on each run, before the lookups can change it to Faulted.
            BackgroundTaskStatus = BackgroundTaskStatus.Created;
            var reference = _session.Objects.Get<IReference>(new ApiObjectIdentifier(ObjectType.otReference, _referenceId));
            if (reference is null)
            {
                BackgroundTaskStatus = BackgroundTaskStatus.Faulted;
                _polynomApiEventsHub.BackgroundTaskProgress(ErrorStrings.ReferenceNotFound);
                return;
            }
            var role = _session.Objects.Get<Polynom.Api.IRole>(new ApiObjectIdentifier(ObjectType.otRole, _roleId));
            if (role is null)
            {
                BackgroundTaskStatus = BackgroundTaskStatus.Faulted;
                _polynomApiEventsHub.BackgroundTaskProgress(ErrorStrings.RoleNotFound);
                return;
            }
            BackgroundTaskName = $"Удалить право <{role.Name}> для справочника <{reference.Name}>";
            _polynomApiEventsHub.BackgroundTaskProgress("Операция начата: " + BackgroundTaskName);
            // Repository.Transaction receives the token, the hub and the task name, and its return
            // value overwrites Created.
            BackgroundTaskStatus = Repository.Transaction(_session, () =>
                {
                    ExecuteAsyncOperation(() => reference.Security.RemoveRightAsync(role));
                },
                token, _polynomApiEventsHub, BackgroundTaskName);
        }

        public override void Dispose()
        {
        }

        private void ExecuteAsyncOperation(Func<IAsyncOperation> func)
        {
            // func only creates the operation; subscribing to Finish before Start means an early
            // completion is not missed.
            var asyncOperation = func();
            var operationHasFinished = false;
            asyncOperation.Finish += (sender, @event) =>
            {
                operationHasFinished = true;
            };
            asyncOperation.Start();
            // Polls every 100 ms and holds the thread until Finish sets the flag.
            while (!operationHasFinished)
            {
                Thread.Sleep(100);
            }
            // Rethrowing a failed operation's exception lets it leave the transaction callback as
            // a normal exception.
            if (asyncOperation.OperationState == AsyncOperationState.aosFailed)
            {
                asyncOperation.RethrowException();
            }
        }
    }
