/*
 * Declares a tree interface that extends ITree and also exposes the underlying ElementLinksTree
 * object from the Properties extensions model.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IElementLinksTree: ITree
	{
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.ElementLinksTree WrapperElementLinksTree { get; }
	}
}
