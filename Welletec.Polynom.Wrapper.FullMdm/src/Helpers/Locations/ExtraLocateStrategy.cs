/*
 * Resolves a location through the extra-location lookup of the standard-references registry, which
 * receives the string unchanged. A non-null result goes through GetLocatedObject for the AsGroup
 * option, and a null result makes Locate return null.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
	internal class ExtraLocateStrategy : LocateStrategy
	{
		public ExtraLocateStrategy(IFullMdmRegistry registry) : base(registry)
		{
		}

		public override ILocateableApiObject Locate(string location, LocateWrapperOptions options)
		{
			if (GetByExtraLocation(location, out var obj))
				return GetLocatedObject(obj, options);

			return null;
		}



		/// <summary>
		/// Получить по экстра локации
		/// </summary>
		/// <returns></returns>
		private bool GetByExtraLocation(string location, out ILocateableApiObject locateableApiObject)
		{
			// No format check is done here, so null or empty strings are passed straight to the
			// registry.
			locateableApiObject = Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.GetClassificationItemByExtraLocation(location);
			return locateableApiObject != null;
		}
	}
}
