/*
 * HasId is true only for a non-null, non-empty Guid.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
	internal static class Extensions
	{
		public static bool HasId(this Guid? id) =>
			id.HasValue && id.Value != Guid.Empty;
	}
}
