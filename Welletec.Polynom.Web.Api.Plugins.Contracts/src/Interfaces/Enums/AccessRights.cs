/*
 * Access right levels with values 0, 1, 2 and 4; the last name aliases value 4.
 */
namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums
{
    public enum AccessRights
    {
        None = 0,
        Read = 1,
        Write = 2,
        CreateAndDelete = 4,
        CreatingAndDeletingSubordinateObjects = CreateAndDelete
    }
}
