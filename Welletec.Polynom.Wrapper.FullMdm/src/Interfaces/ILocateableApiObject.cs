using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>Интерфейс прикладного объекта, который имеет местоположение.</summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILocateableApiObject : IAbleToHaveId
{
    #region Свойства

    /// <summary>Обертка позднего связывания.</summary>
    Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject { get; }

    #endregion
    
    #region Методы
    
    /// <summary>Получить местоположение по умолчанию (предопределенное: Personal, Central, Local, Both).</summary>
    /// <returns>Местоположение по умолчанию (предопределенное).</returns>
    string GetDefaultLocation();
    
    #endregion
}
