using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Сведения о сущностях и единицах измерения типоразмеров из формируемого деталью строительного сортамента.
    /// </summary>
	public class GetAllPartSizesObjectInfo : IGetAllPartSizesObjectInfo
    {
        /// <summary>
        /// Дополнительные свойства.
        /// </summary>
        public List<IAdditionalProperties> AdditionalProperties { get; set; } = [];

        /// <summary>
        /// Сведения об объекте.
        /// </summary>
        public INamedObject Element { get; set; } = default!;

        /// <summary>
        /// Объект существует.
        /// </summary>
        public bool IsExisted { get; set; }

        /// <summary>
        /// Объект является избранным.
        /// </summary>
        public bool IsFavorite { get; set; }

        /// <summary>
        /// Получаемые объекты сущностей.
        /// </summary>
        public IAbleMeasureEntities MeasureEntities { get; set; } = default!;

        /// <summary>
        /// Получаемые объекты единиц измерения.
        /// </summary>
        public IAbleMeasureUnits MeasureUnits { get; set; } = default!;

        /// <summary>
        /// Имя объекта.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Значения по которым определяется типоразмер.
        /// </summary>
        public IAblePropertyValues Values { get; set; } = default!;
    }
}
