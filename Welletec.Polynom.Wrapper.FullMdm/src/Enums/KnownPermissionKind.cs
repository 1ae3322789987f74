/*
 * Gives each permission kind a fixed integer number, one member for each permission.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Permissions every storage has; see ISessionObjects.GetKnownPermission.
    /// </summary>
    public enum KnownPermissionKind : int
    {
        /// <summary>
        /// The members run from 0 to 13 with no gaps or repeats, so a kind added in the same way
        /// would take 14.
        /// </summary>
        AddLibraryComponents = 0,
        EditApplicability = 1,
        VerticalAdministration = 2,
        VerticalEditreports = 3,
        CuttingModesAdministration = 4,
        WeldingAdministration = 5,
        ModnormAdministration = 6,
        WorknormAdministration = 7,
        UseAllTypesizesTab = 8,
        EditRestrictiveLists = 9,
        ObjectInAllRestrictiveLists = 10,
        UseAllTicketsCategory = 11,
        ObjectsWithoutRestrictiveLists = 12,
        UseConstructorComponentsTab = 13,
    }
}
