using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class LinkedPropertyInfoRefMapper
{
	/// <summary>
	/// A null source leaves dest unchanged; the container is not used, and both ends are reduced to
	/// identity references.
	/// </summary>
	public static void Map(this ILinkedPropertyInfoRef dest, IApiLinkedPropertyInfo source, IPropertyOwnerContainer container)
	{
		if (source == null)
		{
			return;
		}

		dest.Map((IIdentifiableObject) source);
		dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToIdentifiableObject();
		dest.LinkableItem = source.LinkableItem.ToIdentifiableObject();
	}

	/// <summary>
	/// Always returns a new object, even for a null source, in which case only its defaults are
	/// set.
	/// </summary>
	public static ILinkedPropertyInfoRef ToLinkedPropertyInfoRef(this IApiLinkedPropertyInfo source, IPropertyOwnerContainer container)
	{
		var dest = new LinkedPropertyInfoRef();
		dest.Map(source, container);
		return dest;
	}
}
