using System;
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
    /// Право доступа к объекту структуры с параметрами конкретного понятия структуры.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStructureConceptRight : IApiObject
    {
        /// <summary>
        /// Право на чтение.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool Read { get; set; }
        /// <summary>
        /// Право на чтение и запись.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool ReadWrite { get; set; }
        /// <summary>
        /// Флаг Может менять право чтение.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CanChangeRead { get; }
        /// <summary>
        /// Флаг Может менять право чтение-запись.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CanChangeReadWrite { get; }
        /// <summary>
        /// Переопределено вручную (и более не может быть вычислено автоматически из родительских понятий).
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool IsOverridden { get; set; }
        /// <summary>
        /// Субъект доступа.
        /// </summary>
        ISecurityAccessSubject Subject { get; }
        /// <summary>
        /// Переопределено дополнительным правом администратора справочника.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        bool IsOverriddenByReferenceAdministratorRight { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight WrapperStructureConceptRight { get; }

    }
}
