using System;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Право доступа к объекту структуры с параметрами (чтение, запись и удаление).
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStructureRight : IApiObject
    {
        /// <summary>
        /// Субъект доступа.
        /// </summary>
        ISecurityAccessSubject Subject { get; }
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
        /// Право на создание и удаление.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CreatingDeleting { get; set; }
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
        /// Флаг Может менять право на создание и удаление.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CanChangeCreatingDeleting { get; }
        /// <summary>
        /// Переопределено дополнительным правом администратора справочника.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        bool IsOverriddenByReferenceAdministratorRight { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight WrapperStructureRight { get; }
    }
}
