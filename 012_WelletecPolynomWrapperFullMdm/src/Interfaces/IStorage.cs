using System;
using System.Runtime.InteropServices;
using Welletec.Polynom.Api;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Api.Extensions.Model.Search;
using Welletec.Polynom.Api.Extensions.Model;
using Welletec.Polynom.Api.Extensions.Model.BaseProperties;
using Welletec.Polynom.Hierarchy;
using Welletec.Polynom.Extensions.Model.Measures;
using Welletec.Polynom.Api.Extensions.Model.Measures;
using Welletec.Polynom.Utilities;
using Welletec.Polynom.Extensions.Model.Files;
using Welletec.Polynom.Attributes;
using Welletec.Polynom.Extensions.Model.BaseProperties.NumberValues;
using Welletec.Polynom.Api.Extensions.Model.Notifications;
using Welletec.Polynom.Api.Attributes;
using Welletec.Polynom.Api.ObjectValues;
using Welletec.Polynom.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Extensions.Model.Catalogization;
using Welletec.Polynom.Extensions.Model.Catalogization.Roles;
using Welletec.Polynom.Extensions.Model.Storage;
using Welletec.Polynom.Extensions.Model.Database;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ValueImpl = Welletec.Polynom.Api.ObjectValues.ValueImpl;
using ValueImplExt = Welletec.Polynom.Api.ObjectValues.ValueImplExt;
using Welletec.Polynom.Extensions.Model.Orm;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Names;
using Welletec.Polynom.Orm;
using Welletec.Polynom.Utilities.Extensions.CommandLine;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Хранилище приложения.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStorage : IAbleToHaveId
    {
        /// <summary>
        /// Версия хранилища.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string Version { get; }
        /// <summary>
        /// Дата создания.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        DateTime DateOfCreation { get; }
        /// <summary>
        /// Библиотека компонентов.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string ComponentLibrary { get; set; }
        /// <summary>
        /// Параметры подключения.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string ElementFactoryConnectionSettings { get; set; }
        /// <summary>
        /// Возможность дублирования имен объектов.
        /// </summary>
        /// <value>Если не установлено никаких ограничений, то свойство содержит <see cref="CanDoEnum.Allowed"/>.</value>
        CanDoEnum AllowDuplicateNames { get; set; }
        /// <summary>
        /// Возможность дублирования имен определений свойств.
        /// </summary>
        /// <value>Если не установлено никаких ограничений, то свойство содержит <see cref="CanDoEnum.Allowed"/>.</value>
        CanDoEnum AllowPropertyDefinitionDuplicateNames { get; set; }
        /// <summary>
        /// Автоматическое создание частей при ссылках.
        /// </summary>
        /// <value>Если не установлено никаких ограничений, то свойство содержит <see cref="CanDoEnum.Allowed"/>.</value>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        CanDoEnum DoAutoCreatePart { get; set; }
        /// <summary>
        /// Пересчитывать числовые вещественные значения при изменении ед. измерения.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        bool RecalculateDoubleAfterMeasureUnitChanged { get; set; }
        /// <summary>
        /// Имя сервера БД.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string Server { get; }
        /// <summary>
        /// Порт сервера БД.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        int Port { get; }
        /// <summary>
        /// Имя БД.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string Database { get; }
        /// <summary>
        /// Тип сервера БД.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string DbmsType { get; }
        /// <summary>
        /// Все патчи.
        /// </summary>
        IModelCollection<IDataPatch> AllDataPatches { get; }
        /// <summary>
        /// Таблица замещения похожих символов.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        ISimilarCharactersTable SimilarCharactersTable { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage WrapperStorage { get; }

        /// <summary>
        /// Проверяет наличие определения свойства с указанным именем.
        /// </summary>
        /// <param name="name">Имя определения свойства.</param>
        /// <returns><c>True</c>, если определение свойства с таким именем существует, иначе <c>false</c>.</returns>
        bool IsPropertyDefinitionWithNameExists(string name);
        /// <summary>
        /// Создать объект типа Патч данных.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="description">Описание.</param>
        /// <param name="id">Id.</param>
        /// <returns>Патч данных.</returns>
        IDataPatch CreateDataPatch(string name, string description, System.Nullable<System.Guid> id = null);
        /// <summary>
        /// Выполнить перерасчет прав.
        /// </summary>
        /// <returns>Ссылка на IAsyncOperation.</returns>
        IAsyncOperation RecalculateAllRightsAsync();
    }
}
