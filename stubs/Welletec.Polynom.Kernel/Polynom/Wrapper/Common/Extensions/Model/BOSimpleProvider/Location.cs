// Stand-in for the catalogue engine: a location string and the objects it names. Not the real engine.
using System.Collections;
using System.Xml;
using System.Xml.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    public class Location
    {
        private ILocateableApiObject _targetObject;
        private ILocateableApiObject _itemObject;

        public Location(string location, IPropertiesModelRegistry modelRegistry)
        {
            Text = location;
            ModelRegistry = modelRegistry;
        }

        public string Text { get; }

        public IPropertiesModelRegistry ModelRegistry { get; }

        /// <summary> The item that owns the location: the object it names, unless set. </summary>
        public ILocateableApiObject ItemObject
        {
            get => _itemObject ?? TargetObject;
            set => _itemObject = value;
        }

        /// <summary> The object the location names (see <see cref="ObjectLocation"/>), unless set; null if none is alive there. </summary>
        public ILocateableApiObject TargetObject
        {
            get => _targetObject ??= Find();
            set => _targetObject = value;
        }

        /// <summary>
        /// Walks down from the references by the items' names: each one among what those found for the item before it hold, in
        /// their collections or as a part of their own (a reference's document and viewpoint catalogs: what it holds that is not
        /// above it); an object with no name is an empty item, so a reference's document and viewpoint catalogs are both found for it.
        /// </summary>
        private ILocateableApiObject Find()
        {
            List<string> names;
            try
            {
                names = XElement.Parse(Text).Elements("item").Select(item => item.Value).ToList();
            }
            catch (XmlException)
            {
                return null;
            }

            var resolver = new CoreObjectInfoResolver(ModelRegistry);
            IEnumerable candidates = ModelRegistry.StandardReferencesPackageRegistry.AllStandardReferences.AllStandardReferencesOrderedCollection;
            List<ILocateableApiObject> found = [];
            var above = new List<object>();
            foreach (var name in names)
            {
                found = candidates.OfType<ILocateableApiObject>().Where(candidate => candidate.IsAlive && (resolver.GetName(candidate) ?? string.Empty) == name).ToList();
                if (found.Count == 0)
                {
                    return null;
                }

                above.AddRange(found);
                candidates = found.SelectMany(item =>
                {
                    var members = item.GetType().GetInterfaces().SelectMany(contract => contract.GetProperties()).Where(property => property.GetIndexParameters().Length == 0).ToList();
                    return members
                        .Where(property => property.PropertyType.IsGenericType
                                           && typeof(IEnumerable).IsAssignableFrom(property.PropertyType)
                                           && typeof(ILocateableApiObject).IsAssignableFrom(property.PropertyType.GetGenericArguments()[0]))
                        .SelectMany(property => ((IEnumerable)property.GetValue(item))?.Cast<object>() ?? [])
                        .Concat(members.Where(property => typeof(ILocateableApiObject).IsAssignableFrom(property.PropertyType)).Select(property => property.GetValue(item))
                            .Where(part => part != null && !above.Contains(part)));
                }).ToList();
            }

            return found.FirstOrDefault();
        }
    }
}
