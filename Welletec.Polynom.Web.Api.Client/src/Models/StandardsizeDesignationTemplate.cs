/*
 * Classifiable designation template holding a list of template property entries.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class StandardsizeDesignationTemplate : ClassifiableObject, IStandardsizeDesignationTemplate
    {
        /// <summary>
        /// Declared nullable, yet it starts as an empty list.
        /// </summary>
        public List<IStandardsizeTemplateProperties>? Properties { get; set; } = [];
    }
}
