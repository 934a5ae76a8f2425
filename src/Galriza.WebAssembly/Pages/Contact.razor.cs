/*
 * Code-behind for a contact form that sends the bound model through the injected contact service,
 * then exposes a busy flag, a result message and a sent flag for the page to show.
 */
using Galriza.WebAssembly.Model;
using Galriza.WebAssembly.Services;
using Microsoft.AspNetCore.Components;

namespace Galriza.WebAssembly.Pages
{
    public class ContactBase : ComponentBase
    {
        [Inject]
        protected IContactService ContactService { get; set; }
        protected ContactModel FormContactModel { get; set; }
        protected bool IsBusy { get; set; }
        protected string SubmitMessage { get; set; }
        protected bool MailSent { get; set; }

        public ContactBase()
        {
            // Starts with an empty model so the form can bind before any submit.
            FormContactModel = new ContactModel();
        }

        protected async Task OnSubmit(ContactModel model)
        {
            IsBusy = true;
            try
            {
                var result = await ContactService.SendMail(model);

                //Success
                if (result.IsSuccessStatusCode)
                {
                    // A fresh model clears the form after success; on failure the entered values
                    // stay for another try.
                    FormContactModel = new ContactModel();
                    SubmitMessage = "Your message was sent successfully! Thank you for contacting me.";
                    MailSent = true;
                }
                else
                {
                    SubmitMessage = "Something went wrong! Please try again or contact me directly by mail.";
                }
            }
            catch (Exception ex)
            {
                SubmitMessage = "Something went wrong! Please try again or contact me directly by mail.";
            }

            // Reached after success, non-success status or any caught exception, so the busy flag
            // always clears.
            IsBusy = false;
        }
    }
}
