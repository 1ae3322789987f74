using Welletec.Polynom.Api;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Api.Extensions.Model.Search;
using Welletec.Polynom.Api.Extensions.Model;
using Welletec.Polynom.Api.Extensions.Model.BaseProperties;
using Welletec.Polynom.Hierarchy;
using Welletec.Polynom.Extensions.Model.Measures;
using Welletec.Polynom.Api.Extensions.Model.Measures;
using Welletec.Polynom.Utilities;
using Welletec.Polynom.Extensions.Model.Files;
using Welletec.Polynom.Attributes;
using Welletec.Polynom.Extensions.Model.BaseProperties.NumberValues;
using Welletec.Polynom.Api.Extensions.Model.Notifications;
using Welletec.Polynom.Api.Attributes;
using Welletec.Polynom.Api.ObjectValues;
using Welletec.Polynom.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Extensions.Model.Catalogization;
using Welletec.Polynom.Extensions.Model.Catalogization.Roles;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ValueImpl = Welletec.Polynom.Api.ObjectValues.ValueImpl;
using ValueImplExt = Welletec.Polynom.Api.ObjectValues.ValueImplExt;
using Welletec.Polynom.Tickets;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Определение стартового события.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStartEventDefinition : IBusinessProcessItemDefinition
    {
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition WrapperStartEventDefinition { get; }
    }
}
