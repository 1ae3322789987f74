/*
 * Plain model grouping four integer numbers (group, catalog, reference and vault), each defaulting
 * to 0.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class SerialNumbers : ISerialNumbers
    {
        public int GroupNumber { get; set; }

        public int CatalogNumber { get; set; }

        public int ReferenceNumber { get; set; }
        
        public int VaultNumber { get; set; }
    }
}
