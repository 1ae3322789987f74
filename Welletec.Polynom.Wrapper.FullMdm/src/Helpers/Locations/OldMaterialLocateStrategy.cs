/*
 * Resolves old material location strings to an element or group. IsOldMaterialLocation takes a
 * marked GUID string after a caret and converts it with GuidParse.ConvertMaterialsGuid.
 * GetByOldMaterialLocation then looks the GUID up among ElementData and GroupData objects, and
 * Locate applies the AsGroup option through GetLocatedObject.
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
	internal class OldMaterialLocateStrategy: LocateStrategy
	{
		public OldMaterialLocateStrategy(IFullMdmRegistry registry)
			: base(registry)
		{
		}

		public override ILocateableApiObject Locate(string location, LocateWrapperOptions options)
		{
			if (GetByOldMaterialLocation(location, out var obj))
				return GetLocatedObject(obj, options);
			
			return null;
		}

		/// <summary>
		/// Попытка GetByOldMaterialLocation
		/// </summary>
		/// <param name="oldLocation"></param>
		/// <param name="locateableApiObject"></param>
		/// <returns></returns>
		private bool GetByOldMaterialLocation(string oldLocation, out ILocateableApiObject locateableApiObject)
		{
			locateableApiObject = null;
			if (!IsOldMaterialLocation(oldLocation, out var objGuid))
				return false;
			locateableApiObject = (ILocateableApiObject)Registry.PropertiesModelRegistry
				.GetAbleToHaveIdObject(objGuid, new[] { ElementData.RunTimeClass(), GroupData.RunTimeClass() });
			return true;
		}

		/// <summary>
		/// Является ли строка OldMaterialLocation
		/// </summary>
		/// <param name="oldLocation"></param>
		/// <param name="objGuid"></param>
		/// <returns></returns>
		private bool IsOldMaterialLocation(string oldLocation, out Guid objGuid)
		{
			objGuid = Guid.Empty;
			if (string.IsNullOrEmpty(oldLocation))
				return false;
			const string symbol = "^";
			var splitterIndex = oldLocation.IndexOf(symbol, StringComparison.Ordinal);
			if (splitterIndex < 0)
				return false;
			// Only the first caret counts: for "abc^X:Vxxx" the index is 3 and loc is "X:Vxxx". A
			// caret at the very end leaves loc empty, and the string is rejected.
			var loc = oldLocation.Substring(splitterIndex + 1, oldLocation.Length - splitterIndex - 1);
			if (string.IsNullOrEmpty(loc))
				return false;
			var splitLoc = loc.Split(':', StringSplitOptions.None);

			// Exactly one colon must follow the caret, so "a^b:c:d" splits into three parts and
			// fails.
			if (splitLoc.Length != 2)
				return false;
			var guidString = splitLoc[1];
			// The part after the colon must be 33 characters long and start with 'V' before it is
			// converted.
			if (guidString.Length != 33 || guidString[0] != 'V')
				return false;
			objGuid = GuidParse.ConvertMaterialsGuid(guidString);
			return true;
		}
	}
}
