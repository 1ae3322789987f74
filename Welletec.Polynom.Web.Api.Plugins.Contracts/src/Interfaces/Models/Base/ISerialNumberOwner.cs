namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
    /// <summary>
    /// Интерфейс Владелец серийных номеров
    /// </summary>
    public interface ISerialNumberOwner
    {
        /// <summary>
        /// Серийные номера
        /// </summary>
        ISerialNumbers SerialNumbers { get; }
    }
}
