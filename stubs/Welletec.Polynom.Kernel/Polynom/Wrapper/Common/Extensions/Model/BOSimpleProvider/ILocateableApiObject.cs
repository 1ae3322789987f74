// Stand-in for the catalogue engine: ILocateableApiObject, a model object that can be found by its location. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    public interface ILocateableApiObject : IModelObject
    {
        /// <summary> Where the object is found. </summary>
        LocationableObjectInfo LocationableObjectInfo { get; }
    }
}
