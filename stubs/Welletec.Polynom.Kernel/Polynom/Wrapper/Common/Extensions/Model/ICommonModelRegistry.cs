// Stand-in for the catalogue engine: the factories and registers of the common model. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface ICommonModelRegistry
{
    IFullMetaInformation FullMetaInformation { get; }

    IMembersFactory MembersFactory { get; }

    IObjectIdGenerator ObjectIdGenerator { get; }
}
