/*
 * Background job that grants a role a right on a reference through the Polynom session. The
 * constructor keeps only the two object ids. JobAction reloads both objects from the session when
 * the job runs and reports a missing one as an Error status with a progress message. Otherwise it
 * names the task and runs AddRightAsync inside DataService.BackgroundTransaction, with
 * ExecuteAsyncOperation making the asynchronous call block until it ends.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;
using Welletec.Polynom.Web.Localization.Resources;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;
using AsyncOperationState = Welletec.Polynom.Wrapper.FullMdm.Enums.AsyncOperationState;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.BackgroundTask;

public class AddRightForReferenceJob : Job
{
    private readonly ISession _session;

    private int _referenceId { get; }
    private int _roleId { get; }

    private IPolynomApiEventsHub _polynomApiEventsHub { get; }


    public AddRightForReferenceJob(ISession session, IIdentifiableObject structureItem, IIdentifiableObject accessSubject, IPolynomApiEventsHub polynomApiEventsHub)
    {
        _session = session;
        // Only the ObjectId values are kept. The objects are fetched again in JobAction, so a
        // reference or role deleted before the job runs is reported as not found.
        _referenceId = structureItem.ObjectId;
        _roleId = accessSubject.ObjectId;
        _polynomApiEventsHub = polynomApiEventsHub;
    }

    protected override void JobAction(CancellationToken token)
    {
        // Status starts as Ready on each run. It is overwritten by Error on a failed lookup, or by
        // the value that BackgroundTransaction returns.
        BackgroundTaskStatus = BackgroundTaskStatus.Ready;
        var apiReference = _session.Objects.Get<IReference>(new ApiObjectIdentifier(ObjectType.Reference, _referenceId));
        if (apiReference == null)
        {
            BackgroundTaskStatus = BackgroundTaskStatus.Error;
            _polynomApiEventsHub.BackgroundTaskProgress(ErrorStrings.ReferenceNotFound);
            return;
        }
        var apiRole = _session.Objects.Get<IRole>(new ApiObjectIdentifier(ObjectType.Role, _roleId));
        if (apiRole == null)
        {
            BackgroundTaskStatus = BackgroundTaskStatus.Error;
            _polynomApiEventsHub.BackgroundTaskProgress(ErrorStrings.RoleNotFound);
            return;
        }

        BackgroundTaskName = $"Добавить новое право <{apiRole.Name}> для справочника <{apiReference.Name}>";
        _polynomApiEventsHub.BackgroundTaskProgress("Операция начата: " + BackgroundTaskName);

        BackgroundTaskStatus = DataService.BackgroundTransaction(_session, () => ExecuteAsyncOperation(() => apiReference.Security.AddRightAsync(apiRole)), token, _polynomApiEventsHub, BackgroundTaskName);
    }

    public override void Dispose()
    {
        
    }

    private void ExecuteAsyncOperation(Func<IAsyncOperation> func)
    {
        var operation = func();
        var operationHasFinished = false;
        // The handler is attached before Start, so a Finish raised while Start is still running is
        // not missed. The loop then checks the flag every 100 ms and blocks this thread until the
        // operation ends.
        operation.Finish += (_, _) =>
        {
            operationHasFinished = true;
        };
        operation.Start();
        while (!operationHasFinished)
            Thread.Sleep(100);

        // Only the Failed state calls RethrowException; any other final state returns normally.
        if (operation.OperationState == AsyncOperationState.Failed)
            operation.RethrowException();
    }
}
