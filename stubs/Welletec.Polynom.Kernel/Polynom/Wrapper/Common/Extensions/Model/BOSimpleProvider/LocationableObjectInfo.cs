// Stand-in for the catalogue engine: where a model object is found. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    public class LocationableObjectInfo
    {
        public LocationableObjectInfo(ObjectLocation defaultLocation)
        {
            DefaultLocation = defaultLocation;
        }

        /// <summary> The path by which the object is found first. </summary>
        public ObjectLocation DefaultLocation { get; }
    }
}
