using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using AscOrm = Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A object, that storages of meta-information of run-time types of objects
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRunTimeClassifierReflection : IApiObject
    {
        /// <summary>
        /// Represents a wrapper of the reflection
        /// </summary>
        AscOrm.IRunTimeClassifierReflection WrapperRunTimeClassifierReflection { get; }

        /// <summary>
        /// Type of run-time classifier described in this reflection
        /// </summary>
        ObjectType RunTimeType { get; }
    }
}
