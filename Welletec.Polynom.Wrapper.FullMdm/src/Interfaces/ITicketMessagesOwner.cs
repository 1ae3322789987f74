/*
 * Declares an object that holds ticket messages and links to its owning ticket. It creates a
 * comment from a body string, with CanComment as the related flag. Because ITicketMessage extends
 * this interface, messages can own messages.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITicketMessagesOwner : IApiObject
    {
        bool CanComment { get; }

        [MetaMemberType(MemberTypes.Role)]
        ITicket OwnerTicket { get; }

        IModelCollection<ITicketMessage> Messages { get; }

        new Tickets.Extensions.Model.ITicketMessagesOwner WrapperTicketMessagesOwner { get; }

        ITicketMessage CreateComment(string body);
    }
}
