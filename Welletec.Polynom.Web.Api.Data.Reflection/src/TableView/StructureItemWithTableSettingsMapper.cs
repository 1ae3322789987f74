/*
 * Copies a wrapper-side structure item with table settings into the client model. Identity and
 * write access come through the shared mappers, followed by the per-user override flag, the full
 * hierarchical settings and a bare identity reference to the current user's settings.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IStructureItemWithTableSettings = Welletec.Polynom.Web.Api.Client.Interfaces.IStructureItemWithTableSettings;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    public static class StructureItemWithTableSettingsMapper
    {
        public static void Map(this IStructureItemWithTableSettings dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithTableSettings source)
        {
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.TableSettingsAreOverriddenForCurrentUser = source.TableSettingsAreOverriddenForCurrentUser;
            // The nested conversion goes through HierarchicalTableSettingsMapper. A null
            // TableSettings yields an empty settings object, not null, because that mapper's Map
            // returns early.
            dest.TableSettings = source.TableSettings.ToHierarchicalTableSettings();
            // Only the identity of the current user's settings is kept, not its columns.
            dest.TableSettingsForCurrentUser = source.TableSettingsForCurrentUser.ToIdentifiableObject();
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static IStructureItemWithTableSettings ToStructureItemWithTableSettings(
            this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithTableSettings source)
        {
            var item = new StructureItemWithTableSettings();
            item.Map(source);
            return item;
        }
    }
}
