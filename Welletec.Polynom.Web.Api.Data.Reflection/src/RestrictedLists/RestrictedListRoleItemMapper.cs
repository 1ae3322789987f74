/*
 * Maps a restricted-list role entry to the client model, reducing the restricted list and role to
 * identifiable objects and copying the value. ToRestrictedListRoleItem wraps this in a new
 * RestrictedListRole, empty for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using IRestrictedListRole = Welletec.Polynom.Web.Api.Client.Interfaces.IRestrictedListRole;
using IApiRestrictedListRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRestrictedListRole;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;

public static class RestrictedListRoleItemMapper
{
	public static void Map(this IRestrictedListRole dest, IApiRestrictedListRole source)
	{
		if (source == null)
		{
			return;
		}

		IdentifiableObjectMapper.Map(dest, source);
		HaveWriteAccessMapper.Map(dest, source);
		dest.RestrictedList = source.RestrictedList.ToIdentifiableObject();
		dest.Role = source.Role.ToIdentifiableObject();

		// The entry's Name is taken from its role; without a role, Name is not assigned and keeps
		// its prior value.
		if (source.Role is not null)
		{
			dest.Name = source.Role.Name;
		}

		dest.Value = source.Value;
	}

	public static IRestrictedListRole ToRestrictedListRoleItem(this IApiRestrictedListRole source)
	{
		var dest = new RestrictedListRole();
		RestrictedListRoleItemMapper.Map(dest, source);
		return dest;
	}
}
