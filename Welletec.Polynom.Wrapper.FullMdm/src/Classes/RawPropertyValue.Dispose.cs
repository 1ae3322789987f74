using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal abstract partial class RawPropertyValue
    {
        /// <summary>
        /// The raw data belong to the wrapped value; it is disposed when it holds anything to release.
        /// </summary>
        public void Dispose()
        {
            (WrapperRawPropertyValue as IDisposable)?.Dispose();
        }
    }
}
