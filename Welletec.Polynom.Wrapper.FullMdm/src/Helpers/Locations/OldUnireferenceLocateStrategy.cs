/*
 * Resolves an old-style unireference location string to an API object. Locate checks the string's
 * shape and converts its 22-character value part into a Guid. It then looks up an element or group
 * with that id through the properties model registry and hands the result, with the options, to
 * the base class's GetLocatedObject. Any string that fails the shape check yields null.
 */
using System;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
    /// <summary>
    /// Позиционирует относительно старых unireference.
    /// </summary>
    internal class OldUnireferenceLocateStrategy : LocateStrategy
    {
        /// <inheritdoc />
        public OldUnireferenceLocateStrategy(IFullMdmRegistry registry) : base(registry)
        {
        }

        /// <inheritdoc />
        public override ILocateableApiObject Locate(String location, LocateWrapperOptions options)
        {
            // The out value is only used when the call returns true.
            ILocateableApiObject locateableApiObject;
            if (GetByOldUnireferLocation(location, out locateableApiObject))
            {
                return GetLocatedObject(locateableApiObject, options);
            }

            return null;
        }

        private Boolean GetByOldUnireferLocation(String oldLocation, out ILocateableApiObject locateableApiObject)
        {
            // Reset first so the out parameter is defined on every early return.
            locateableApiObject = null;
            
            Guid objectGuid;
            if (!IsOldUnireferLocation(oldLocation, out objectGuid))
            {
                return false;
            }

            // The lookup is limited to the element and group runtime classes; the method reports
            // true once the location has the right shape, whatever the lookup returned.
            locateableApiObject = (ILocateableApiObject)Registry.PropertiesModelRegistry
                .GetAbleToHaveIdObject(objectGuid, new[] { ElementData.RunTimeClass(), GroupData.RunTimeClass() });

            return true;
        }

        private Boolean IsOldUnireferLocation(String oldLocation, out Guid objGuid)
        {
            // Example: "x=" followed by 22 characters passes; "a=b=c" splits into three parts and
            // fails; "x=" alone leaves an empty second part and fails.
            objGuid = Guid.Empty;
            
            if (String.IsNullOrEmpty(oldLocation))
            {
                return false;
            }

            // Exactly one '=' is required, giving two parts; the text before it is not inspected.
            var strings = oldLocation.Split('=');
            if (strings.Length != 2)
            {
                return false;
            }

            var unireference = strings[1];
            if (String.IsNullOrEmpty(unireference) || unireference.Length != 22)
            {
                return false;
            }

            // Only the length is checked beforehand, so the conversion of the characters
            // themselves is left to GuidParse.ConvertUnireferenceGuid.
            objGuid = GuidParse.ConvertUnireferenceGuid(strings[1]);
            return true;
        }
    }
}
