// Stand-in for the catalogue engine: a value of a property, as a formula gives it. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public interface IPropertyValueCommon
    {
    }
}
