/*
 * Recognizes location strings that begin with "<location" and parses them into a Location against
 * the properties model registry. It returns either the owning item or the target object depending
 * on the options; other strings yield null.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
    /// <summary>
    /// Позиционирует относительно полиномного location.
    /// </summary>
    internal class PolynomLocateStrategy : LocateStrategy
    {
        /// <inheritdoc />
        public PolynomLocateStrategy(IFullMdmRegistry registry) : base(registry)
        {
        }

        /// <inheritdoc />
        public override ILocateableApiObject Locate(string location, LocateWrapperOptions options)
        {
            if (IsPolynomLocation(location))
            {
                var polynomLocation = new Location(location, Registry.PropertiesModelRegistry);
                // With the ReturnOwner flag set, the location's ItemObject is returned; otherwise
                // its TargetObject.
                return options.HasFlag(LocateWrapperOptions.ReturnOwner) ? polynomLocation.ItemObject : polynomLocation.TargetObject;
            }

            return null;
        }

        private bool IsPolynomLocation(string location)
        {
            // A null location is rejected before StartsWith, which would otherwise throw.
            return location != null && location.StartsWith("<location");
        }
    }
}
