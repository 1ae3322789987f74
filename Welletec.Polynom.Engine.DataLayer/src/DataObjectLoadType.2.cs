namespace Welletec.Polynom.Engine.DataLayer
{
    /// <summary> Тип загрузки </summary>
    public enum DataObjectLoadType : byte
    {
        /// <summary> Не загружено </summary>
        None = 0,
        /// <summary> Загружена только ссылка на свойства </summary>
        Reference = 1,
        /// <summary> Загружен весь объект (со ссылкой на свойства) </summary>
        Object = 2
    }
}
