namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Группа транзакций
    /// </summary>
    public class TransactionRecordsGroup : TimedRecordsGroup, ITransactionRecordsGroup
    {
        /// <inheritdoc/>
        public int IconCode { get; set; }

        /// <inheritdoc/>
        public int? IconColor { get; set; }

        /// <inheritdoc/>
        public string Name { get; set; } = string.Empty;

        /// <inheritdoc/>
        public TransactionRecordsGroupResult Result { get; set; }

        /// <inheritdoc/>
        public TransactionRecordsGroupResult TransactionResult { get; set; }

        /// <inheritdoc/>
        public IUser User { get; set; }
    }
}
