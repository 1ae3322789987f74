// Stand-in for the catalogue engine: the path to a model object, from the top down. Not the real engine.
using System.Xml.Linq;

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

        /// <summary>
        /// The location text: a &lt;location&gt; with an &lt;item&gt; for each object, named by <paramref name="resolver"/>
        /// (<see cref="Location"/> finds the object by it).
        /// </summary>
        public string ToString(IObjectInfoResolver resolver)
        {
            return new XElement("location", Path.Select(item => new XElement("item", resolver.GetName(item)))).ToString(SaveOptions.DisableFormatting);
        }
    }
}
