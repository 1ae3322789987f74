// Stand-in for the catalogue engine: a location string and the objects it names. Not the real engine.
using System.Text.RegularExpressions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    /// <summary>
    /// A location of the stand-in names an object by its type and object ids: &lt;location typeId="4" objectId="1"/&gt;.
    /// </summary>
    public class Location
    {
        private static readonly Regex Ids = new Regex("^<location typeId=\"(-?\\d+)\" objectId=\"(-?\\d+)\"/>$");

        public Location(string location, IPropertiesModelRegistry modelRegistry)
        {
            Text = location;
            ModelRegistry = modelRegistry;
            var ids = Ids.Match(location ?? string.Empty);
            if (ids.Success)
            {
                ItemObject = TargetObject = modelRegistry.GetObject(CoreObjectIdentifier.Create(short.Parse(ids.Groups[1].Value), int.Parse(ids.Groups[2].Value))) as ILocateableApiObject;
            }
        }

        public string Text { get; }

        public IPropertiesModelRegistry ModelRegistry { get; }

        public ILocateableApiObject ItemObject { get; set; }

        public ILocateableApiObject TargetObject { get; set; }

        /// <summary> The location of <paramref name="modelObject"/>. </summary>
        public static string Of(IModelObject modelObject)
        {
            return $"<location typeId=\"{modelObject.TypeId}\" objectId=\"{modelObject.ObjectId}\"/>";
        }
    }
}
