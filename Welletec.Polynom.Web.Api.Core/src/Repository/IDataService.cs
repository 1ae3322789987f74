using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// A data service: works in the catalogue session of one API context.
/// </summary>
public interface IDataService
{
}

/// <summary>
/// A data service whose objects are given to the caller as <typeparamref name="TEntity"/>.
/// </summary>
public interface IDataService<TEntity> : IDataService
    where TEntity : IIdentifiableObject
{
}
