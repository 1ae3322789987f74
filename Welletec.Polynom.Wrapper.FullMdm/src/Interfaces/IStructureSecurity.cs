using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions;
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
    /// Настройки доступа к объекту структуры.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStructureSecurity : IApiObject
    {
        /// <summary>
        /// Объект, к которому применяется настройка доступа.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IStructureItemWithSecurity StructureItem { get; }
        /// <summary>
        /// Права.
        /// </summary>
        IModelCollection<IStructureRight> Rights { get; }
        /// <summary>
        /// Понятия для которых созданы отдельные права.
        /// </summary>
        IModelCollection<IStructureConceptSecurity> SecurityConcepts { get; }
        /// <summary>
        /// Текущий пользователь может редактировать настройки безопасности.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CurrentUserCanEditSecuritySettings { get; }
        /// <summary>
        /// Текущий пользователь может создавать и удалять дочерние объекты.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CurrentUserCanCreateAndDeleteChildItems { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity WrapperStructureSecurity { get; }
        
        /// <summary>
        /// Добавляет настройку уровня доступа для кокретного понятия.
        /// </summary>
        /// <param name="concept">Понятие.</param>
        /// <returns>Настройки доступа к понятию структуры.</returns>
        IStructureConceptSecurity AddSecurityFor(IConcept concept);
        /// <summary>
        /// Удаляет все настройки доступа для указанного понятия.
        /// </summary>
        /// <param name="concept">Понятие, чьи настройки доступа следует удалить.</param>
        void RemoveSecurityFor(IConcept concept);
    }
}
