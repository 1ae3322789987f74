/*
 * Copies a wrapper-side hierarchical table settings object into the client model, including its
 * inheritance flags, the object it is inherited from and its column definitions.
 * ToHierarchicalTableSettings creates the client object and fills it through Map, which first
 * applies the shared identity and write-access mappers.
 */
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using IHierarchicalTableSettings = Welletec.Polynom.Web.Api.Client.Interfaces.IHierarchicalTableSettings;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    public static class HierarchicalTableSettingsMapper
    {
        public static void Map(this IHierarchicalTableSettings dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IHierarchicalTableSettings source)
        {
            // A null source leaves dest unchanged, so ToHierarchicalTableSettings then returns an
            // empty settings object rather than null.
            if (source == null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Inherit = source.Inherit;
            dest.InheritedFrom = source.InheritedFrom.ToClassifiableObject();
            dest.IsOverridden = source.IsOverridden;
            // The settings object itself is passed as the measure-entity container, so each column
            // definition resolves its measure unit against dest. The list is rebuilt on every
            // call, replacing any earlier columns.
            dest.TableColumnDefinitions =
                source.TableColumnDefinitions.Select(c => c.ToTableColumnDefinition(dest))
                    .ToList();
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static IHierarchicalTableSettings ToHierarchicalTableSettings(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IHierarchicalTableSettings source)
        {
            var item = new Client.Models.HierarchicalTableSettings();
            item.Map(source);
            return item;
        }
    }
}
