/*
 * Copies an evaluation property info from the wrapper model into its client reference, including
 * the formula references and a derived EvaluationMode. ToEvaluationPropertyInfoRef always
 * allocates a new target, so a null source yields an empty EvaluationPropertyInfoRef rather than
 * null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using IApiEvaluationPropertyInfo = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEvaluationPropertyInfo;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class EvaluationPropertyInfoRefMapper
{
	public static void Map(this IEvaluationPropertyInfoRef dest, IApiEvaluationPropertyInfo source, IPropertyOwnerContainer container)
	{
		if (source == null)
		{
			return;
		}

		IdentifiableObjectMapper.Map(dest, source);
		dest.Formula = source.Formula.ToNamedObject();
		dest.UsePropertyValue = source.UsePropertyValue;
		if (source.AppointedFormula is not null)
		{
			// AppointedFormula is built by hand so that its Name comes from the nested Formula,
			// while the id and type come from the appointed object itself.
			dest.AppointedFormula = new NamedObject
			{
				ObjectId = source.AppointedFormula.ObjectId,
				TypeId = (IdentifiableObjectType)source.AppointedFormula.ObjectType,
				Name = source.AppointedFormula.Formula.Name
			};
		}

		// The two mode checks run in order, so when both formulas are present and UsePropertyValue
		// is false, SingleFormula overwrites PredefinedFormula. When UsePropertyValue is true,
		// neither branch runs and EvaluationMode keeps its prior value.
		if (source?.AppointedFormula is not null && !source.UsePropertyValue)
		{
			dest.EvaluationMode = EvaluationMode.PredefinedFormula;
		}

		if (source?.Formula is not null && !source.UsePropertyValue)
		{
			dest.EvaluationMode = EvaluationMode.SingleFormula;
		}

	}

	public static IEvaluationPropertyInfoRef ToEvaluationPropertyInfoRef(this IApiEvaluationPropertyInfo source, IPropertyOwnerContainer container)
	{
		var dest = new EvaluationPropertyInfoRef();
		dest.Map(source, container);
		return dest;
	}
}
