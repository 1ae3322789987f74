/*
 * Converts a wrapper business process display item into the client model. Identity and write
 * access come from shared mappers, flags, task name and nature of work are copied directly, the
 * accountable user is converted with UserMapper, and an unset completion date is turned into null.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using IBusinessProcessDisplayItem = Welletec.Polynom.Web.Api.Client.Interfaces.IBusinessProcessDisplayItem;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets
{
    public static class BusinessProcessDisplayItemMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this IBusinessProcessDisplayItem dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessDisplayItem source)
        {
            // With a null source, ToBusinessProcessDisplayItem returns a new, unfilled item.
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.CanDelete = source.CanDelete;
            dest.IsCompleted = source.IsCompleted;
            dest.TaskName = source.TaskName;
            dest.CurrentAccountableUser = UserMapper.ToUser(source.CurrentAccountableUser);
            // The wrapper marks a missing completion date with DateTime.MinValue. It is mapped to
            // null so the client sees no date rather than the minimum date.
            dest.DateOfCompletion =
                source.DateOfCompletion == DateTime.MinValue ? null : source.DateOfCompletion;
            dest.NatureOfWork = source.NatureOfWork;
            dest.CanSetCurrentAccountableUser = source.CanSetCurrentAccountableUser;

        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static IBusinessProcessDisplayItem ToBusinessProcessDisplayItem(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessDisplayItem source)
        {
            var item = new BusinessProcessDisplayItem();
            item.Map(source);
            return item;
        }
    }
}
