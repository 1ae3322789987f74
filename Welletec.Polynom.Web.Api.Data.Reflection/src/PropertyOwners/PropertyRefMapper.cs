using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners
{
    /// <summary>
    /// Conversion from API.
    /// </summary>
    
    public static class PropertyRefMapper
    {
        /// <summary>
        /// Local mapping.
        /// </summary>
        /// <param name="dest">Target object.</param>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static void Map(this IPropertyRef dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty? source, IPropertyOwnerContainer container)
        {
            // A null source leaves dest unchanged, and no formula is evaluated.
            if (source is null)
            {
                return;
            }

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Name = source.DisplayName;
            dest.Type = (PropertyType)source.Definition.Type;
            dest.IsOwn = source.IsOwn;
            dest.IsLinked = source.IsLinked;
            dest.Contract = source.Contract.ToIdentifiableObjectRef(container);
            dest.ContractPropertySource = source.ContractPropertySource.ToIdentifiableObjectRef(container);
            // Gives null for a definition type the definition mapper does not handle.
            dest.Definition = source.Definition.ToPropertyDefinitionRef(container);
            dest.Value = source.Value.ToIdentifiableObjectRef(container);
            dest.LinkedPropertyInfo = source.LinkedPropertyInfo.ToLinkedPropertyInfoRef(container);
            dest.EvaluationPropertyInfo = source.EvaluationPropertyInfo.ToEvaluationPropertyInfoRef(container);
            // A formula is run only when a mode is set and the stored value is not used.
            // SingleFormula (as EvaluationPropertyInfoRefMapper names the property's own formula) takes
            // the property's own formula; every other mode takes the appointed formula.
            if (!dest.EvaluationPropertyInfo.UsePropertyValue && dest.EvaluationPropertyInfo.EvaluationMode != EvaluationMode.None)
            {
                var formula = dest.EvaluationPropertyInfo.EvaluationMode == EvaluationMode.SingleFormula
                    ? source.EvaluationPropertyInfo.Formula
                    : source.EvaluationPropertyInfo.AppointedFormula.Formula;
                // The formula runs only to surface errors; its result is discarded. Any exception
                // becomes a message on the model, so one broken formula does not abort mapping the
                // owner.
                try
                {
                    formula.Evaluate(source);
                }
                catch (Exception exception)
                {
                    dest.EvaluationPropertyInfo.EvaluationErrorMessage = exception.Message;
                }
            }
        }

        /// <summary>
        /// Conversion.
        /// </summary>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static IPropertyRef ToPropertyRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty source, IPropertyOwnerContainer container)
        {
            var dest = new PropertyRef();
            dest.Map(source, container);
            return dest;
        }
    }
}
