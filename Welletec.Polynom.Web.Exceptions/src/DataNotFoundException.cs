/*
 * Builds not-found errors whose message is the localized ObjectNotFound text with a label filled
 * in. The label is the factory's own name taken from nameof, followed by ids or a name for three
 * of the factories. The private Of helper is the one place the formatting happens, and every
 * static factory goes through it, so a change to Of changes every such message. The type derives
 * from AppException directly rather than ApiException, so it has no Status property, and its Code
 * stays ErrorCodes.Unknown.
 */
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The object the request names is not found: answered with 404. Each factory names the kind of
/// object in the message.
/// </summary>
public class DataNotFoundException : AppException
{
    /// <summary>
    /// The parameterless constructor uses the generic DataNotFound text with no label, unlike the
    /// factories.
    /// </summary>
    public DataNotFoundException() : this(ErrorStrings.DataNotFound)
    {
    }

    /// <summary>
    /// A caller's message is used as is and bypasses the ObjectNotFound format.
    /// </summary>
    public DataNotFoundException(string message) : base(message)
    {
    }

    /// <summary>
    /// string.Format places what into ObjectNotFound. For example, Viewpoint() passes "Viewpoint",
    /// and the client sees that label inside the localized sentence.
    /// </summary>
    private static DataNotFoundException Of(string what) => new(string.Format(ErrorStrings.ObjectNotFound, what));

    /// <summary>
    /// The labels come from nameof, so renaming a factory also changes the text that clients
    /// receive.
    /// </summary>
    public static DataNotFoundException AbleToBeFavorite() => Of(nameof(AbleToBeFavorite));
    /// <summary>
    /// The ids follow the name, separated by a colon: objectId 12 and typeId 3 give the label
    /// "AllPArtSizesGroupNotFound 12:3".
    /// </summary>
    public static DataNotFoundException AllPArtSizesGroupNotFound(int objectId, int typeId) =>
        Of($"{nameof(AllPArtSizesGroupNotFound)} {objectId}:{typeId}");
    public static DataNotFoundException ApiObject() => Of(nameof(ApiObject));
    public static DataNotFoundException AppointedConcept() => Of(nameof(AppointedConcept));
    public static DataNotFoundException AppointedFormula() => Of(nameof(AppointedFormula));
    public static DataNotFoundException BaseGroup() => Of(nameof(BaseGroup));
    public static DataNotFoundException BusinessProcessCommand() => Of(nameof(BusinessProcessCommand));
    public static DataNotFoundException BusinessProcessDisplayItem() => Of(nameof(BusinessProcessDisplayItem));
    public static DataNotFoundException CatalogWithSecurity() => Of(nameof(CatalogWithSecurity));
    public static DataNotFoundException ComparingCondition() => Of(nameof(ComparingCondition));
    public static DataNotFoundException ComparingConditionDefinition() => Of(nameof(ComparingConditionDefinition));
    public static DataNotFoundException ComparingConditionDefinitionEnd() => Of(nameof(ComparingConditionDefinitionEnd));
    /// <summary>
    /// The name follows the label after one space; a null name interpolates as empty, leaving
    /// "ComparingConditionPropertyQualifier " with a trailing space.
    /// </summary>
    public static DataNotFoundException ComparingConditionPropertyQualifier(string name) =>
        Of($"{nameof(ComparingConditionPropertyQualifier)} {name}");
    public static DataNotFoundException Concept() => Of(nameof(Concept));
    public static DataNotFoundException ConceptAppointer() => Of(nameof(ConceptAppointer));
    public static DataNotFoundException ConceptPropertySource() => Of(nameof(ConceptPropertySource));
    public static DataNotFoundException DefinitionSizes() => Of(nameof(DefinitionSizes));
    public static DataNotFoundException DefinitionSizesGroup() => Of(nameof(DefinitionSizesGroup));
    public static DataNotFoundException Document() => Of(nameof(Document));
    public static DataNotFoundException DocumentCatalog() => Of(nameof(DocumentCatalog));
    public static DataNotFoundException DocumentGroup() => Of(nameof(DocumentGroup));
    public static DataNotFoundException DocumentOwner() => Of(nameof(DocumentOwner));
    public static DataNotFoundException Element() => Of(nameof(Element));
    public static DataNotFoundException ElementCatalog() => Of(nameof(ElementCatalog));
    /// <summary>
    /// These three names already end in NotFound, and that suffix appears verbatim in the label.
    /// </summary>
    public static DataNotFoundException ElementFactoryNotFound() => Of(nameof(ElementFactoryNotFound));
    public static DataNotFoundException ElementFactoryTableNotFound() => Of(nameof(ElementFactoryTableNotFound));
    public static DataNotFoundException ElementFactoryTableRowNotFound() => Of(nameof(ElementFactoryTableRowNotFound));
    public static DataNotFoundException ElementGroup() => Of(nameof(ElementGroup));
    public static DataNotFoundException FavoritesGroup() => Of(nameof(FavoritesGroup));
    public static DataNotFoundException FavoritesItem() => Of(nameof(FavoritesItem));
    /// <summary>
    /// Inside this class the unqualified name File means this method, so code added here that needs
    /// System.IO.File must qualify it; nameof(File) still yields "File".
    /// </summary>
    public static DataNotFoundException File() => Of(nameof(File));
    public static DataNotFoundException Formula() => Of(nameof(Formula));
    public static DataNotFoundException FormulaAppointer() => Of(nameof(FormulaAppointer));
    public static DataNotFoundException FormulaTargetQualifier() => Of(nameof(FormulaTargetQualifier));
    public static DataNotFoundException GroupPropertyOwner() => Of(nameof(GroupPropertyOwner));
    public static DataNotFoundException InvalidType() => Of(nameof(InvalidType));
    public static DataNotFoundException LinkDefGroup() => Of(nameof(LinkDefGroup));
    public static DataNotFoundException LinkDefinition() => Of(nameof(LinkDefinition));
    public static DataNotFoundException LinkDefinitionEnd() => Of(nameof(LinkDefinitionEnd));
    public static DataNotFoundException LinkInstance() => Of(nameof(LinkInstance));
    public static DataNotFoundException LinkInstanceAssortment() => Of(nameof(LinkInstanceAssortment));
    public static DataNotFoundException LinkInstanceMaterial() => Of(nameof(LinkInstanceMaterial));
    public static DataNotFoundException LinkInstanceStandardSize() => Of(nameof(LinkInstanceStandardSize));
    public static DataNotFoundException Linkable() => Of(nameof(Linkable));
    public static DataNotFoundException MeasureEntity() => Of(nameof(MeasureEntity));
    public static DataNotFoundException MeasureUnit() => Of(nameof(MeasureUnit));
    public static DataNotFoundException NoAssortmentInstances() => Of(nameof(NoAssortmentInstances));
    public static DataNotFoundException Permission() => Of(nameof(Permission));
    public static DataNotFoundException Position() => Of(nameof(Position));
    public static DataNotFoundException PropDefGroupOwner() => Of(nameof(PropDefGroupOwner));
    public static DataNotFoundException Property() => Of(nameof(Property));
    public static DataNotFoundException PropertyDefinition() => Of(nameof(PropertyDefinition));
    public static DataNotFoundException PropertyDefinitionGroup() => Of(nameof(PropertyDefinitionGroup));
    public static DataNotFoundException PropertyOwner() => Of(nameof(PropertyOwner));
    public static DataNotFoundException PropertyOwnerScope() => Of(nameof(PropertyOwnerScope));
    /// <summary>
    /// This overload shares its label with the parameterless one and appends ids: objectId 7 and
    /// typeId 2 give "PropertyOwnerScope 7:2".
    /// </summary>
    public static DataNotFoundException PropertyOwnerScope(int objectId, int typeId) =>
        Of($"{nameof(PropertyOwnerScope)} {objectId}:{typeId}");
    public static DataNotFoundException PropertyQualifier() => Of(nameof(PropertyQualifier));
    public static DataNotFoundException PropertySource() => Of(nameof(PropertySource));
    public static DataNotFoundException Reference() => Of(nameof(Reference));
    public static DataNotFoundException RestrictedList() => Of(nameof(RestrictedList));
    public static DataNotFoundException RestrictedListRoleItem() => Of(nameof(RestrictedListRoleItem));
    public static DataNotFoundException Role() => Of(nameof(Role));
    public static DataNotFoundException StructureItemWithTableSettings() => Of(nameof(StructureItemWithTableSettings));
    public static DataNotFoundException TableColumn() => Of(nameof(TableColumn));
    public static DataNotFoundException TableColumnDefinition() => Of(nameof(TableColumnDefinition));
    public static DataNotFoundException Ticket() => Of(nameof(Ticket));
    public static DataNotFoundException TicketAddFile() => Of(nameof(TicketAddFile));
    public static DataNotFoundException TicketMessage() => Of(nameof(TicketMessage));
    public static DataNotFoundException TreeItem() => Of(nameof(TreeItem));
    public static DataNotFoundException User() => Of(nameof(User));
    public static DataNotFoundException UserOptions() => Of(nameof(UserOptions));
    public static DataNotFoundException Viewpoint() => Of(nameof(Viewpoint));
    public static DataNotFoundException ViewpointCatalog() => Of(nameof(ViewpointCatalog));
    /// <summary>
    /// Like every factory here, this builds a new instance on each call, so two throws never share
    /// one exception object.
    /// </summary>
    public static DataNotFoundException ViewpointGroup() => Of(nameof(ViewpointGroup));
}
