using System;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Link definition joining a source end and a destination end. Code, AbsoluteCode and Id start
    /// as empty strings. Description, Destination, Source and OwnerGroup stay null until set, so
    /// readers must check them. WriteAccess is marked obsolete in favour of AccessRight.
    /// </summary>
    public class LinkDefinition : NamedObject, ILinkDefinition
    {
        /// <summary>
        /// Базовый код
        /// </summary>
        public string Code { get; set; } = string.Empty;
        /// <summary>
        /// Полный код
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;
        /// <summary>
        /// Идентификатор
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Конец ссылки-назначение
        /// </summary>
        public ILinkDefinitionEnd Destination { get; set; }

        /// <summary>
        /// Направление
        /// </summary>
        public LinkDefinitionDirection Direction { get; set; }
        
        /// <summary>
        /// Множественность
        /// </summary>
        public LinkDefinitionMultiplicity Multiplicity { get; set; }

        /// <summary>
        /// Группа-владелец
        /// </summary>
        public IIdentifiableObject OwnerGroup { get; set; }

        /// <summary>
        /// Конец ссылки-источник
        /// </summary>
        public ILinkDefinitionEnd Source { get; set; }

        /// <summary>
        /// Использовать в фильтре
        /// </summary>
        public bool UseForFiltering { get; set; }

        /// <summary>
        /// true - редактирование доступно
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
