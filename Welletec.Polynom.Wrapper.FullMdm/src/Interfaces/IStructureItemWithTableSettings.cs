using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект с возможными настройками таблицы.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStructureItemWithTableSettings : IApiObject
    {
        /// <summary>
        /// Настройки таблицы.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IHierarchicalTableSettings TableSettings { get; }
        /// <summary>
        /// Настройки отображения для текущего пользователя переопределены.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool TableSettingsAreOverriddenForCurrentUser { get; set; }
        /// <summary>
        /// Настройки отображения для текущего пользователя.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IUserTableSettings TableSettingsForCurrentUser { get; }
        /// <summary>
        /// Пользователи, у которых есть собственные настройки отображения.
        /// </summary>
        IModelCollection<IUser> UsersWithOwnTableSettings { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings { get; }
        /// <summary>
        /// Возвращает настройки указанного пользователя.
        /// </summary>
        /// <param name="user">Пользователь.</param>
        /// <returns>Настройки пользователя.</returns>
        IUserTableSettings GetTableSettingsForUser(IUser user);
        /// <summary>
        /// Создает настройки таблицы для указанного пользователя.
        /// </summary>
        /// <param name="user">Пользователь.</param>
        /// <returns>Созданные настройки.</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IUserTableSettings CreateTableSettingsForUser(IUser user);
    }
}
