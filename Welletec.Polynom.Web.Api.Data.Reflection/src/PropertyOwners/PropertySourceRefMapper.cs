using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners
{
    /// <summary>
    /// Conversion from API.
    /// </summary>
    
    public static class PropertySourceRefMapper
    {
        /// <summary>
        /// Local mapping.
        /// </summary>
        /// <param name="dest">Target object.</param>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static void Map(this IPropertySourceRef dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource? source, IPropertyValueContainer container)
        {
            // A null source leaves dest unchanged.
            if (source is null)
            {
                return;
            }

            IdentifiableObjectMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            HaveAbsoluteCodeMapper.Map(dest, source);
            dest.IsLinked = source.IsLinked;
            dest.OwnerContract = source.OwnerContract.ToIdentifiableObject();
            dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToIdentifiableObject();
            dest.LinkedConceptPropertySource = source.LinkedConceptPropertySource.ToIdentifiableObject();
            // This tests dest.IsLinked, so it must stay after the IsLinked assignment. A linked
            // source takes its definition from the linked concept property source.
            dest.Definition = dest.IsLinked
                ? source.LinkedConceptPropertySource.PropertySource.Definition.ToPropertyDefinitionRef(container)
                : source.Definition.ToPropertyDefinitionRef(container);
        }

        /// <summary>
        /// Conversion.
        /// </summary>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static IPropertySourceRef ToPropertySourceRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource source, IPropertyValueContainer container)
        {
            var dest = new PropertySourceRef();
            dest.Map(source, container);
            return dest;
        }
    }
}
