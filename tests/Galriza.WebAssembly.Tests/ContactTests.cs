/*
 * Drives the Contact page through its real form and checks what reaches the contact endpoint and
 * what the page shows afterwards. The constructor's answer stores each posted body in _sentBody.
 * Fill types into the three fields and submits. Each test then reads the markup, the stored body
 * or the Requests list kept by SiteContext. A test that calls Answer for the same URL replaces the
 * storing answer, so _sentBody stays null in that test.
 */
using System.Net;
using Galriza.WebAssembly.Pages;
using Newtonsoft.Json.Linq;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The contact form, with ContactService on answers from the test.</summary>
    public class ContactTests : SiteContext
    {
        private string _sentBody;

        public ContactTests()
        {
            Answers[$"{DagApi}/contact"] = request =>
            {
                // The body is read synchronously because the answer delegate must return a
                // response, not a task.
                _sentBody = request.Content.ReadAsStringAsync().Result;
                return new HttpResponseMessage(HttpStatusCode.OK);
            };
        }

        /// <summary>
        /// Change raises the same events as typing, so the bound model and the validators see each
        /// value before Submit.
        /// </summary>
        private static IRenderedComponent<Contact> Fill(IRenderedComponent<Contact> cut, string name, string email, string message)
        {
            cut.Find("input[name=Name]").Change(name);
            cut.Find("input[name=Email]").Change(email);
            cut.Find("textarea[name=Message]").Change(message);
            cut.Find("form").Submit();
            return cut;
        }

        [Fact]
        public void FilledFormIsSentAndReplacedByTheSuccessText()
        {
            var cut = Fill(Render<Contact>(), "Ann", "ann@example.org", "Hello there");

            cut.WaitForAssertion(() => Assert.Contains("Your message was sent successfully!", cut.Markup));
            Assert.Empty(cut.FindAll("form"));
            // The posted JSON uses lower-case property names, so the lookups below must use them
            // too.
            var sent = JObject.Parse(_sentBody);
            Assert.Equal("Ann", (string)sent["name"]);
            Assert.Equal("ann@example.org", (string)sent["email"]);
            Assert.Equal("Hello there", (string)sent["message"]);
            Assert.Equal(HttpMethod.Post, Requests.Single().Method);
        }

        [Fact]
        public void ServerErrorShowsTheErrorTextAndKeepsTheForm()
        {
            Answer($"{DagApi}/contact", "", HttpStatusCode.InternalServerError);

            var cut = Fill(Render<Contact>(), "Ann", "ann@example.org", "Hello there");

            cut.WaitForAssertion(() => Assert.Contains("Something went wrong!", cut.Markup));
            Assert.Single(cut.FindAll("form"));
        }

        [Fact]
        public void ValidatorsStopAnEmptyNameOrABadEmail()
        {
            var cut = Render<Contact>();
            Assert.DoesNotContain("Name is required", cut.Markup);

            // An empty name is enough to block sending, and the valid email must not raise its own
            // message.
            Fill(cut, "", "ann@example.org", "Hello there");
            Assert.Contains("Name is required", cut.Markup);
            Assert.DoesNotContain("Provide a valid email address", cut.Markup);

            Fill(cut, "Ann", "not-an-email", "Hello there");
            Assert.Contains("Provide a valid email address", cut.Markup);

            // No request at all shows that validation stops the post before ContactService is
            // reached.
            Assert.Empty(Requests);
            Assert.Single(cut.FindAll("form"));
        }
    }
}
