// Stand-in for the catalogue engine: IStructureSecurityStorable, the structure security storable contract of the property model (Catalogization.Security). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureSecurityStorable
    {
        IStructureItemWithSecurity SecurityObject { get; }
    }
}
