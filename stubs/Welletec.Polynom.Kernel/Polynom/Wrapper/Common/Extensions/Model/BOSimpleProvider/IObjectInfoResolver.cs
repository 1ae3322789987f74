// Stand-in for the catalogue engine: what names the objects of a location. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    public interface IObjectInfoResolver
    {
        /// <summary> The name of <paramref name="modelObject"/> in a location text. </summary>
        string GetName(IModelObject modelObject);
    }
}
