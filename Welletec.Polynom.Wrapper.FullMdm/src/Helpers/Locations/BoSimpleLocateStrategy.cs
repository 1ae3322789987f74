/*
 * Resolves a location string of the BoSimple form to a model object. IsBoSimpleLocation checks the
 * prefix and splits out a unique id, and GetByBoSimpleLocation looks that id up with
 * GetClassificationItemByUniqueId. Locate then passes any hit through the shared GetLocatedObject,
 * so the AsGroup option can swap it for its owner. A string that fails the format check, or an id
 * that matches no item, yields null.
 */
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
	internal partial class BoSimpleLocateStrategy : LocateStrategy
	{
		public BoSimpleLocateStrategy(IFullMdmRegistry registry)
			: base(registry)
		{
		}

		public override ILocateableApiObject Locate(string location, LocateWrapperOptions options)
		{
			if (GetByBoSimpleLocation(location, out var obj))
				return GetLocatedObject(obj, options);

			return null;
		}

		/// <summary>
		/// Попытка GetByBoSimpleLocation
		/// </summary>
		/// <param name="location"></param>
		/// <param name="locateableApiObject"></param>
		/// <returns></returns>
		private bool GetByBoSimpleLocation(string location, out ILocateableApiObject locateableApiObject)
		{
			locateableApiObject = null;
			if (!IsBoSimpleLocation(location, out var uniqueId))
				return false;

			// Success depends on the lookup as well as the format, so a well-formed id with no
			// matching item still returns false.
			locateableApiObject = GetClassificationItemByUniqueId(uniqueId);
			return locateableApiObject != null;
		}

		/// <summary>
		/// Является ли строка GetByBoSimpleLocation
		/// </summary>
		/// <param name="location"></param>
		/// <param name="uniqueId"></param>
		/// <returns></returns>
		private bool IsBoSimpleLocation(string location, out string uniqueId)
		{
			uniqueId = null;
			if (string.IsNullOrEmpty(location))
				return false;
			if (!location.StartsWith(GlobalConsts.BoSimple))
				return false;
			//BoSimple:ElementData:som23987e09q4bu0o8238tu2o0123t2
			var splitLocation = location.Split(new[] { GlobalConsts.BoSimpleLocationDelimiter },
				System.StringSplitOptions.RemoveEmptyEntries);
			// After empty pieces are dropped, only two or three parts are accepted, and the second
			// part is taken as the id whatever follows it.
			if (splitLocation.Length < 2 || splitLocation.Length > 3)
				return false;
			uniqueId = splitLocation[1];
			return true;
		}
	}
}
