/*
 * Defines the shared owner type for document groups. IDocumentGroup.CopyTo, CanMoveTo and MoveTo
 * all accept it as the destination.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDocumentGroupOwner : IBaseGroupOwner
    {
        IModelCollection<IDocumentGroup> DocumentGroups { get; }
        Properties.Extensions.Model.Documents.IDocumentGroupOwner WrapperDocumentGroupOwner { get; }
    }
}
