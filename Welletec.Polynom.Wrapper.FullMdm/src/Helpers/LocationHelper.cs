/*
 * Turns a location string into a lookup chain and resolves it. PreprocessLocation strips a leading
 * prefix. For locations starting with PART: or SHORTLOC:, or BOSimple strings wrapping one, it
 * joins the input with a repaired variant and the original, using the _|_ delimiter.
 * GetLocationableObject splits that chain and asks each registered locate strategy about each
 * piece in order. It returns the first non-null hit, and otherwise returns null or throws.
 */
using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers;

internal class LocationHelper
{
	/// <summary>
	/// Keyed by the original part-library location. Each entry holds the repaired location and the
	/// original, and the cache is created with a five-minute TimeSpan.
	/// </summary>
	private readonly ObjectCache<string, Tuple<string, string>> _locationsCache;
	private IFullMdmRegistry _registry;

	public LocationHelper(IFullMdmRegistry registry)
	{
		_registry = registry;
		_locationsCache = new ObjectCache<string, Tuple<string, string>>(TimeSpan.FromMinutes(5));
	}
    
	public string PreprocessLocation(string location, Enums.LocateOptions options)
	{
		// Empty input and the NoCheckCompLib flag both skip every step and return the location
		// untouched.
		if (string.IsNullOrEmpty(location) || options.HasFlag(Enums.LocateOptions.NoCheckCompLib))
		{
			return location;
		}
		
		// The bool result is ignored: when no prefix pair matches, inputLocation simply equals
		// location.
		TryParseLocation(location, new[] { "\x0003", "\x00030;", "\x0003" }, out var inputLocation, out _);
		if (string.IsNullOrEmpty(inputLocation))
		{
			return inputLocation;
		}


		
		// The input always comes first. When an old part-library form is recognised, variants are
		// appended and the original part-library location is appended again as the last entry.
		// Example: 'PART:A' repaired to 'B' gives 'PART:A_|_B_|_PART:A'.
		var newLocations = new List<string>() {inputLocation};

			//"PART:GOST 10194-71M10"
		if (IsOldPartLibLocation(inputLocation))
		{
			var newPartLocationAfter = GetNewOldPartLibLocation(inputLocation, out var strOld);

			if (!string.IsNullOrEmpty(newPartLocationAfter))
			{
				newLocations.Add(newPartLocationAfter);
			}

			newLocations.Add(strOld);
		}
		else if (IsBoSimpleOldPartLibLocation(inputLocation, out string partLibLocation))
		{
			newLocations.Add(partLibLocation);
			
			var newPartLocationAfter = GetNewOldPartLibLocation(partLibLocation, out var strOld);

			if (!string.IsNullOrEmpty(newPartLocationAfter))
			{
				newLocations.Add(newPartLocationAfter);
			}

			newLocations.Add(strOld);
		}



		// A single entry means no variant was added, so the bare input is returned without
		// delimiters.
		if (newLocations.Count != 1)
		{
			return string.Join(GlobalConsts.AdditionLocationsDelimiter, newLocations);
		}

		return inputLocation;
	}

	public ILocateableApiObject GetLocationableObject(string aLocation, Enums.LocateOptions options = Enums.LocateOptions.None)
	{
		if (string.IsNullOrEmpty(aLocation))
		{
			return null;
		}

		var locations = aLocation.Split(new[] { GlobalConsts.AdditionLocationsDelimiter }, StringSplitOptions.None);

		// When there are several pieces, the last one is skipped because PreprocessLocation puts a
		// duplicate of the original there. That piece serves only as the name in the error
		// message.
		var locationsToProcess = locations.Length <= 1 ? locations : locations.Take(locations.Length - 1);

		LocateWrapperOptions wrapperOptions = EnumConverter.FromLocateOptions(options);

		foreach (var locationToProcess in locationsToProcess)
		{
			foreach (var locateStrategy in _registry.LocationStrategies)
			{
				var result = locateStrategy.Locate(locationToProcess, wrapperOptions);
				if (result != null)
				{
					return result;
				}
			}
		}
		
		// A one-piece location never throws, even without NoException.
		if (wrapperOptions.HasFlag(LocateWrapperOptions.NoException) || locations.Length == 1)
		{
			return null;
		}

		var nonLocatedPart = locations.Last();
		throw new Exception(string.Format(Resources.ErrorResources.StandardItemNotFound, nonLocatedPart));
	}
	
	public bool IsPolynomLocation(string location)
	{
		return location != null && location.StartsWith("<location");
	}

	private bool IsOldPartLibLocation(string location)
	{
		if (string.IsNullOrEmpty(location))
		{
			return false;
		}

		return location.StartsWith("PART:") || location.StartsWith("SHORTLOC:");
	}

	private bool IsBoSimpleOldPartLibLocation(string location, out string partLibLocation)
	{
		partLibLocation = null;
		if (string.IsNullOrEmpty(location))
		{
			return false;
		}

		if (!location.StartsWith(GlobalConsts.BoSimple))
		{
			return false;
		}

		// Example: 'BOSimple***x***PART:A' splits into three pieces and yields 'PART:A'; any other
		// count rejects the string.
		var parts = location.Split(new[] { GlobalConsts.BoSimpleLocationDelimiter },
			StringSplitOptions.RemoveEmptyEntries);

		if (parts.Length != 3)
		{
			return false;
		}

		partLibLocation = parts[2];
		return true;
	}
	
	private string GetNewOldPartLibLocation(string location, out string name)
	{
		var (newLocation, cachedName) = _locationsCache.GetOrCreate(location, () =>
		{
			var nameCombined = RepairPartLibLocation.RepairLoc(location);

			return new Tuple<string, string>(nameCombined, location);
		});
			
		name = cachedName;

		// Null is returned when the repair gives nothing new, so the caller adds no duplicate
		// entry.
		if (!string.IsNullOrEmpty(newLocation) && location != newLocation)
		{
			return newLocation;
		}

		return null;
	}
	
	/// <summary>
	/// Распарать локацию
	/// </summary>
	/// <param name="inputLocation">Полная локация</param>
	/// <param name="prefixes">Массив префиксов</param>
	/// <param name="location">Локация без префикса</param>
	/// <param name="prefix">Префикс</param>
	/// <returns>true - чистая локация; false - чистый префикс</returns>
	private bool TryParseLocation(string inputLocation, string[] prefixes, out string location, out string prefix)
	{
		location = inputLocation;
		prefix = null;

		if (string.IsNullOrEmpty(inputLocation))
		{
			return false;
		}

		var xmlHead = prefixes[0];
		if (prefixes.Length != 0 && inputLocation.StartsWith(xmlHead))
		{
			foreach (var additionalPrefix in prefixes.Skip(1))
			{
				var index = inputLocation.IndexOf(additionalPrefix, xmlHead.Length, StringComparison.Ordinal);
				if (index != -1)
				{
					prefix = inputLocation[1..index];
					index += additionalPrefix.Length;
					location = inputLocation[index..];
					return true;
				}
			}
		}

		return false;
	}
}
