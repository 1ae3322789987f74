using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;

public static class RestrictedListMapper
{
	/// <summary>
	/// A null source leaves dest unchanged; otherwise the shared identity, name, code, description
	/// and access parts are copied before IsMandatory.
	/// </summary>
	public static void Map(this IRestrictedList dest, IApiRestrictedList source)
	{
		if (source == null)
		{
			return;
		}

		dest.Map((IIdentifiableObject) source);
		dest.Map((IHaveName) source);
		dest.Map((IHaveCode) source);
		dest.Map((IHaveDescription) source);
		dest.Map((IHaveWriteAccess) source);
		dest.IsMandatory = source.IsMandatory;
	}

	public static IRestrictedList ToRestrictedList(this IApiRestrictedList source)
	{
		var dest = new RestrictedList();
		RestrictedListMapper.Map(dest, source);
		return dest;
	}
}
