namespace Welletec.Polynom.Engine.DataLayer;

/// <summary> Общие для переноса данных </summary>
public enum DataObjectLoadType
{
	/// <summary> Ссылки </summary>
	Reference,
	/// <summary> Объекты </summary>
	Object,
	/// <summary> Расширения объектов </summary>
	ObjectExtension
}
