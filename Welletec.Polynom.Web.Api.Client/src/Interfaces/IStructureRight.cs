using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Виртуальная сущность, описывающая права доступа выбранного субъекта к элементам структуры
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StructureRight))]
public interface IStructureRight : IAccessControlObject
{
    /// <summary>
    /// Признак наличия возможности редактирования параметра «Создание и удаление»
    /// </summary>
    bool CanChangeCreatingDeleting { get; set; }

    /// <summary>
    /// Признак наличия возможности редактирования параметра «Чтение»
    /// </summary>
    bool CanChangeRead { get; set; }

    /// <summary>
    /// Признак наличия возможности редактирования параметра «Чтение и изменение»
    /// </summary>
    bool CanChangeReadWrite { get; set; }

    /// <summary>
    /// Признак наличия права «Создание и удаление» на структурный элемент
    /// </summary>
    bool CreatingDeleting { get; set; }

    /// <summary>
    /// Признак того, что элемент структуры права переопределён справочником прав доступа
    /// </summary>
    bool IsOverriddenByReferenceAdministratorRight { get; set; }

    /// <summary>
    /// Признак наличия права «Чтение» на структурный элемент
    /// </summary>
    bool Read { get; set; }

    /// <summary>
    /// Признак наличия права «Чтение и изменение» на структурный элемент
    /// </summary>
    bool ReadWrite { get; set; }

    /// <summary>
    /// Роль субъекта. 
    /// null - для владельцев и общего случая, когда видны права пользователя или заполнена роль
    /// Default - для общих прав
    /// ...  - для прав пользователя под ролью
    /// </summary>
    IRole Subject { get; set; }
}
