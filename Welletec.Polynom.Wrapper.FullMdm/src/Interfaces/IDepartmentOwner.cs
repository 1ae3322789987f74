/*
 * Defines the destination type that department moves accept, and exposes its counterpart from the
 * Security extensions model.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDepartmentOwner : IApiObject
    {
        Security.Extensions.Model.IDepartmentOwner WrapperDepartmentOwner { get; }
    }
}
