/*
 * Copies a restricted list from the wrapper model into the client model by running the shared
 * identity, name, code, description and write-access mappers in turn, then copying the mandatory
 * flag. ToRestrictedList returns a freshly filled RestrictedList, which is empty when the source
 * is null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using IRestrictedList = Welletec.Polynom.Web.Api.Client.Interfaces.IRestrictedList;
using IApiRestrictedList = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRestrictedList;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;

public static class RestrictedListMapper
{
	public static void Map(this IRestrictedList dest, IApiRestrictedList source)
	{
		if (source == null)
		{
			return;
		}

		IdentifiableObjectMapper.Map(dest, source);
		HaveNameMapper.Map(dest, source);
		HaveCodeMapper.Map(dest, source);
		HaveDescriptionMapper.Map(dest, source);
		HaveWriteAccessMapper.Map(dest, source);
		dest.IsMandatory = source.IsMandatory;
	}

	public static IRestrictedList ToRestrictedList(this IApiRestrictedList source)
	{
		var dest = new RestrictedList();
		RestrictedListMapper.Map(dest, source);
		return dest;
	}
}
