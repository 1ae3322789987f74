using System;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.Exceptions
{
    /// <summary>
    /// Исключение о необходимости выполнения метода на клиенте администрирования.
    /// </summary>
    public class AdminAndImportClientTypeRequiredException : Exception
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public AdminAndImportClientTypeRequiredException() : base(ErrorResources.AdminAndImportClientTypeRequiredException)
        {
        }
    }
}
