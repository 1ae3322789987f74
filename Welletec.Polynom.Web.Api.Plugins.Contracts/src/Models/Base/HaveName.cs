/*
 * Plain model holding a name, initialized to an empty string.
 */
using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveName : IHaveName
    {
        /// <summary>
        /// An order of Int32.MinValue makes System.Text.Json write Name ahead of the other
        /// properties.
        /// </summary>
        [JsonPropertyOrder( Int32.MinValue )]
        public string Name { get; set; } = string.Empty;
    }
}
