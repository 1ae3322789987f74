/*
 * Holds string constants: a classification item name path and the name of the sortament concept.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources
{
    public class SystemEntityCodes
    {
        public const string ClassificationItemName = "c:@NameAndDescription::c:@ClassificationItem::pd:@Name";

        public const string SortamentConcept = "Sortaments";
    }
}
