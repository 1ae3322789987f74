/*
 * Marks a method as a blob download with events by passing BlobWithEvents and Download to the base
 * attribute.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes.Types;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes
{
    public class DownloadFileWithEventsAttribute : FileMethodAttribute
    {
        public DownloadFileWithEventsAttribute() : base( FileMethodTypes.BlobWithEvents, FileMethodIOTypes.Download )
        {
        }
    }
}
