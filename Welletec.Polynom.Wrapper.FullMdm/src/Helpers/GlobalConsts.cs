/*
 * Markers and delimiters LocationHelper uses to recognise, split and join location strings.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
	internal static class GlobalConsts
	{
		public static readonly string BoSimple = "BOSimple";
		public static readonly string BoSimpleLocationDelimiter = "***";
		public static readonly string AdditionLocationsDelimiter = "_|_";
	}
}
