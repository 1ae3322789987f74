using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;

public static class RestrictedListGroupPropertyOwnerItemMapper
{
	/// <summary>
	/// A null source leaves dest unchanged.
	/// </summary>
	public static void Map(this IRestrictedListGroupPropertyOwnerItem dest, IApiRestrictedListGroupPropertyOwnerItem source)
	{
		if (source == null)
		{
			return;
		}

		dest.Map((IIdentifiableObject) source);
		dest.Map((IHaveWriteAccess) source);
		// The restricted list and the group property owner are both reduced to named references
		// rather than copied in full.
		dest.RestrictedList = source.RestrictedList.ToNamedObject();
		dest.Value = source.Value;
		dest.GroupPropertyOwner = source.GroupPropertyOwner.ToNamedObject();
	}

	public static IRestrictedListGroupPropertyOwnerItem ToRestrictedListGroupPropertyOwnerItem(this IApiRestrictedListGroupPropertyOwnerItem source)
	{
		var dest = new RestrictedListGroupPropertyOwnerItem();
		RestrictedListGroupPropertyOwnerItemMapper.Map(dest, source);
		return dest;
	}
}
