/*
 * Fills client contract property source references from wrapper objects. The linked property
 * source, default unit and default value are each resolved through their own ref mapper, all
 * sharing one container. ToContractPropertySourceRef creates a ContractPropertySourceRef and fills
 * it through Map. ToIdentifiableObjectRef returns that same result typed as IIdentifiableObject.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IApiContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class ContractPropertySourceRefMapper
{
	public static void Map(this IContractPropertySourceRef dest, IApiContractPropertySource source, IPropertyValueContainer container)
	{
		// A null source leaves dest untouched, so it keeps whatever values it already had.
		if (source == null)
		{
			return;
		}

		ContractPropertySourceBaseMapper.Map(dest, source);
		dest.PropertySource = PropertySourceRefMapper.ToPropertySourceRef(source.PropertySource, container);
		dest.DefaultMeasureUnit = MeasureUnitRefMapper.ToMeasureUnitRef(source.DefaultMeasureUnit, container);
		dest.DefaultPropertyValue = PropertyValueRefMapper.ToIdentifiableObjectRef(source.DefaultPropertyValue, container);
		// OwnerContract is filled only when the property source is owned by a contract other than
		// this one; when the owner is this contract, OwnerContract is left unset.
		if (source.PropertySource.OwnerContract != source.Contract)
		{
			dest.OwnerContract = source.PropertySource.OwnerContract.ToNamedObject();
		}
	}

	public static IContractPropertySourceRef ToContractPropertySourceRef(this IApiContractPropertySource source, IPropertyValueContainer container)
	{
		if (source == null)
		{
			return null;
		}

		var dest = new ContractPropertySourceRef();
		dest.Map(source, container);
		return dest;
	}

	public static IIdentifiableObject ToIdentifiableObjectRef(this IApiContractPropertySource source, IPropertyOwnerContainer container)
	{
		return source.ToContractPropertySourceRef(container);
	}
}
