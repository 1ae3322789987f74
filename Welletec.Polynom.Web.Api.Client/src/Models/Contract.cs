/*
 * Contract model extending ContractBase and IContract with a list of contract property sources.
 */
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class Contract
        : ContractBase, IContract
    {
        /// <summary>
        /// Starts as an empty list, so callers can add sources at once; the public setter can still
        /// assign null.
        /// </summary>
        public List<IContractPropertySource> ContractPropertySources{ get; set; } = new List<IContractPropertySource>();
    }
}
