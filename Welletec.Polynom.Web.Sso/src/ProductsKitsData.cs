namespace Welletec.Polynom.Web.Sso
{
    /// <summary>
    /// An immutable set of product kits.
    ///<para>
    /// Для обеспечения потокобезопасности данный объект является неизменяемым.
    /// Во время обновления сервиса мы получаем данные, создаем объект класса
    /// ProductsKitsData и заменяем его на текущий <see cref="ProductsKitsService._data"/>,
    /// обеспечивая при этом <b>практически</b> мгновенное применение новых данных.
    ///</para>
    /// </summary>
    internal sealed record ProductsKitsData
    {
        /// <summary>
        /// UpdateAsync compares this to the incoming timestamp, ignoring case; any other value
        /// triggers a reload.
        /// </summary>
        public string Timestamp { get; init; } = string.Empty;
        /// <summary>
        /// Keyed by kit Id.
        /// </summary>
        public Dictionary<Guid, ProductsKit> ProductsKits { get; init; } = [];
    }
}
