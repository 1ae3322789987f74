/*
 * Wraps an owners-table row as an API object. Owner and Cells map the wrapped row's owner and
 * cells through the registry, and write access is read from the row itself. The constructor only
 * stores the wrapper and sets Identifier; it makes no subscription.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TableRow : ApiObject, ITableRow
    {
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow WrapperTableRow { get; }

        public override bool WrapperWriteAccess => WrapperTableRow.WriteAccess;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyOwner Owner => Registry.Factory.Create(WrapperTableRow.Owner) as IPropertyOwner;

        /// <summary>
        /// No field caches the wrapping member, so every read of Cells asks the registry for one
        /// again and returns its Collection.
        /// </summary>
        public IModelCollection<ITableCell> Cells => ((IBaseCollectionWrappingMember<ITableCell>)Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell, ITableCell>(WrapperTableRow.Cells, this, nameof(Cells))).Collection;

        public TableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow wrapperTableRow, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Stored first because the identifier step below reads its ObjectId.
            WrapperTableRow = wrapperTableRow;
            // If ObjectType has no TableRow member, Identifier is not assigned here.
            if (Enum.TryParse<ObjectType>("TableRow", out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperTableRow.ObjectId);
            }
        }
    }
}
