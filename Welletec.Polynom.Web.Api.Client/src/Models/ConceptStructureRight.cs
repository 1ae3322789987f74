using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Право доступа на работу со структурой базового класса
/// </summary>
public class ConceptStructureRight : AccessControlObject, IConceptStructureRight
{
    /// <summary>
    /// Признак, можно ли назначать доступ «Чтение»
    /// </summary>
    public bool CanChangeRead { get; set; }

    /// <summary>
    /// Признак, можно ли назначать доступ «Чтение и запись»
    /// </summary>
    public bool CanChangeReadWrite { get; set; }

    /// <summary>
    /// Признак «Доступ переопределен»
    /// </summary>
    public bool IsOverridden { get; set; }

    /// <summary>
    /// Признак «Доступ на чтение» на работу со структурой базового класса
    /// </summary>
    public bool Read { get; set; }

    /// <summary>
    /// Признак «Полный доступ» на работу со структурой базового класса
    /// </summary>
    public bool ReadWrite { get; set; }

    /// <summary>
    /// Группа или пользователь, которые имеют указанный доступ
    /// </summary>
    public IRole? Subject { get; set; }
}
