using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// One end of a link definition. Definition points to the owning definition and OtherEnd to the
    /// opposite end. IsMultiple and Multiplicity both describe multiplicity but are separate
    /// properties, so setting one does not change the other. String properties start empty, and
    /// reference properties start null.
    /// </summary>
    public class LinkDefinitionEnd : IdentifiableObject, ILinkDefinitionEnd
    {
        /// <summary>
        /// Полный код выделенного конца ссылки.
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Код выделенного конца ссылки.
        /// </summary>
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// Агрегация.
        /// </summary>
        public bool Aggregate { get; set; }

        /// <summary>
        /// Определение ссылки.
        /// </summary>
        public IIdentifiableObject Definition { get; set; }

        /// <summary>
        /// Полное наименование.
        /// </summary>
        public string FullName { get; set; } = string.Empty;

        /// <summary>
        /// Множественность.
        /// </summary>
        public bool IsMultiple { get; set; }
  
        /// <summary>
        /// Множественность.
        /// </summary>
        public LinkEndMultiplicity Multiplicity { get; set; }

        /// <summary>
        /// Другой конец ссылки.
        /// </summary>
        public IIdentifiableObject OtherEnd { get; set; }

        /// <summary>
        /// Обозначение.
        /// </summary>
        public string RefersAs { get; set; } = string.Empty;

        /// <summary>
        /// Краткое имя конца ссылки
        /// </summary>
        public string ShortName { get; set; } = string.Empty;

        /// <summary>
        /// true - редактирование доступно
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
