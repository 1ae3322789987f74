using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Node of a classification tree. Its AccessRight hides the inherited member and defaults to Read,
/// so code that holds the node through a base type sees the base property instead. WriteAccess is
/// obsolete and AccessRight should be used. Leaf marks a leaf node, and Count totals child nodes or
/// attachments.
/// </summary>
public class TreeNode : NamedObject, ITreeNode
{
	/// <summary>
	/// Общее количество дочерних узлов или вложений
	/// </summary>
	public int Count { get; set; }

    /// <summary>
    /// Признак фильтр применили к текущему узлу 
    /// </summary>
    public bool FilterConditionApply { get; set; }

	/// <summary>
	/// Код иконки
	/// </summary>
	public int IconCode { get; set; }

	/// <summary>
	/// ARGB-представление цвета иконки
	/// </summary>
	public int? IconColor { get; set; }

	/// <summary>
	/// Признак системного объекта
	/// </summary>
	public bool IsSystemObject { get; set; }

	/// <summary>
	/// Признак листового узла
	/// </summary>
	public bool Leaf { get; set; }

	/// <summary>
	/// Объект регистрации
	/// </summary>
	public IAccessControlObject? NodeObject { get; set; }

	/// <summary>
	/// Владелец
	/// </summary>
	public IAccessControlObject? Parent { get; set; }

	/// <summary>
	/// Права доступа к объекту в классификации
	/// </summary>
	public new AccessRights AccessRight { get; set; } = AccessRights.Read;

	/// <summary>
	/// Путь в классификации
	/// </summary>
	public string Location { get; set; } = string.Empty;

	/// <summary>
	/// Признак возможности записи
	/// </summary>
	[Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
	public bool WriteAccess { get; set; }
}
