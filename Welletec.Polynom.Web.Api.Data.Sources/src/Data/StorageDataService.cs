/*
 * Reads and writes the session storage's duplicate-name setting. Values are mapped between the
 * wrapper's CanDoEnum and the client's CanDo enum by casting. SetStorageSettings applies the
 * change inside BackgroundTransaction and then returns the setting as read back by
 * GetStorageSettings.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using System.Threading;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data
{
  public class StorageDataService : DataService, IStorageDataService
  {

    #region Constructor

    public StorageDataService(
      ILogger<StorageDataService> logger, ISession session)
      : base(session)
    {
    }

    #endregion

    public async Task<IStorageSettingsResponse> GetStorageSettings(CancellationToken cancellationToken)
    {
      await Task.CompletedTask;
      // The enum is converted by casting its underlying value, not by matching member names.
      return new StorageSettingsResponse() { AllowDuplicateNames = (Welletec.Polynom.Web.Api.Client.Enums.CanDo)Session.Storage.AllowDuplicateNames };
    }

    public async Task<IStorageSettingsResponse> SetStorageSettings(ISetStorageSettingsRequest request, CancellationToken cancellationToken)
    {
      BackgroundTransaction(Session, () => {
        // A null AllowDuplicateNames leaves the stored setting unchanged, so a request can omit
        // it.
        if(request.AllowDuplicateNames.HasValue) {
          Session.Storage.AllowDuplicateNames = (CanDoEnum)request.AllowDuplicateNames.Value;
        }
      }, cancellationToken);
           
      // The response shows the value read back from Session.Storage after the transaction, not the
      // value in the request.
      return await GetStorageSettings(cancellationToken);
    }
  }
}
