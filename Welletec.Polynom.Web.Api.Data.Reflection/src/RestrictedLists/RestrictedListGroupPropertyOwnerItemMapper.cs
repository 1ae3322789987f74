/*
 * Converts a restricted-list group property owner item from the wrapper model to the client model.
 * It copies identity and write access, the item value, and the restricted list and group property
 * owner as named references. ToRestrictedListGroupPropertyOwnerItem allocates a new item and fills
 * it through Map, so a null source gives an empty item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using IRestrictedListGroupPropertyOwnerItem = Welletec.Polynom.Web.Api.Client.Interfaces.IRestrictedListGroupPropertyOwnerItem;
using IApiRestrictedListGroupPropertyOwnerItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRestrictedListGroupPropertyOwnerItem;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;

public static class RestrictedListGroupPropertyOwnerItemMapper
{
	public static void Map(this IRestrictedListGroupPropertyOwnerItem dest, IApiRestrictedListGroupPropertyOwnerItem source)
	{
		if (source == null)
		{
			return;
		}

		IdentifiableObjectMapper.Map(dest, source);
		HaveWriteAccessMapper.Map(dest, source);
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
