using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Definition;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties
{
    /// <summary>
    /// Репозиторий определения каталога
    /// </summary>
    public class PropertyDefinitionCatalogRepository : Repository<INamedObject>, IPropertyDefinitionCatalogRepository
    {
        /// <summary>
        /// Репозиторий определения каталога
        /// </summary>
        public PropertyDefinitionCatalogRepository(ILogger<PropertyDefinitionCatalogRepository> logger, ISession session)
            : base(session)
        {
            Logger = logger;
        }
        /// <summary>
        /// Логгер
        /// </summary>
        public ILogger<PropertyDefinitionCatalogRepository> Logger { get; }
        /// <summary>
        /// Получить каталог определения по UID
        /// </summary>
        /// <param name="uid">Uid</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Каталог определений</returns>
        /// <exception cref="DataNotFoundException">если каталог определений,соответствующий данному uid, не найден</exception>
        public async Task<IPropertyDefinitionCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws FormatException for a malformed uid and ArgumentNullException
                // for null, so such input fails before any lookup and is not reported as
                // not-found.
                var id = Guid.Parse(uid);
                var apiPropDefCatalog = Session.Objects.Get<IPropDefCatalog>(id);

                // A null lookup result is the only case reported as DataNotFoundException; a
                // catalog of another type is requested as IPropDefCatalog, not by a separate type
                // check.
                if (apiPropDefCatalog == null)
                {
                    throw new DataNotFoundException();
                }

                return PropertyDefinitionCatalogMapper.ToPropertyDefinitionCatalog(apiPropDefCatalog);
            }, cancellationToken);
        }
        /// <summary>
        /// Получить каталог определения в текущей сессии
        /// </summary>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Каталог определений</returns>
        public async Task<IPropertyDefinitionCatalog> GetAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // This reads the session's own catalog without a lookup by id, so there is no
                // not-found check here, unlike GetByUidAsync.
                return PropertyDefinitionCatalogMapper.ToPropertyDefinitionCatalog(Session.Objects.PropDefCatalog);
            }, cancellationToken);
        }
    }
}
