/*
 * Marks a method as a plain blob download by passing Blob and Download to the base attribute.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes.Types;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes
{
    public class DownloadFileAttribute : FileMethodAttribute
	{
		public DownloadFileAttribute() : base( FileMethodTypes.Blob, FileMethodIOTypes.Download )
		{
		}
	}
}
