/*
 * Holds one measurement session for a storage, opened lazily, and hands out three anonymous
 * repositories that share it. GetOrCreateSession builds the session from the stored definition
 * under _locker and subscribes to its Closed and Faulted events. When either event fires while a
 * session is held, the matching notice goes to the events hub for HubConnectionId, and Dispose
 * closes the session and drops the cached repositories. The next repository request then opens a
 * fresh session and builds new repositories on it.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Api;
using Welletec.Polynom.Tools.Config;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;
using Welletec.Polynom.Web.Conf;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using System;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi
{
    /// <inheritdoc />
    public class AnonymousPolynomApi : IAnonymousPolynomApi, IDisposable
    {
        /// <summary>
        /// Passed to MeasurementSessionFactory on every open, so each reopened session uses the
        /// same definition.
        /// </summary>
        private readonly SessionDefinition _apiSessionDefinition;

        private readonly IServiceProvider _services;
        private readonly IPolynomApiEventsHub _eventsHub;

        private readonly MeasureUnitCacheService _cacheService;

        /// <summary>
        /// Makes session creation and the closed and faulted handlers run one at a time, so no new
        /// session is created while a handler is tearing the current one down.
        /// </summary>
        private readonly object _locker = new();

        private IMeasurementSession _session;
        private bool _disposed;

        /// <summary>
        /// Cached until Dispose; each is built with the session that was current when it was
        /// created.
        /// </summary>
        private IAnonymousMeasureEntityDataService _measureEntityRepository;
        private IAnonymousMeasureUnitDataService _measureUnitRepository;
        private IAnonymousMeasureDataService _measureRepository;

        #region /* ----------  Public  ---------- */
        public bool HasSession => _session is not null;
        public string SessionId { get; }
        /// <summary>
        /// Empty until a caller sets it; it is passed to the events hub as it stands when the
        /// session closes or faults.
        /// </summary>
        public string HubConnectionId { get; set; } = string.Empty;

        #region /* ----------  Constructors  ---------- */
        public AnonymousPolynomApi(
            SessionDefinition apiSessionDefinition,
            IServiceProvider services,
            IPolynomApiEventsHub eventsHub,
            MeasureUnitCacheService cacheService)
        {
            _apiSessionDefinition = apiSessionDefinition;
            _services = services;
            _eventsHub = eventsHub;
            _cacheService = cacheService;

            // 32 lowercase hex digits from a new GUID, fixed for the lifetime of this object and
            // separate from the measurement session.
            SessionId = Guid.NewGuid().ToString("N").ToLower();
        }
        #endregion

        #region /* ----------  IDisposable  ---------- */
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) { return; }

            if (disposing)
            {
                if (_session is not null)
                {
                    // The handlers are removed before Close, so the close does not come back into
                    // SessionClosedHandler for a session that is being disposed.
                    _session.Faulted -= SessionFaultedHandler;
                    _session.Closed -= SessionClosedHandler;
                    _session.Close();
                    _session = null;
                }

                // Cleared so the next Get call builds repositories on a new session instead of
                // returning ones made with the closed session.
                _measureEntityRepository = null;
                _measureUnitRepository = null;
                _measureRepository = null;
            }

            _disposed = true;
        }

        ~AnonymousPolynomApi()
        {
            // Only the flag is set here; the session, a managed object, is not touched from the
            // finalizer.
            Dispose(false);
        }
        #endregion

        #region /* ----------  Other  ---------- */
        /// <summary>
        /// Guarded by _locker. A session is created lazily on the first repository request, and
        /// again after the last one closed or faulted.
        /// </summary>
        private IMeasurementSession GetOrCreateSession()
        {
            lock (_locker)
            {
                if (_session is not null)
                {
                    return _session;
                }

                IMeasurementSession session = MeasurementSessionFactory.Create(_apiSessionDefinition);

                session.Faulted += SessionFaultedHandler;
                session.Closed += SessionClosedHandler;

                _session = session;
                // Serving again, so Dispose closes this session too.
                _disposed = false;

                return _session;
            }
        }

        public IAnonymousMeasureEntityDataService GetMeasureEntityRepository()
        {
            return _measureEntityRepository ??= new AnonymousMeasureEntityDataService(GetLogger<AnonymousMeasureEntityDataService>(), GetOrCreateSession());
        }

        public IAnonymousMeasureUnitDataService GetMeasureUnitRepository()
        {
            // Also receives the injected unit cache, which is shared across sessions because it is
            // not created here.
            return _measureUnitRepository ??= new AnonymousMeasureUnitDataService(GetLogger<AnonymousMeasureUnitDataService>(), GetOrCreateSession(), _cacheService);
        }

        public IAnonymousMeasureDataService GetMeasureRepository()
        {
            return _measureRepository ??= new AnonymousMeasureDataService(GetLogger<AnonymousMeasureDataService>(), GetOrCreateSession());
        }
        #endregion
        #endregion

        #region /* ----------  Private  ---------- */
        private void SessionClosedHandler(object sender, EventArgs eventArgs)
        {
            lock (_locker)
            {
                // Sends a notice only while a session is still held, so a session that has already
                // been released is not reported again.
                if (HasSession)
                {
                    _eventsHub.SessionClosed(HubConnectionId);
                    Dispose();
                }
            }
        }

        private void SessionFaultedHandler(object sender, EventArgs eventArgs)
        {
            lock (_locker)
            {
                if (HasSession)
                {
                    // The fault notice carries only the connection id; no details are passed.
                    _eventsHub.SessionFaulted(HubConnectionId, null);
                    Dispose();
                }
            }
        }

        /// <summary>
        /// GetRequiredService throws InvalidOperationException if no logger of that type is
        /// registered.
        /// </summary>
        private ILogger<T> GetLogger<T>() where T : IDataService
        {
            return _services.GetRequiredService<ILogger<T>>();
        }
        #endregion
    }
}
