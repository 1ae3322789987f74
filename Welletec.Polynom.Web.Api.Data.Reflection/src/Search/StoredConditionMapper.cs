/*
 * Maps a stored search condition from the wrapper model to the client model, copying write access,
 * the condition tree when it is complex, and the owner scope. ToStoredCondition creates a new
 * StoredCondition and runs Map on it.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;

public static class StoredConditionMapper
{
    public static void Map(this Welletec.Polynom.Web.Api.Client.Interfaces.IStoredCondition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStoredCondition source)
    {
        if (source == null!)
        {
            return;
        }

        HaveWriteAccessMapper.Map(dest, source);

        // Only a complex condition is mapped; any other condition type leaves dest.Condition
        // unchanged.
        if (source.Condition is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComplexCondition complexCondition)
        {
            // The stored condition being built is passed to the complex-condition mapper before
            // OwnerScope is set, so at that point it holds only write access and any earlier
            // values.
            dest.Condition = complexCondition.ToComplexCondition(dest);
        }

        // A stored condition without an owner scope gets a reference of type ApplicationOptions
        // with ObjectId 1 instead of null, so clients always receive an owner scope.
        dest.OwnerScope = source.OwnerScope == null
            ? new IdentifiableObject
            {
                ObjectId = 1,
                TypeId = IdentifiableObjectType.ApplicationOptions
            }
            : source.OwnerScope.ToIdentifiableObject();
    }

    public static Welletec.Polynom.Web.Api.Client.Interfaces.IStoredCondition ToStoredCondition(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStoredCondition source)
    {
        var dest = new StoredCondition();

        dest.Map(source);

        return dest;
    }
}
