/*
 * Exposes the external authorization (SSO) settings of the current session and its message-broker
 * settings, and exports the organization structure to a JSON file. Reads go straight to
 * Session.SecurityManager.ExternalAuthorization or to the SSO section of the application
 * configuration, while edits run inside DataService.Transaction and, for the URL, are also written
 * back to the SSO configuration file. Consumer methods keep the broker's queue name in the service
 * configuration's ExternalAuthorizationQueues list and persist that list with Write. The export
 * gathers roles, users, positions and departments into one OrganizationDto, serializes it and
 * returns the written path. Every public method does its work synchronously and awaits an already
 * completed task only to fit the async signature.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Security;
using Welletec.Polynom.Tools.Config;
using Welletec.Polynom.Tools.Config.Factory;
using Welletec.Polynom.Tools.User;
using Welletec.Polynom.Web.Api.Client;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.Sso;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using IExternalAuthorization = Welletec.Polynom.Web.Api.Client.Interfaces.IExternalAuthorization;
using IRabbitMqConfiguration = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRabbitMqConfiguration;
using IRabbitMqConfigurationModel = Welletec.Polynom.Web.Api.Client.Interfaces.IRabbitMqConfiguration;
using RabbitMqConfiguration = Welletec.Polynom.Web.Api.Client.Models.RabbitMqConfiguration;
using IRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole;
using IPosition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPosition;
using InstanceStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using File = System.IO.File;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Sso
{
    /// <summary>
    /// Описывает поведение сервиса для работы с внешней авторизацией.
    /// </summary>
    public class ExternalAuthorizationDataService : DataService<IExternalAuthorization>, IExternalAuthorizationDataService
    {
        /// <summary>
        /// Шаблон имени очереди, в которую ПТК-сервер будет класть события синхронизации.
        /// </summary>
        private const string QueueNameTemplate = "2718815450864F1DAE78B63914F4ACC0-CAS-Synchronization-{0}";

        /// <summary>
        /// Source of the SSO section read by GetSettings and rewritten by Update, and of the
        /// development flag passed to ConfWriter.
        /// </summary>
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Used only when writing the export file fails; the error is logged and the failure is
        /// reported to the caller as an empty path.
        /// </summary>
        private readonly ILogger<ExternalAuthorizationDataService> _logger;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ExternalAuthorizationDataService"/>.
        /// </summary>
        /// <param name="configuration"> Конфигурация приложение.</param>
        /// <param name="session">Интерфейс сессии взаимодействия с ПТК-сервером.</param>
        public ExternalAuthorizationDataService(IConfiguration configuration, ISession session, ILogger<ExternalAuthorizationDataService> logger)
            : base(session)
        {
            this._configuration = configuration;
            this._logger = logger;
        }

        /// <inheritdoc />
        public async Task<ISsoSettingsResponse> GetSettings(CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            ISsoSettingsResponse response = _configuration.GetSsoConf().ToSsoSettingsResponse();
            // Falls back to an empty response so callers never receive null when the configuration
            // holds no SSO section.
            return response ?? new SsoSettingsResponse();
        }

        /// <inheritdoc />
        public async Task<bool> CheckConnection(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Returns false without attempting a connection when no broker is configured or the
            // configured broker is not the RabbitMQ type.
            return Session.SecurityManager.ExternalAuthorization.BrokerConfiguration is IRabbitMqConfiguration config
                   && config.CheckConnection();
        }

        /// <inheritdoc />
        public async Task<IGetConsumerResponse> GetConsumer(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            IServiceConfiguration serviceConfiguration = ServiceConfigurationFactory.EnsureGet();
            // When the broker is not the RabbitMQ type, an empty response is returned instead of
            // an error.
            return Session.SecurityManager.ExternalAuthorization.BrokerConfiguration is IRabbitMqConfiguration configuration
                       ? serviceConfiguration.ToGetConsumerResponse(configuration)
                       : new GetConsumerResponse();
        }

        /// <inheritdoc />
        public async Task UseConsumer(bool useServerForConsume, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Does nothing at all, not even a configuration write, when the broker is not the
            // RabbitMQ type.
            if (Session.SecurityManager.ExternalAuthorization.BrokerConfiguration is IRabbitMqConfiguration configuration)
            {
                string queueName = configuration.QueueName;
                IServiceConfiguration serviceConfiguration = ServiceConfigurationFactory.EnsureGet();
                // Holds null when the broker's queue is not yet listed, and that null drives the
                // add/remove choice below.
                string? queue = serviceConfiguration.ExternalAuthorizationQueues.FirstOrDefault(x => x == queueName);
                // The flag sets whether the queue should be in the list: true adds it only if
                // absent, so it is never duplicated; false removes it only if present.
                if (useServerForConsume)
                {
                    if (queue == null)
                    {
                        serviceConfiguration.ExternalAuthorizationQueues.Add(queueName);
                    }
                }
                else if (queue != null)
                {
                    serviceConfiguration.ExternalAuthorizationQueues.Remove(queue);
                }

                // Persists the list even when nothing changed, so the stored configuration always
                // reflects the in-memory list after this call.
                serviceConfiguration.Write();
            }
        }

        /// <inheritdoc />
        public async Task<IRefreshConsumerResponse> RefreshConsumer(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            IServiceConfiguration serviceConfiguration = ServiceConfigurationFactory.EnsureGet();
            if (Session.SecurityManager.ExternalAuthorization.BrokerConfiguration is IRabbitMqConfiguration configuration)
            {
                string queueName = configuration.QueueName;
                string? queue = serviceConfiguration.ExternalAuthorizationQueues.FirstOrDefault(x => x == queueName);
                // Removing the found entry and then adding the name again leaves the queue at the
                // end of the list whether or not it was listed before.
                serviceConfiguration.ExternalAuthorizationQueues.Remove(queue);
                serviceConfiguration.ExternalAuthorizationQueues.Add(queueName);
                serviceConfiguration.Write();
                return serviceConfiguration.ToRefreshConsumerResponse(configuration);
            }

            return new RefreshConsumerResponse();
        }

        /// <inheritdoc />
        public async Task<IExternalAuthorization> Update(Optional<string> url, Optional<bool?> usage, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // All changes to the external authorization object happen inside the session
            // transaction, and the mapped result is built from the same object after the edits.
            return DataService.Transaction(Session, () =>
            {
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IExternalAuthorization item = Session.SecurityManager.ExternalAuthorization;

                if (usage.HasValue)
                {
                    // An explicitly supplied null counts as false, because GetValueOrDefault turns
                    // a null usage into false.
                    item.Usage = usage.Value.GetValueOrDefault();
                }

                if (url.HasValue)
                {
                    item.Url = url.Value;

                    // Besides the session object, the URL is mirrored into the SSO configuration
                    // so that both sources agree.
                    SsoConf conf = _configuration.GetSsoConf();
                    // With no private URL configured, only the public URL follows the new value.
                    if (string.IsNullOrWhiteSpace(conf.PrivateUrl))
                    {
                        conf.Url = url.Value;
                    }
                    else if (string.Equals(conf.PrivateUrl, conf.Url))
                    {
                        conf.PrivateUrl = url.Value;
                        conf.Url = url.Value;
                    }
                    else
                    {
                        // Otherwise the private URL already differs from the public one, so only
                        // the private URL changes and the public URL keeps its own value.
                        conf.PrivateUrl = url.Value;
                    }

                    // Writes the changed SSO section back to the configuration file; the
                    // environment flag is passed along to ConfWriter.
                    ConfWriter.WriteSsoConf(conf, _configuration.IsDevelopment());
                }

                return item.ToExternalAuthorization();
            });
        }

        /// <inheritdoc />
        public async Task<IExternalAuthorization> Get(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            Welletec.Polynom.Wrapper.FullMdm.Interfaces.IExternalAuthorization result = Session.SecurityManager.ExternalAuthorization;
            return result.ToExternalAuthorization();
        }

        /// <inheritdoc />
        public async Task<IRabbitMqConfigurationModel?> GetRabbitMq(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Any broker type other than RabbitMQ yields an empty configuration model rather than
            // null.
            var externalAuthorization = Session.SecurityManager.ExternalAuthorization;
            IRabbitMqConfiguration? apiRabbitMq = externalAuthorization.BrokerConfiguration as IRabbitMqConfiguration;
            if (apiRabbitMq == null)
            {
                return new RabbitMqConfiguration();
            }

            // A missing queue name is generated lazily here, so the first read can also cause a
            // write.
            if (string.IsNullOrEmpty(apiRabbitMq.QueueName))
            {
                // The assignment runs as a background transaction, and the cancellation token is
                // passed only to this call.
                DataService.BackgroundTransaction(
                    Session,
                    () =>
                    {
                        var sessionDefinitionDisplayName = Session.SessionDefinition.DisplayName;
                        // The queue name is the template with the hash code of the session's
                        // display name filled in as a number.
                        apiRabbitMq.QueueName = string.Format(QueueNameTemplate, sessionDefinitionDisplayName.GetHashCode());
                    },
                    cancellationToken);
            }

            return apiRabbitMq.ToRabbitMqConfiguration();
        }

        /// <inheritdoc />
        public async Task<IRabbitMqConfigurationModel> UpdateRabbitMq(Optional<string> virtualHost, Optional<string> host, Optional<string> login, Optional<string> password, Optional<int?> port, Optional<string> certificatePath, Optional<string> certificatePassphrase, Optional<string> serverName, Optional<bool?> useSsl, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            return DataService.Transaction(Session, () =>
            {
                // Every field is optional: only values that were supplied are copied, and omitted
                // ones keep their stored value.
                IRabbitMqConfiguration? apiRabbitMq = Session.SecurityManager.ExternalAuthorization.BrokerConfiguration as IRabbitMqConfiguration;
                if (apiRabbitMq != null)
                {
                    if (virtualHost.HasValue)
                    {
                        apiRabbitMq.VirtualHost = virtualHost.Value;
                    }

                    if (host.HasValue)
                    {
                        apiRabbitMq.Host = host.Value;
                    }

                    if (login.HasValue)
                    {
                        apiRabbitMq.Login = login.Value;
                    }

                    if (password.HasValue)
                    {
                        apiRabbitMq.Password = password.Value;
                    }

                    if (port.HasValue)
                    {
                        // A supplied null port is stored as 0 through GetValueOrDefault; likewise
                        // a null useSsl below becomes false.
                        apiRabbitMq.Port = port.Value.GetValueOrDefault();
                    }

                    if (certificatePath.HasValue)
                    {
                        // Certificate path, passphrase and server name are stored on the nested
                        // SslConfiguration object rather than directly on the broker
                        // configuration.
                        apiRabbitMq.SslConfiguration.CertificatePath = certificatePath.Value;
                    }

                    if (certificatePassphrase.HasValue)
                    {
                        apiRabbitMq.SslConfiguration.CertificatePassphrase = certificatePassphrase.Value;
                    }

                    if (serverName.HasValue)
                    {
                        apiRabbitMq.SslConfiguration.ServerName = serverName.Value;
                    }

                    if (useSsl.HasValue)
                    {
                        apiRabbitMq.UseSsl = useSsl.Value.GetValueOrDefault();
                    }
                }

                return apiRabbitMq.ToRabbitMqConfiguration();
            });
        }

        /// <inheritdoc />
        public async Task<string> GetExportFile(string name, string login, string password, bool integratedSecurity, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // The login, password and integratedSecurity flag identify the system account used to
            // read the user accounts that supply password hashes.
            var organizationDto = CollectOrganizationInfo(login, password, integratedSecurity);
            string fileInfo = WriteOrganizationInfo(name, organizationDto);
            // An empty path covers both a failed write and a name that resolves outside the export
            // folder, and both are reported as file not found.
            if (string.IsNullOrEmpty(fileInfo))
            {
                throw new NotFoundException(ErrorStrings.FileNotFound);
            }

            return fileInfo;
        }

        #region Private methods

        private OrganizationDto CollectOrganizationInfo(string login, string password, bool integratedSecurity)
            => new OrganizationDto
            {
                Roles = GetAllRoles(),
                Users = GetAllUsers(login, password, integratedSecurity),
                Posts = GetAllPosts(),
                Units = GetAllUnits()
            };

        private string WriteOrganizationInfo(string name, OrganizationDto organizationDto)
        {
            try
            {
                // The folder is created if needed before the target path is built.
                string exportDataPath = GetExportDataPath();
                var path = Path.Combine(exportDataPath, name);
                // The trailing separator makes the prefix test match whole folder names, so a
                // sibling folder such as ExportData/S2 does not pass for ExportData/S.
                string basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(exportDataPath)) + Path.DirectorySeparatorChar;
                // A name that resolves outside the export folder, for example "../x.json" turning
                // into ExportData/x.json, fails the prefix test and nothing is written.
                if (!Path.GetFullPath(path).StartsWith(basePath, StringComparison.Ordinal))
                {
                    return string.Empty;
                }

                // Basic Latin and Cyrillic characters are written without escaping, so Russian
                // text such as the attribute names stays readable; null properties are left out
                // entirely.
                JsonSerializerOptions options = new JsonSerializerOptions
                                                {
                                                    Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.Cyrillic),
                                                    WriteIndented = true,
                                                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                                                };
                string json = JsonSerializer.Serialize(organizationDto, options);
                // An existing file with the same name is overwritten.
                File.WriteAllText(path, json);
                return path;
            }
            catch (Exception e)
            {
                // Any exception during the write is logged under the public method's name and
                // converted into an empty path instead of being rethrown.
                _logger.LogError(e, nameof(GetExportFile));
                return string.Empty;
            }

        }

        private string GetExportDataPath()
        {
            string dataPath = WebServerEnvironment.DataPath;
            string sessionDefinitionDisplayName = Session.SessionDefinition.DisplayName;
            // Exports are kept per session: DataPath/ExportData/<session display name>.
            string exportDataPath = Path.Combine(dataPath, "ExportData", sessionDefinitionDisplayName);

            if (!Directory.Exists(exportDataPath))
            {
                // CreateDirectory also creates any missing parent folders along the way.
                Directory.CreateDirectory(exportDataPath);
            }

            return exportDataPath;
        }

        private List<RoleDto> GetAllRoles()
        {
            // Role ids are written as strings so they can be matched against the Roles lists in
            // users and positions.
            IModelCollection<IRole> roles = Session.SecurityManager.AllRoles;
            var result = roles.Select(role => new RoleDto
            {
                ExternalId = role.Id.ToString(),
                Description = role.Description.ToPlainText(),
                Name = role.Name,
            }).ToList();

            return result;
        }

        private List<UserDto> GetAllUsers(string login, string password, bool integratedSecurity)
        {
            UserAccount systemAccount = integratedSecurity
                ? UserAccount.Create(true, login)
                : UserAccount.Create(login, password);

            // User accounts are looked up once, keyed by user name, so each user below finds its
            // password data by login; ToDictionary throws if two accounts share a user name.
            IDictionary<string, (UserAccount account, PasswordDataDto data)> accounts = Session.SecurityManager.GetUserAccounts(systemAccount)
                .ToDictionary(
                    item => item.UserName,
                    item =>
                    {
                        UserAccount userAccount = item;
                        PasswordDataDto? data = null;
                        // Accounts with integrated security get no password data, leaving data
                        // null.
                        if (!item.IntegratedSecurity)
                        {
                            data = new PasswordDataDto
                            {
                                Algorithm = item.PasswordHash.HashAlgorithmTypeCode.ToString(),
                                Iterations = item.PasswordHash.IterationsCount,
                                Salt = item.PasswordHash.Salt == null ? null : Convert.ToBase64String(item.PasswordHash.Salt)
                            };
                        }

                        return (userAccount, data);
                    });
            var result = new List<UserDto>();

            // Users with Transient storage are left out of the export.
            var allUsers = Session
                .SecurityManager
                .AllUsers
                .Where(u => u.StorageType != InstanceStorageType.Transient);

            foreach (var user in allUsers)
            {
                UserDto userDto = new UserDto
                {
                    ExternalId = user.Id.ToString(),
                    Description = user.AdditionalInfo,
                    Phone = user.Phone,
                    Email = user.Email,
                    Login = user.Login,
                    Photo = user.Photo,
                    FirstName = user.FirstName,
                    MiddleName = user.Patronymic,
                    LastName = user.LastName,
                    Roles = user.AllRoles.Select(x => x.Id.ToString()).ToList(),
                    Posts = user.Positions.Select(x => x.Id.ToString()).ToList(),
                    Status = user.Status,
                };

                // Users with Windows authorization are marked external and get no password fields.
                if (user.IsWindowsAutorization)
                {
                    userDto.IsExternal = true;
                }
                else
                {
                    // A user without a matching account entry gets no password fields.
                    if (accounts.TryGetValue(user.Login, out var account))
                    {
                        // A hash from the Plain algorithm is the password bytes themselves and is
                        // decoded as UTF-8 text; any other algorithm's hash is written as Base64
                        // next to its PasswordData.
                        userDto.Password = account.data.Algorithm == PasswordHashAlgorithmType.Plain.ToString()
                            ? Encoding.UTF8.GetString(account.account.PasswordHash.Hash)
                            : Convert.ToBase64String(account.account.PasswordHash.Hash);
                        userDto.PasswordData = account.data;
                    }
                }

                // The attribute list is created only when at least one of these values exists, so
                // users without either keep a null list and the serializer omits it.
                if (!string.IsNullOrEmpty(user.Im) || !string.IsNullOrEmpty(user.Web))
                {
                    userDto.Attributes ??= new List<AttributeValueDto>();
                    if (!string.IsNullOrEmpty(user.Im))
                    {
                        userDto.Attributes.Add(new AttributeValueDto
                        {
                            Name = "Служба мгновенных сообщений",
                            Value = user.Im
                        });
                    }

                    if (!string.IsNullOrEmpty(user.Web))
                    {
                        userDto.Attributes.Add(new AttributeValueDto
                        {
                            Name = "Веб-страница",
                            Value = user.Web
                        });
                    }
                }

                result.Add(userDto);
            }

            return result;
        }

        private List<UnitDto> GetAllUnits()
        {
            // Departments and their SubDepartments are walked into one flat sequence; Distinct
            // drops departments reached more than once, and the hierarchy survives through
            // ExternalParentId.
            var result = Session.SecurityManager.AllDepartments
                .Traverse(x => x.SubDepartments)
                .Distinct()
                .Select(department =>
                {
                    var unitDto = new UnitDto
                    {
                        Name = department.Name,
                        Description = department.Description.ToPlainText(),
                        ExternalId = department.Id.ToString(),
                        ExternalParentId = department.SuperDepartment?.Id.ToString(),
                        Phone = department.Phone,
                        WebPage = department.Web
                    };
                    return unitDto;
                })
                .ToList();
            return result;
        }

        private List<PostDto> GetAllPosts()
        {
            IModelCollection<IPosition> posts = Session.SecurityManager.AllPositions;
            // Each position carries its department's id and its roles' ids as strings, matching
            // the ExternalId values in the units and roles.
            var result = posts.Select(post => new PostDto
            {
                Name = post.Name,
                Description = post.Description.ToPlainText(),
                ExternalId = post.Id.ToString(),
                ExternalOrgUnitId = post.Department.Id.ToString(),
                Roles = post.Roles.Select(x => x.Id.ToString()).ToList(),
            }).ToList();
            return result;
        }

        #endregion
    }
}
