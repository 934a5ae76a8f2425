/*
 * Contract for sending a contact form and giving the HTTP response back to the caller.
 */
using Galriza.WebAssembly.Model;

namespace Galriza.WebAssembly.Services.Interfaces
{
    public interface IContactService
    {
        Task<HttpResponseMessage> SendMail(ContactModel model);
    }
}
