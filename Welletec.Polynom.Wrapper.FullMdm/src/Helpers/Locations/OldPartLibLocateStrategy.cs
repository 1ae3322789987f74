/*
 * Resolves old part library locations, which are strings beginning with PART: or SHORTLOC:, to an
 * element or viewpoint. The string is converted with GuidParse.ConvertPartLibGuid and the GUID is
 * looked up. If that finds nothing, RepairPartLibLocation.RepairLoc rewrites the string and a
 * second lookup uses the repaired form. Any hit goes through GetLocatedObject for the AsGroup
 * option.
 */
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
	internal class OldPartLibLocateStrategy : LocateStrategy
	{
		public OldPartLibLocateStrategy(IFullMdmRegistry registry)
			: base(registry)
		{
		}

		public override ILocateableApiObject Locate(string location, LocateWrapperOptions options)
		{
			if (GetByOldPartLibLocation(location, out var obj))
				return GetLocatedObject(obj, options);
			return null;
		}

		/// <summary>
		/// Попытка GetByOldPartLibLocation
		/// </summary>
		/// <param name="oldLocation"></param>
		/// <param name="locateableApiObject"></param>
		/// <returns></returns>
		private bool GetByOldPartLibLocation(string oldLocation, out ILocateableApiObject locateableApiObject)
		{
			locateableApiObject = null;
			if (!IsOldPartLibLocation(oldLocation, out var objGuid))
				return false;
			locateableApiObject = (ILocateableApiObject)Registry.PropertiesModelRegistry
				.GetAbleToHaveIdObject(objGuid, new[] { ElementData.RunTimeClass(), ViewpointData.RunTimeClass() });

			if (locateableApiObject == null)
			{
				var repairedPartLibLocation = RepairPartLibLocation.RepairLoc(oldLocation);
				// When the repair leaves the string unchanged, no second lookup is made and the
				// result is false.
				if (repairedPartLibLocation.Equals(oldLocation))
					return false;

				// The second GUID comes from the repaired string, not the original, and is looked
				// up among the same two classes.
				objGuid = GuidParse.ConvertPartLibGuid(repairedPartLibLocation);
				locateableApiObject = (ILocateableApiObject)Registry.PropertiesModelRegistry
					.GetAbleToHaveIdObject(objGuid, new[] { ElementData.RunTimeClass(), ViewpointData.RunTimeClass() });
			}

			return locateableApiObject != null;
		}

		/// <summary>
		/// Является ли строка IsOldPartLibLocation
		/// </summary>
		/// <param name="oldLocation"></param>
		/// <param name="objGuid"></param>
		/// <returns></returns>
		private bool IsOldPartLibLocation(string oldLocation, out Guid objGuid)
		{
			objGuid = Guid.Empty;
			if (string.IsNullOrEmpty(oldLocation))
				return false;

			// The prefix test alone decides validity, and the GUID conversion then runs on the
			// whole string, prefix included.
			if (!oldLocation.StartsWith("PART:") && !oldLocation.StartsWith("SHORTLOC:"))
				return false;
			objGuid = GuidParse.ConvertPartLibGuid(oldLocation);
			return true;
		}
	}
}
