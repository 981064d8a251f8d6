/*
 * Runs the users API client against in-process servers in one dependent sequence: create, read,
 * edit the newsletter consent, change the password, change the e-mail, then create again. Each
 * step relies on the state left by the previous one. The password change needs the password set at
 * creation, and the final create tests the account as it stands after the e-mail change.
 */
using System.Net;
using Valvovia.Shared.ApiClient;
using Valvovia.Shared.Constants;
using Valvovia.Shared.Dtos;
using Xunit;

namespace pelledor.Tests
{
    public class UsersApiClientTests
    {
        [Fact]
        public async Task A_user_is_created_read_edited_and_changed_through_the_users_api()
        {
            await using var servers = await TestServers.StartAsync();
            var client = new UsersApiClient(new Uri(servers.Url), new Uri(servers.Url), Clients.ZONE_CHASSE, "secret");
            var infos = new UserDto { Email = "marie@example.com", FirstName = "Marie", LastName = "Gagnon", Town = "Rimouski", CreatedDate = new DateTime(2026, 12, 13) };
            var register = new UserRegisterDto<UserDto>
            {
                UserName = "marie@example.com",
                Password = "Perdrix1!",
                Provider = new ProviderDto<UserDto> { Infos = infos, Key = ProvidersName.ZONE_CHASSE }
            };

            // Creation is only checked by its status; the read that follows confirms the stored
            // fields.
            Assert.Equal(HttpStatusCode.OK, (await client.CreateUser(register)).Status);

            var read = await client.GetInformations("marie@example.com", ProvidersName.ZONE_CHASSE);
            Assert.Equal(HttpStatusCode.OK, read.Status);
            Assert.Equal("Marie", read.Data["FirstName"]);
            Assert.Equal("Rimouski", read.Data["Town"]);
            // A new user reads as not subscribed until an edit sets the flag.
            Assert.Equal(false, read.Data["AcceptNewsletter"]);

            infos.AcceptNewsletter = true;
            infos.AcceptedNewsletterOn = new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc);
            // The edit resends the whole infos object with the flag set, addressed by user name
            // and provider key.
            var edit = new ProviderDto<UserDto> { UserName = "marie@example.com", Key = ProvidersName.ZONE_CHASSE, Tenant = "valvovia", Infos = infos };
            Assert.Equal(HttpStatusCode.OK, (await client.EditUser("marie@example.com", edit)).Status);
            read = await client.GetInformations("marie@example.com", ProvidersName.ZONE_CHASSE);
            Assert.Equal(true, read.Data["AcceptNewsletter"]);

            // A wrong old password gives BadRequest and leaves the password unchanged, which is
            // why the next call with the original password succeeds.
            Assert.Equal(HttpStatusCode.BadRequest, (await client.ChangePassword("marie@example.com", new ChangePasswordDto { OldPassword = "wrong", NewPassword = "Orignal2!" })).Status);
            Assert.Equal(HttpStatusCode.OK, (await client.ChangePassword("marie@example.com", new ChangePasswordDto { OldPassword = "Perdrix1!", NewPassword = "Orignal2!" })).Status);

            Assert.Equal(HttpStatusCode.OK, (await client.ChangeEmail("marie@example.com", "marie.gagnon@example.com")).Status);
            // Once the e-mail is changed, the old address is NotFound and the account answers only
            // under the new one.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetInformations("marie@example.com", ProvidersName.ZONE_CHASSE)).Status);
            read = await client.GetInformations("marie.gagnon@example.com", ProvidersName.ZONE_CHASSE);
            Assert.Equal(HttpStatusCode.OK, read.Status);
            Assert.Equal("marie.gagnon@example.com", read.Data["Email"]);

            // Sending the first registration again gives Conflict, so the account still blocks it
            // after its e-mail changed.
            Assert.Equal(HttpStatusCode.Conflict, (await client.CreateUser(register)).Status);
        }
    }
}
