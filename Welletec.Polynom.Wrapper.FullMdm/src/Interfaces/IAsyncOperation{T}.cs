namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Асинхронная операция, результат выполнения которой имеет тип <c>T</c>.
    /// </summary>
    public interface IAsyncOperation<out T> : IAsyncOperation
        where T : class, IApiObject
    {
        /// <summary>
        /// Результат выполнения асинхронной операции.
        /// </summary>
        T? Result { get; }
    }
}
