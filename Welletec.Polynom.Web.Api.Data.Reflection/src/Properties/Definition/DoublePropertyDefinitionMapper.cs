using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

public static class DoublePropertyDefinitionMapper
{
    public static void Map(this IDoublePropertyDefinition dest, PolynomApi.IDoublePropertyDefinition source)
    {
        if (source is null)
            return;

        PropertyDefinitionMapper.Map(dest, source);

        // The value is reassigned on every call, so mapping onto an existing model replaces any
        // earlier measure entity.
        dest.MeasureEntity = source.MeasureEntity.ToIdentifiableObject();
    }

    public static IDoublePropertyDefinition? ToDoublePropertyDefinition(this PolynomApi.IDoublePropertyDefinition? source)
    {
        // A null source gives null rather than an empty model, which is why the return type is
        // nullable.
        if (source is null)
            return null;

        var result = new DoublePropertyDefinition();
        result.Map(source);
        return result;
    }
}
