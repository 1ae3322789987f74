using Welletec.Polynom.Common;
using Welletec.Polynom.Engine.Core.Entity.ObjectSpace;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр ORM-параметров.
    /// </summary>
    public interface IOrmRegistry
    {
        /// <summary>
        /// Создает драйвер.
        /// </summary>
        /// <param name="providerType">Строка, идентифицирующая СУБД</param>
        /// <param name="dataSource">Имя хоста в локальной сети</param>
        /// <param name="port">Порт для подключения</param>
        /// <param name="initialCatalog">Имя базы данных</param>
        /// <param name="integratedSecurity">Аутентификация с помощью Windows</param>
        /// <param name="userId">Имя пользователя</param>
        /// <param name="password">Пароль</param>
        /// <param name="schemaName">Схема</param>
        IDriver CreateDriver(string providerType,
            string dataSource,
            int port,
            string initialCatalog,
            bool integratedSecurity,
            string userId,
            string password,
            string schemaName);

        /// <summary>
        /// Создает драйвер.
        /// </summary>
        /// <param name="providerType">Строка, идентифицирующая СУБД</param>
        /// <param name="dataSource">Имя хоста в локальной сети</param>
        /// <param name="port">Порт для подключения</param>
        /// <param name="initialCatalog">Имя базы данных</param>
        /// <param name="integratedSecurity">Аутентификация с помощью Windows</param>
        /// <param name="userId">Имя пользователя</param>
        /// <param name="password">Пароль</param>
        /// <param name="schemaName">Схема</param>
        IDriver CreateDriver(DbmsTypes providerType,
            string dataSource,
            int port,
            string initialCatalog,
            bool integratedSecurity,
            string userId,
            string password,
            string schemaName);

        /// <summary>
        /// Создает пространство объектов
        /// </summary>
        /// <param name="driver">Драйвер</param>
        /// <param name="modelManager">Менеджер модели</param>
        /// <param name="isAdministrationSession">Будет ли использоваться данное пространство для административных целей</param>
        IObjectSpace CreateObjectSpace(IDriver driver, IRunTimeModelManager modelManager,
            bool isAdministrationSession = false);

        /// <summary>
        /// Создает инструменты базы данных
        /// </summary>
        /// <param name="driver">Драйвер</param>
        IDatabaseTools CreateDatabaseTools(IDriver driver);

        /// <summary>
        /// Создает пространство объектов.
        /// </summary>
        /// <param name="driver">Драйвер</param>
        IObjectSpace CreateObjectSpaceFullText(IDriver driver);
    }
}
