/*
 * Adapts a wrapped full meta-information object to the FullMdm API object model. The constructor
 * stores the wrapped object and, when the type name parses as an ObjectType, builds the identifier
 * from the wrapped ObjectId. Write access is read through from the wrapped object. The single
 * method converts a comparison kind to the wrapped enum, queries the wrapped object, and maps each
 * returned type back.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using System;
using System.Collections.Generic;
using System.Linq;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
using Polynom = Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation;

/// <summary>
/// The attribute marks this class for the code generator.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class FullMetaInformation : ApiObject, IFullMetaInformation 
{
    public FullMetaInformation(Polynom wrapperFullMetaInformation, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
    {
        // This must come before the identifier step, which reads ObjectId through this property;
        // in the other order that read would hit a null reference.
        WrapperFullMetaInformation = wrapperFullMetaInformation;

		// The identifier is set only if "FullMetaInformation" parses as an ObjectType member;
		// otherwise Identifier keeps whatever the base class set.
		if (System.Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("FullMetaInformation", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, this.WrapperFullMetaInformation.ObjectId);
		}
    }
    
	#region Свойства-надстройки
	
	#region Идентификационные и описательные атрибуты

	#endregion // Идентификационные и описательные атрибуты

	#region Свойства-ассоциации

	#endregion // Свойства-ассоциации

	#region Вычислимые свойства

	#endregion // Вычислимые свойства

	#region Методы

	#endregion // Методы

    /// <summary>
    /// This is read from the wrapped object on every access, so nothing is cached here.
    /// </summary>
    public override bool WrapperWriteAccess => WrapperFullMetaInformation.WriteAccess;
	#endregion // Свойства-надстройки

	#region Методы

	/// <inheritdoc />
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public ISet<PropertyType> GetAvailableForMixedComparingTypes(PropertyMixedComparisonType mixedComparisonType)
    {
        // The argument is converted to the wrapped enum here, and each result is converted back to
        // PropertyType below.
        var wrapperMixedComparisonType = EnumConverter.FromPropertyMixedComparisonType(mixedComparisonType);
        var wrapperTypes = WrapperFullMetaInformation.GetAvailableForMixedComparingTypes(wrapperMixedComparisonType);
        // A HashSet drops duplicates that can arise when several wrapped values map to the same
        // PropertyType.
        var result = new HashSet<PropertyType>();
        foreach (var wrapperEnumElement in wrapperTypes.Select(EnumConverter.ToPropertyType))
        {
            result.Add(wrapperEnumElement);
        }

        // If the wrapped call returns no types, the result is an empty set, not null.
        return result;
    }
	#endregion //Методы
    
	#region Специальные поля

    /// <summary>
    /// This is a get-only property that only the constructor assigns.
    /// </summary>
    public Polynom WrapperFullMetaInformation { get; }

	#endregion  //Специальные поля
}
