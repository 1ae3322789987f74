/*
 * Gives repository access to classifiable objects over a Polynom session by inheriting all
 * behaviour from the generic Repository base typed to ClassifiableObject. It declares no queries
 * of its own and only keeps a logger.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Classification;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification
{
    /// <inheritdoc cref="IMultiCatalogedItemRepository"/>
    public class MultiCatalogedItemRepository : Repository<ClassifiableObject>, IMultiCatalogedItemRepository
    {
        /// <summary>
        /// Получает объект логгера.
        /// </summary>
        public ILogger<MultiCatalogedItemRepository> Logger { get; }

        /// <summary>
        /// Инициализирует экземпляр <see cref="MultiCatalogedItemRepository"/>.
        /// </summary>
        /// <param name="logger">Объект логгера.</param>
        /// <param name="session">Сессия.</param>
        public MultiCatalogedItemRepository(ILogger<MultiCatalogedItemRepository> logger, ISession session) : base(session)
        {
            // The session has already been handed to the base constructor, which runs before this
            // assignment.
            Logger = logger;
        }
    }
}
