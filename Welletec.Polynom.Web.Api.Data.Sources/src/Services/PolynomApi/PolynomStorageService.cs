using Welletec.Polynom.Api;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Tools.Config;
using Welletec.Polynom.Tools.Config.Factory;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;

using Microsoft.Extensions.Configuration;
using ISessionDefinition = Welletec.Polynom.Wrapper.FullMdm.Manual.SpecInterfaces.ISessionDefinition;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;

/// <summary>
/// Сервис работы со средой разработки.
/// </summary>
public class PolynomStorageService
{
    #region Поля

    private readonly IConfiguration _configuration;

    #endregion

    #region Свойства

    private IServiceConnection ServiceConnection
    {
        get
        {
            // A new connection is built on every access, with the address and port read from
            // configuration each time, so configuration changes take effect without a restart.
            var connection = ServiceConnectionFactory.Create();

            var conf = _configuration.GetAppServerConf();
            connection.Address = conf.Address;
            connection.Port = conf.Port;
            return connection;
        }
    }

    #endregion

    #region Методы

    /// <summary>
    /// Конструктор.
    /// </summary>
    public PolynomStorageService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// Получить идентификатор среды разработки по её наименованию (только из списка доступных).
    /// </summary>
    /// <param name="storageName">Имя среды разработки.</param>
    /// <exception cref="BadRequestException">Если регистрационные данные не найдены или пока ошибка</exception>
    public Guid GetStorageId(string storageName)
    {
        if (string.IsNullOrEmpty(storageName))
            throw new BadRequestException(ErrorStrings.StorageIdCannotBeEmpty);

        // Names are compared case-insensitively under the invariant culture; when several storages
        // share a display name, the first one in the server's list wins.
        var definition = GetSessionDefinitions().FirstOrDefault(i => string.Equals(i.DisplayName, storageName, StringComparison.InvariantCultureIgnoreCase));
        if (definition == null)
            throw new BadRequestException(ErrorStrings.SessionDefinitionNotFound);

        return definition.StorageId;
    }

    /// <summary>
    /// Попытаться получить идентификатор среды разработки по её наименованию (только из списка доступных).
    /// </summary>
    /// <param name="storageName">Имя среды разработки.</param>
    /// <param name="storageId">Идентификатор среды разработки.</param>
    public bool TryGetStorageId(string storageName, out Guid? storageId)
    {
        storageId = null;
        if (string.IsNullOrEmpty(storageName))
            return false;

        var definition = GetSessionDefinitions().FirstOrDefault(i => string.Equals(i.DisplayName, storageName, StringComparison.InvariantCultureIgnoreCase));
        if (definition != null)
        {
            storageId = definition.StorageId;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Получить список регистрационных данных.
    /// </summary>
    /// <returns>Список регистрационных данных.</returns>
    public List<ISessionDefinition> GetSessionDefinitions()
    {
        // Each call goes to the application server; no result is cached, so every lookup in this
        // class costs a round trip.
        return [.. SessionFactory.GetSessionDefinitions(ServiceConnection)];
    }

    /// <summary>
    /// Получить список регистрационных данных асинхронно.
    /// </summary>
    /// <returns>Список регистрационных данных.</returns>
    public async Task<List<ISessionDefinition>> GetSessionDefinitionsAsync(CancellationToken cancellationToken = default)
    {
        // The synchronous query runs on a pool thread; the token only stops the start of the
        // query, not a query already running.
        return await Task.Run(GetSessionDefinitions, cancellationToken);
    }

    /// <summary>
    /// Получить регистрационные данные среды разработки по её имени.
    /// </summary>
    /// <param name="storageName">Наименование среды.</param>
    /// <exception cref="UnauthorizedException">Если регистрационные данные не найдены</exception>
    public ISessionDefinition GetSessionDefinitionByName(string storageName)
    {
        var definition = GetSessionDefinitions().FirstOrDefault(i => string.Equals(i.DisplayName, storageName, StringComparison.InvariantCultureIgnoreCase));
        // A name that is not found is reported as unauthorized, while GetStorageId reports a bad
        // request for the same case.
        return definition ?? throw new UnauthorizedException(ErrorStrings.SessionDefinitionNotFound);
    }

    /// <summary>
    /// Получить регистрационные данные среды разработки по её идентификатору.
    /// </summary>
    /// <param name="storageId">Идентификатор.</param>
    /// <exception cref="UnauthorizedException">Если регистрационные данные не найдены</exception>
    public ISessionDefinition GetSessionDefinitionById(string storageId)
    {
        // A string that is not a Guid fails with the same exception type as an unknown id.
        if (!Guid.TryParse(storageId, out var guid))
            throw new UnauthorizedException(ErrorStrings.InvalidStorageId);

        return GetSessionDefinitionById(guid);
    }

    /// <summary>
    /// Получить регистрационные данные среды разработки по её идентификатору.
    /// </summary>
    /// <param name="storageId">Идентификатор.</param>
    /// <exception cref="UnauthorizedException">Если регистрационные данные не найдены</exception>
    public ISessionDefinition GetSessionDefinitionById(Guid storageId)
    {
        var definition = GetSessionDefinitions().FirstOrDefault(i => Equals(i.StorageId, storageId));
        return definition ?? throw new UnauthorizedException(ErrorStrings.SessionDefinitionNotFound);
    }

    #endregion
}
