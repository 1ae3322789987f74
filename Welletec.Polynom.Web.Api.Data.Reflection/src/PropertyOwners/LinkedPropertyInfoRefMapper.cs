/*
 * Copies a linked property info into its client reference: identity fields first, then the link
 * definition end and the linkable item, each reduced to an identifiable object.
 * ToLinkedPropertyInfoRef always returns a new object, which stays empty when the source is null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IApiLinkedPropertyInfo = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkedPropertyInfo;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class LinkedPropertyInfoRefMapper
{
	public static void Map(this ILinkedPropertyInfoRef dest, IApiLinkedPropertyInfo source, IPropertyOwnerContainer container)
	{
		if (source == null)
		{
			return;
		}

		IdentifiableObjectMapper.Map(dest, source);
		dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToIdentifiableObject();
		dest.LinkableItem = source.LinkableItem.ToIdentifiableObject();
	}

	public static ILinkedPropertyInfoRef ToLinkedPropertyInfoRef(this IApiLinkedPropertyInfo source, IPropertyOwnerContainer container)
	{
		var dest = new LinkedPropertyInfoRef();
		dest.Map(source, container);
		return dest;
	}
}
