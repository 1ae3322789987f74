using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для объекта измерений.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IMeasureEntity : IDeleteableApiObject, ICodeableApiObject, IAbleToHaveChangeableName, IAbleToHaveId
{
    string Description { get; }
    Guid Id { get; }
    #region Свойства

    /// <summary>
    /// Основная единица измерения.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IMeasureUnit BasicUnit { get; set; }

    /// <summary>
    /// Единицы измерения.
    /// </summary>
    IModelCollection<IMeasureUnit> Units { get; }

    /// <summary>
    /// Статистика использования.
    /// </summary>
    IReadOnlyList<IStatisticItem> Statistic { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity WrapperMeasureEntity { get; }
    
    #endregion
    
    #region Методы

    /// <summary>
    /// Конвертировать единицу измерения.
    /// </summary>
    /// <param name="srcUnit">Исходная единица измерения.</param>
    /// <param name="dstUnit">Конечная единица измерения.</param>
    /// <param name="value">Значение.</param>
    /// <returns>Число с конечной единицей измерения.</returns>
    double Convert(IMeasureUnit srcUnit, IMeasureUnit dstUnit, double value);
    
    /// <summary>
    /// Создать единицу измерений.
    /// </summary>
    /// <param name="name">Имя.</param>
    /// <param name="fromBasicFactor">Из основной единицы в эту множитель.</param>
    /// <param name="fromBasicOffset">Из основной единицы в эту смещение.</param>
    /// <param name="designation">Обозначение.</param>
    /// <param name="code">Код.</param>
    /// <param name="id">Идентификатор.</param>
    /// <param name="storageType">Тип хранения.</param>
    /// <returns>Созданная единица</returns>
    IMeasureUnit CreateMeasureUnit(
        string name,
        double fromBasicFactor = 1,
        double fromBasicOffset = 0,
        string designation = null,
        string code = null,
        System.Guid? id = null,
        ObjectStorageType storageType = ObjectStorageType.Persistent);

    #endregion
}
