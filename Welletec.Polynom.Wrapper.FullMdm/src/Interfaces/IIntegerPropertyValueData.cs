// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Plain int payload, shared by stored values and detached data.
    /// </summary>
    public interface IIntegerPropertyValueData : IPropertyValueData
    {
        int Value { get; }
    }
}
