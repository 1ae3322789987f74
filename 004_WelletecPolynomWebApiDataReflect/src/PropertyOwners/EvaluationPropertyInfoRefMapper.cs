using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class EvaluationPropertyInfoRefMapper
{
	/// <summary>
	/// A null source leaves dest unchanged; the container is not used.
	/// </summary>
	public static void Map(this IEvaluationPropertyInfoRef dest, IApiEvaluationPropertyInfo source, IPropertyOwnerContainer container)
	{
		if (source == null)
		{
			return;
		}

		dest.Map((IIdentifiableObject) source);
		dest.Formula = source.Formula.ToNamedObject();
		dest.UsePropertyValue = source.UsePropertyValue;
		// The appointed formula is flattened into a named object named after its underlying
		// formula.
		if (source.AppointedFormula is not null)
		{
			dest.AppointedFormula = new NamedObject
			{
				ObjectId = source.AppointedFormula.ObjectId,
				TypeId = source.AppointedFormula.ObjectType,
				Name = source.AppointedFormula.Formula.Name
			};
		}

		// Order matters: when both formulas are present the single formula check runs last and
		// overwrites the predefined mode. With UsePropertyValue set, neither mode is written and
		// EvaluationMode keeps its prior value.
		if (source?.AppointedFormula is not null && !source.UsePropertyValue)
		{
			dest.EvaluationMode = EvaluationMode.PredefinedFormula;
		}

		if (source?.Formula is not null && !source.UsePropertyValue)
		{
			dest.EvaluationMode = EvaluationMode.SingleFormula;
		}

	}

	/// <summary>
	/// Always returns a new object, even for a null source.
	/// </summary>
	public static IEvaluationPropertyInfoRef ToEvaluationPropertyInfoRef(this IApiEvaluationPropertyInfo source, IPropertyOwnerContainer container)
	{
		var dest = new EvaluationPropertyInfoRef();
		dest.Map(source, container);
		return dest;
	}
}
