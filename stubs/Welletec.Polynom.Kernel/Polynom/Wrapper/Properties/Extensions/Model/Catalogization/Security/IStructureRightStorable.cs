// Stand-in for the catalogue engine: IStructureRightStorable, the structure right storable contract of the property model (Catalogization.Security). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureRightStorable
    {
    }
}
