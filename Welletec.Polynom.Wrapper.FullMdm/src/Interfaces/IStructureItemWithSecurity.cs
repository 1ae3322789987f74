using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект с возможными настройками доступа.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStructureItemWithSecurity : IAbleToHaveId
    {
        /// <summary>
        /// Настройки доступа.
        /// </summary>
        IStructureSecurity Security { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity { get; }
    }
}
