/*
 * Data service for classifiable objects bound to a session. It adds only a logger to what the base
 * DataService provides, and it declares no operations of its own.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Models;
using Microsoft.Extensions.Logging;
using ISession = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <inheritdoc cref="IMultiCatalogedItemDataService" />
public class MultiCatalogedItemDataService : DataService<ClassifiableObject>, IMultiCatalogedItemDataService
{
    /// <inheritdoc cref="MultiCatalogedItemDataService" />
    public MultiCatalogedItemDataService(ILogger<MultiCatalogedItemDataService> logger, ISession session)
        : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    /// Логгер.
    /// </summary>
    public ILogger<MultiCatalogedItemDataService> Logger { get; }
}
