namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип отображения дерева классификации.
/// </summary>
[Flags]
public enum ClassificationTreeOptions
{
    /// <summary>
    /// Нет отображения.
    /// </summary>
    None = 0,

    /// <summary>
    /// Элементы каталога отображаются без иерархии.
    /// </summary>
    ShowOnlyEntries = 0b_1,

    /// <summary>
    /// Элементы отображаются в виде дерева.
    /// </summary>
    ShowElements = 0b_10,

    /// <summary>
    /// Отображается каталог документов.
    /// </summary>
    ShowDocumentCatalog = 0b_1000,

    /// <summary>
    /// Отображать документацию, если она есть.
    /// </summary>
    ShowDocuments = 0b_10000,

    /// <summary>
    /// Отображать файлы документа, если они есть.
    /// </summary>
    ShowFiles = 0b_100000,

    /// <summary>
    /// Выводить только каталог документов и все входящие в него папки не зависимо от языка.
    /// </summary>
    ShowOnlyDocumentCatalog = 0b_1000000,

    /// <summary>
    /// Отображение каталога относительных положений.
    /// </summary>
    ShowViewpointCatalog = 0b_10000000,

    /// <summary>
    /// Отображение относительных положений.
    /// </summary>
    ShowViewpoints = 0b_100000000,

    ClassificationReference = 0b_1000000000,

    Tags = 0b_10000000000,

    All = ShowOnlyEntries | ShowElements | ShowDocumentCatalog | ShowDocuments | ShowFiles | ShowOnlyDocumentCatalog | ShowViewpointCatalog | ShowViewpoints | ClassificationReference | Tags,

    /// <summary>
    /// Дерево по умолчанию (элементы, каталог документов и каталог относительных положений).
    /// </summary>
    Default = ShowElements + ShowDocumentCatalog + ShowViewpointCatalog,

    /// <summary>
    /// Отображать ссылки.
    /// </summary>
    Reference = 0b_100000000000,

    /// <summary>
    /// Отображать каталоги.
    /// </summary>
    Catalog = 0b_1000000000000,

    /// <summary>
    /// Отображать фрагменты.
    /// </summary>
    Fragment = 0b_10000000000000,

    /// <summary>
    /// Отображать модели.
    /// </summary>
    WithModels = 0b_100000000000000,

    /// <summary>
    /// Отображать включённую модель.
    /// </summary>
    WithIncludedModel = 0b_1000000000000000,

    /// <summary>
    /// Отображать включённые ссылки.
    /// </summary>
    WithIncludedReferences = 0b_10000000000000000,
}
