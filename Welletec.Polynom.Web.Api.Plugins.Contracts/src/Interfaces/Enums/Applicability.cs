namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums
{
    /// <summary>
    /// Перечень возможных значений применяемости объектов
    /// </summary>
    public enum Applicability
    {
        /// <summary>
        /// Запрещенный объект.
        /// </summary>
        Forbidden,

        /// <summary>
        /// Частично разрешенный объект.
        /// </summary>
        PartiallyAllowed,

        /// <summary>
        /// Разрешенный объект.
        /// </summary>
        Allowed,
        None = 3,
        Sometimes = 4,
        Update = 5,
        Editable = 6
    }
}
