using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class ContractRefMapper
{
	/// <summary>
	/// Each contract property source is appended to dest.Properties, which must already exist;
	/// repeated calls add duplicates.
	/// </summary>
	public static void Map(this IContractRef dest, IApiContract source, IPropertyValueContainer container)
	{
		if (source == null)
		{
			return;
		}

		dest.Map((IContractBase)source);
		foreach (IApiContractPropertySource contractPropertySource in source.ContractPropertySources)
		{
			dest.Properties.Add(contractPropertySource.ToContractPropertySourceRef(container));
		}
	}

	/// <summary>
	/// Returns only the identity reference; the container is not used and property sources are not
	/// mapped.
	/// </summary>
	public static IIdentifiableObject ToIdentifiableObjectRef(this IApiContract source, IPropertyValueContainer container)
	{
		if (source == null)
		{
			return null;
		}

		return source.ToIdentifiableObject();
	}

	/// <summary>
	/// Returns null for a null source; otherwise builds a full reference including property
	/// sources.
	/// </summary>
	public static IContractRef ToContractRef(this IApiContract source, IPropertyOwnerContainer container)
	{
		if (source == null)
		{
			return null;
		}

		var dest = new ContractRef();
		dest.Map(source, container);
		return dest;
	}
}
