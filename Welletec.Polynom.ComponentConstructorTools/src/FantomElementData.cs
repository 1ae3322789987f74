using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;

namespace Welletec.Polynom.ComponentConstructorTools
{
    /// <inheritdoc/>
    public class FantomElementData : IFantomElementData
    {
        /// <inheritdoc/>
        public string Name { get; set; }

        /// <inheritdoc/>
        public bool IsExisted { get; set; }

        /// <inheritdoc/>
        public bool IsFavourite { get; set; }

        /// <inheritdoc/>
        public IElement Element { get; }

        /// <inheritdoc/>
        public Guid Guid { get; set; }

        /// <inheritdoc cref="FantomElementData(IElement)"/>
        public FantomElementData()
        {
            // Guid is not set here, so it stays Guid.Empty; an element built this way carries no
            // identifier until one is assigned.
            Name = string.Empty;
            IsExisted = false;
            IsFavourite = false;
            // Element has only a getter, so null set here is final; only the IElement constructor
            // can attach an element.
            Element = null;
        }

        /// <summary>
        /// Конструктор для случая когда элемент был найден
        /// </summary>
        /// <param name="element">Существующий найденный элемент</param>
        public FantomElementData(IElement element)
        {
            // Throws NullReferenceException when element is null, because every value is read from
            // it.
            Name = element.Name;
            IsExisted = true;
            IsFavourite = element.IsInFavorites;
            Element = element;
            // For an existing element Guid is its own Id, whereas the name-based constructors
            // store a catalogue guid.
            Guid = element.Id;
        }

        /// <summary>
        /// Конструктор для случая, когда элемент еще не создан
        /// </summary>
        /// <param name="name">Имя для элемента, который еще не создан</param>
        public FantomElementData(string name)
        {
            // Guid stays Guid.Empty here; use the (name, guid) overload when the catalogue is
            // known.
            Name = name;
            IsExisted = false;
            IsFavourite = false;
            Element = null;
        }

        /// <summary>
        /// Конструктор для случая, когда элемент еще не создан
        /// </summary>
        /// <param name="name">Имя для элемента, который еще не создан</param>
        /// <param name="guid">Guid справочника для элемента, который еще не создан</param>
        public FantomElementData(string name, Guid guid)
        {
            Name = name;
            IsExisted = false;
            IsFavourite = false;
            Element = null;
            Guid = guid;
        }
    }
}
