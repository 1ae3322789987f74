using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс данных оптического свойства
    /// </summary>
    public class OpticPropertyValueData : PropertyValueData, IOpticPropertyValueData
    {
        /// <summary>
        /// инициализирует <see cref="OpticPropertyValueData"/> присваивая всем полям входные данные
        /// </summary>
        /// <param name="proxy">обертка</param>
        /// <param name="needUseProxy">обернута ли объект в обертку</param>
        /// <param name="hash">хэш значения</param>
        /// <param name="signature">сигнатура значения</param>
        public OpticPropertyValueData
            (Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.OpticalPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
        {
            // The base constructor receives the same proxy, but this typed reference is kept here
            // so the six optical getters can read from it without casting. The proxy is stored as
            // given and is not checked for null, so a null proxy only fails on the first getter
            // call.
            _proxy = proxy;
        }

        /// <inheritdoc cref="IOpticPropertyValue.Ambient" />
        public double Ambient => _proxy.Ambient;

        /// <inheritdoc cref="IOpticPropertyValue.Diffuse" />
        public double Diffuse => _proxy.Diffuse;

        /// <inheritdoc cref="IOpticPropertyValue.Transparency" />
        public double Transparency => _proxy.Transparency;

        /// <inheritdoc cref="IOpticPropertyValue.Specularity" />
        public double Specularity => _proxy.Specularity;

        /// <inheritdoc cref="IOpticPropertyValue.Shininess" />
        public double Shininess => _proxy.Shininess;

        /// <inheritdoc cref="IOpticPropertyValue.Emission" />
        public double Emission => _proxy.Emission;

        /// <summary>
        /// This field is set once in the constructor and is the only source for the optical values.
        /// Each getter reads it on every call, so any change in the proxy shows up immediately.
        /// </summary>
        private readonly Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.OpticalPropertyValueProxy _proxy;
    }
}
