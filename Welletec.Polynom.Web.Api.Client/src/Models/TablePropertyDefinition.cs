namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Класс обёртка для РОД таблицы
    /// </summary>
    public class TablePropertyDefinition : ContractRef, ITablePropertyDefinition
    {
        /// <inheritdoc/>
        public IIdentifiableObject DefaultPropertyValue { get; set; }

        /// <inheritdoc/>
        public List<ITablePropertyDefinitionColumn> Columns { get; set; } =
            new List<ITablePropertyDefinitionColumn>();

        /// <inheritdoc/>
        public IIdentifiableObject OwnerBaseGroup { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject OwnerGroup { get; set; }

        /// <inheritdoc/>
        public PropertyType Type { get; set; }
    }
}
