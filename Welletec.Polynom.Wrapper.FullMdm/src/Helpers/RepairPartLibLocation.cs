using System.Text.RegularExpressions;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
	/// <summary>
	/// Brings an old parts-library location to the form the part locations are stored in: the text
	/// is trimmed, each run of blanks becomes one blank, and a short location ("SHORTLOC:") is
	/// written as a part location ("PART:"). A location already in that form comes back unchanged,
	/// which the callers take as "nothing to repair".
	/// </summary>
	internal static class RepairPartLibLocation
	{
		private const string PartPrefix = "PART:";
		private const string ShortLocationPrefix = "SHORTLOC:";

		public static string RepairLoc(string location)
		{
			if (string.IsNullOrEmpty(location))
				return location;

			var repaired = Regex.Replace(location.Trim(), @"\s+", " ");
			if (repaired.StartsWith(ShortLocationPrefix))
				repaired = PartPrefix + repaired.Substring(ShortLocationPrefix.Length).TrimStart();

			return repaired == location ? location : repaired;
		}
	}
}
