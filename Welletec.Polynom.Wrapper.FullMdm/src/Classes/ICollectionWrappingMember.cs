using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Член объекта, представляющий коллекцию исходных объектов как коллекцию объектов API.
    /// </summary>
    /// <typeparam name="TResult">Тип объектов API в коллекции.</typeparam>
    public interface ICollectionWrappingMember<TResult>
    {
        /// <summary>
        /// Коллекция объектов API.
        /// </summary>
        IModelCollection<TResult> Collection { get; }
    }
}
