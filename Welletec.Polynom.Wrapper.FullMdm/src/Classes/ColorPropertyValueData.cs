/*
 * Carries the data for making a color value. The proxy, flag, hash and signature go to the base
 * class, and Color is read back from the proxy.
 */
using System;
using System.Drawing;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Данные для создания цветового значения <exception cref="m:Welletec.Polynom.Wrapper.FullMdm.Classes.ColorPropertyValueData"></exception>
    /// </summary>
    public class ColorPropertyValueData : PropertyValueData, IColorPropertyValueData
    {
        /// <summary>
        /// Kept under its concrete proxy type because the base class may hold it only under a more
        /// general type. Color needs this type to read the color.
        /// </summary>
        private readonly ColorPropertyValueProxy _proxy;

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        public ColorPropertyValueData(ColorPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
        {
            // This is the same proxy instance that was passed to the base constructor.
            _proxy = proxy;
        }

        #endregion

        #region Реализация IColorPropertyValueData

        /// <summary>
        /// Цвет
        /// </summary>
        public Color Color => _proxy.Color;

        #endregion
    }
}
