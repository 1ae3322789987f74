using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Представляет api-объект необъектной типизации, например, атрибут, свойство роли и т.д.
    /// </summary>
    public interface IApiEntity : Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Объектный тип.
        /// </summary>
        ObjectType ObjectType { get; }

        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        ApiObjectIdentifier Identifier { get; }

        /// <summary>
        /// Целочисленный идентификатор объекта.
        /// </summary>
        int ObjectId { get; }

        /// <summary>
        /// Возвращает <c>true</c>, если соответствующий объект-приложение еще не уничтожен.
        /// </summary>
        /// <returns>Возвращает значение <c>true</c>, если экземпляр действителен.</returns>
        bool IsValid();
    }
}
