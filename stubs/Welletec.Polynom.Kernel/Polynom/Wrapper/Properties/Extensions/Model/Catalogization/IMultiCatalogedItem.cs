// Stand-in for the catalogue engine: IMultiCatalogedItem, the multi cataloged item contract of the property model (Catalogization). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiCatalogedItem : Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName
    {
    }
}
