// Stand-in for the catalogue engine: a location string and the objects it names. Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    public class Location
    {
        public Location(string location, IPropertiesModelRegistry modelRegistry)
        {
            Text = location;
            ModelRegistry = modelRegistry;
        }

        public string Text { get; }

        public IPropertiesModelRegistry ModelRegistry { get; }

        public ILocateableApiObject ItemObject { get; set; }

        public ILocateableApiObject TargetObject { get; set; }
    }
}
