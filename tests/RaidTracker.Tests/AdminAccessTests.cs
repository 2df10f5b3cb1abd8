/*
 * xUnit tests drive the admin pages through Site and check the login redirect, sign-in and
 * sign-out, creating a user who then changes their password, the autocomplete web service, and the
 * clear-database page. Several tests then read the stored rows back through RTlinqDataContext to
 * confirm what the pages reported.
 */
using System;
using System.Linq;
using RaidTracker;
using Xunit;

namespace RaidTrackerTests
{
    public class AdminAccessTests
    {
        [Fact]
        public void AnonymousIsSentToLoginAndWrongPasswordFails()
        {
            Site site = new Site();
            site.Get("Admin/Players.aspx");
            // A request for a protected page without signing in must end on the login page,
            // carrying a ReturnUrl back to that page.
            Assert.Contains("Admin/Login.aspx?ReturnUrl=", site.Url.ToString());
            site.Post("ctl00_cphMain_LoginFrm_UserName", "admin", "ctl00_cphMain_LoginFrm_Password", "wrong#Pass1", "ctl00_cphMain_LoginFrm_LoginButton", "Log In");
            Assert.Contains("Your login attempt was not successful", site.Body);
        }

        [Fact]
        public void AdminSignsInSeesHomeAndSignsOut()
        {
            Site site = Site.SignedIn();
            Assert.EndsWith("Admin/Default.aspx", site.Url.ToString());
            Assert.Contains("href=\"Import.aspx\"", site.Body);
            // Posting the login status control as the event target signs out, so the next request
            // for a protected page lands on Login again.
            site.Post("__EVENTTARGET", "ctl00$LoginStatus1$ctl00");
            site.Get("Admin/Default.aspx");
            Assert.Contains("Admin/Login.aspx", site.Url.ToString());
        }

        [Fact]
        public void UsersPageCreatesAccountThatChangesItsPassword()
        {
            // The random six-character suffix gives each run a name no earlier run has created, so
            // the wizard is not refused for a duplicate account.
            string user = "officer" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Site site = Site.SignedIn();
            site.Get("Admin/Users.aspx");
            Assert.Contains("<td>admin</td>", site.Body);
            string p = "ctl00_cphSideBar_CreateUserWizard1_ctl02_";
            site.Post(p + "UserName", user, p + "Password", "first#Pass1", p + "ConfirmPassword", "first#Pass1", p + "Email", user + "@example.org",
                p + "Question", "Guild?", p + "Answer", "Raiders", "ctl00_cphSideBar_CreateUserWizard1_CustomNavigationTemplateContainerID0_StepNextButtonButton", "Create User");
            Assert.Contains("successfully created", site.Body);
            site.Get("Admin/Users.aspx");
            Assert.Contains("<td>" + user + "</td>", site.Body);

            // Signs in as the new account in a separate Site, so the password change runs as that
            // user and not as admin.
            Site officer = Site.SignedIn(user, "first#Pass1");
            officer.Get("Admin/Users.aspx");
            string c = "ctl00_cphSideBar_ChangePassword1_ChangePasswordContainerID_";
            officer.Post(c + "CurrentPassword", "first#Pass1", c + "NewPassword", "second#Pass2", c + "ConfirmNewPassword", "second#Pass2", c + "ChangePasswordPushButton", "Change Password");
            Assert.Contains("Your password has been changed", officer.Body);
            // After the change the new password reaches Default.aspx, while the old one is turned
            // back to Login.aspx.
            Assert.EndsWith("Admin/Default.aspx", Site.SignedIn(user, "second#Pass2").Url.ToString());
            Assert.Contains("Admin/Login.aspx", Site.SignedIn(user, "first#Pass1").Url.ToString());
        }

        [Fact]
        public void AutoCompleteAnswersPlayersByPrefix()
        {
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                // Names are inserted only when missing, so reruns add no duplicates. Bravo is
                // seeded so that the prefix "Al" has something to leave out.
                foreach (string name in new[] { "Alpha", "Alfred", "Bravo" })
                    if (!db.dbPlayers.Any(p => p.Name == name)) db.dbPlayers.InsertOnSubmit(new dbPlayer { Name = name });
                db.SubmitChanges();
            }
            Site site = Site.SignedIn();
            string json = site.Send(new Uri(Site.Root + "Admin/AutoComplete.asmx/GetCompletionList"), "{\"prefixText\":\"Al\",\"count\":10}", "application/json; charset=utf-8");
            // The script service wraps its result under the key "d". The assert fixes both the
            // contents and the order, Alpha before Alfred.
            Assert.Equal("{\"d\":[\"Alpha\",\"Alfred\"]}", json);
        }

        [Fact]
        public void ClearDatabaseDeletesEverything()
        {
            // Runs another test's body to seed a raid, players, attendance and loot, so the delete
            // has rows in every table. Note that this Site is never signed in.
            new CoreRaidTests().CreateRaidStoresRaidPlayersAttendanceAndLoot();
            Site site = new Site();
            site.Get("Documentation/ClearDatabase.aspx");
            site.Post("btnDel", "Clear the database");
            Assert.Contains("Data deleted", site.Body);
            using (RTlinqDataContext db = new RTlinqDataContext())
                Assert.Equal(0, db.dbPlayers.Count() + db.dbRaids.Count() + db.dbLoots.Count() + db.dbAttendances.Count());
        }
    }
}
