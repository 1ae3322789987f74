/*
 * Update request carrying a new ClassId, empty by default, and a bool flag that defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateClassIdRequest : UpdateRequest, IUpdateClassIdRequest
{
    public bool ChangeIdsForExistingObjects { get; set; }
    public string ClassId { get; set; } = string.Empty;
}
