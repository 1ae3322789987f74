/*
 * Enums for a file method's direction and its kind of blob handling.
 */
namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes.Types
{
    public enum FileMethodIOTypes
    {
        Upload,
		Download
	}
	
	public enum FileMethodTypes
	{
		None,
		Blob,
        BlobWithEvents,
    }
}
