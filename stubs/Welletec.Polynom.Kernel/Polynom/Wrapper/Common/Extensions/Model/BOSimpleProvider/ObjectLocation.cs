// Stand-in for the catalogue engine: the path to a model object, from the top down. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    /// <summary>
    /// The objects from the top down to the object found, each shown by its name in the location text.
    /// </summary>
    public class ObjectLocation
    {
        public ObjectLocation(IEnumerable<IModelObject> path)
        {
            Path = path.ToList();
        }

        public IReadOnlyList<IModelObject> Path { get; }

        /// <summary> The location text, the objects named by <paramref name="resolver"/>, parted by '/'. </summary>
        public string ToString(IObjectInfoResolver resolver)
        {
            return string.Join("/", Path.Select(resolver.GetName));
        }
    }
}
