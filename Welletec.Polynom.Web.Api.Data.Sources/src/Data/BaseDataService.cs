/*
 * Declares an abstract by-id fetch over DataService for reference-type entities, which each
 * concrete service must supply.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data
{
    /// <summary>
    /// Adds the by-id lookup that concrete services must supply for reference-type entities.
    /// </summary>
    public abstract class BaseDataService<TEntity> : DataService<TEntity>, IBaseDataService<TEntity>
        where TEntity : class, IIdentifiableObject
    {
        /// <summary>
        /// The session passes through to DataService, which throws ArgumentNullException when it is
        /// null.
        /// </summary>
        protected BaseDataService(ISession session) : base(session)
        {
        }

        /// <summary>
        /// GetByIdentifierAsync can serve here; it yields null when the object is missing or has
        /// another type.
        /// </summary>
        public abstract Task<TEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);
    }
}
