using System;
using System.Runtime.InteropServices;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Engine.Common.Interfaces;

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
