/*
 * Holds the data of an image property value behind an ImagePropertyValueProxy. The constructor
 * passes the proxy, proxy flag, hash and signature to PropertyValueData and keeps the proxy. Size,
 * Value and IsEmpty then read from that proxy on every access.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Tickets.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Measurements;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Данные значения свойства, содержащего изображение
    /// </summary>
    public class ImagePropertyValueData : PropertyValueData, IImagePropertyValueData
    {
        /// <summary>
        /// Kept with its concrete type so image-specific members such as Size and Value can be
        /// read. It must be non-null, since the getters dereference it without a check, regardless
        /// of the needUseProxy flag given to the base.
        /// </summary>
        private readonly ImagePropertyValueProxy _proxy;
        
        /// <summary>
        /// Конструктор класса ImagePropertyValueData.
        /// </summary>
        /// <param name="proxy">Прокси данных.</param>
        /// <param name="needUseProxy">Использовать прокси данных.</param>
        /// <param name="hash">Hash.</param>
        /// <param name="signature">Signature.</param>
        public ImagePropertyValueData(ImagePropertyValueProxy proxy, bool needUseProxy, System.Int32 hash, System.Guid signature)
            : base(proxy, needUseProxy, hash, signature)
        {
            this._proxy = proxy;
        }

        /// <inheritdoc/>
        public System.Int32 Size
        { 
            get 
            {
                return this._proxy.Size;
            }
        }

        /// <summary>
        /// Освободить
        /// </summary>
        public void Dispose()
        {
        }

        /// <inheritdoc/>
        public byte[] Value
        {
            get
            {
                return this._proxy.Value;
            }
        }

        /// <inheritdoc/>
        public bool IsEmpty => this._proxy.Size == 0;
    }
}
