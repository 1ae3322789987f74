/*
 * Maps a wrapper contract to its client reference form. Map copies the base contract fields, then
 * appends one contract property source reference for each entry of ContractPropertySources, in
 * enumeration order. ToContractRef builds a new ContractRef and fills it, while
 * ToIdentifiableObjectRef returns only the identifying form of the contract.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IApiContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using IApiContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class ContractRefMapper
{
	public static void Map(this IContractRef dest, IApiContract source, IPropertyValueContainer container)
	{
		if (source == null)
		{
			return;
		}

		ContractBaseMapper.Map(dest, source);
		foreach (IApiContractPropertySource contractPropertySource in source.ContractPropertySources)
		{
			// Entries are appended to the existing Properties collection, so mapping into a dest
			// that already holds items adds to them rather than replacing them.
			dest.Properties.Add(contractPropertySource.ToContractPropertySourceRef(container));
		}
	}

	public static IIdentifiableObject ToIdentifiableObjectRef(this IApiContract source, IPropertyValueContainer container)
	{
		if (source == null)
		{
			return null;
		}

		return source.ToIdentifiableObject();
	}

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
