/*
 * Drives the sign-in view model through its login and new-user commands against the web service
 * client and the database, then reads back what was persisted by loading a fresh
 * SettingsApplication. NewUser clears the stored settings first, so each test begins in Login
 * mode, and LogIn fills the view model's User and timeout before running the login command. The
 * stored time limit is the timeout in minutes times sixty, so 5 minutes is stored as 300 seconds.
 * The tests share the "database" collection, so xUnit does not run them in parallel with each
 * other over the same stored settings.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using KinectAntiTheft_BL;
using KinectAntiTheft_BL.net.cloudapp.logcollectorazure;
using Kinect_Repository;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sign-in view model end to end, against the LogUser stand-in and MariaDB.
    /// </summary>
    [Collection("database")]
    public class LoginTests
    {
        /// <summary>
        /// Eight hex characters from a new GUID give each test its own user name, so registrations
        /// do not collide with names left by earlier runs.
        /// </summary>
        static string NewName()
        {
            return "ann" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Loads the persisted settings into a new instance, so the assertions see what the
        /// commands wrote rather than view-model state.
        /// </summary>
        static SettingsApplication Stored()
        {
            var stored = new SettingsApplication();
            stored.Load();
            return stored;
        }

        /// <summary>
        /// Runs the login command as the view does; its last step, closing the window, can fail
        /// where WPF is missing and then shows as the Error.
        /// </summary>
        static LoginViewModel LogIn(string name, string password, string email, int minutes)
        {
            var viewModel = new LoginViewModel();
            viewModel.User.UserName = name;
            viewModel.User.UserPassword = password;
            viewModel.User.UserEmail = email;
            viewModel.TimeoutMinutes = minutes;
            viewModel.LoginCommand.Execute(viewModel.User);
            return viewModel;
        }

        /// <summary>
        /// Clears the stored user name and application GUID, as the second test checks, so the next
        /// view model starts in Login mode.
        /// </summary>
        static void NewUser()
        {
            try { new LoginViewModel().NewUserCommand.Execute(null); }
            catch (System.IO.FileNotFoundException) { /* closing the window: WPF does not load under Mono */ }
        }

        [Fact]
        public void RegisterThenOpenThenLoginStoresOnlyTheTimeout()
        {
            NewUser();
            // With the settings wiped, a new view model is in Login mode; after one successful
            // login it reopens in Register mode holding the stored name, GUID and timeout.
            var opened = new LoginViewModel();
            Assert.Equal(Mode.Login, opened.User.ModeUser);

            string name = NewName();
            LogIn(name, "secret", name + "@example.com", 5);
            var stored = Stored();
            Assert.Equal(name, stored.UserName);
            // 5 minutes times 60 gives 300 seconds.
            Assert.Equal(300, stored.TimeLimitSeconds);
            Assert.True(Guid.TryParse(stored.ApplicationGuid, out _));

            var reopened = new LoginViewModel();
            Assert.Equal(Mode.Register, reopened.User.ModeUser);
            Assert.Equal(name, reopened.User.UserName);
            Assert.Equal(stored.ApplicationGuid, reopened.User.ApplicationGuid);
            Assert.Equal(5, reopened.TimeoutMinutes);

            // A second login in Register mode only rewrites the time limit: 7 times 60 gives 420,
            // while the name and GUID stay as stored.
            reopened.TimeoutMinutes = 7;
            reopened.LoginCommand.Execute(reopened.User);
            var after = Stored();
            Assert.Equal(420, after.TimeLimitSeconds);
            Assert.Equal(name, after.UserName);
            Assert.Equal(stored.ApplicationGuid, after.ApplicationGuid);
        }

        [Fact]
        public void NewUserWipesAndLoginStoresTheGuidAgain()
        {
            NewUser();
            string name = NewName();
            LogIn(name, "secret", name + "@example.com", 5);
            string guid = Stored().ApplicationGuid;

            NewUser();
            var wiped = Stored();
            Assert.Null(wiped.UserName);
            Assert.Null(wiped.ApplicationGuid);
            Assert.Equal(Mode.Login, new LoginViewModel().User.ModeUser);

            // A wrong password leaves "error login" as the Error and stores no GUID.
            Assert.Equal("error login", LogIn(name, "wrong", null, 3).Error);
            Assert.Null(Stored().ApplicationGuid);

            // The right password with no email gets back the GUID issued at registration; 3
            // minutes are stored as 180 seconds.
            LogIn(name, "secret", null, 3);
            var stored = Stored();
            Assert.Equal(guid, stored.ApplicationGuid);
            Assert.Equal(name, stored.UserName);
            Assert.Equal(180, stored.TimeLimitSeconds);
        }

        [Fact]
        public void RegisteringATakenNameShowsTheServiceDetail()
        {
            NewUser();
            string name = NewName();
            // Registering the name directly through the client makes the view model's own
            // registration fail, and the fault's detail text becomes its Error.
            new LogUser().RegisterUser(new RegisterModel { UserName = name, Password = "x", ConfirmPassword = "x", Email = "a@b" });
            Assert.Equal("User name already taken", LogIn(name, "secret", "b@c", 5).Error);
            Assert.Null(Stored().ApplicationGuid);

            // A fault with no detail element shows its message.
            var listener = new HttpListener();
            // The listener answers one request with a SOAP fault carrying only a faultstring; the
            // client URL setting is pointed at it and restored in the finally block, so later
            // tests reach the real service again.
            listener.Prefixes.Add("http://127.0.0.1:8082/");
            listener.Start();
            listener.BeginGetContext(r =>
            {
                var response = listener.EndGetContext(r).Response;
                response.StatusCode = 500;
                response.ContentType = "text/xml; charset=utf-8";
                var fault = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>Service down</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                response.OutputStream.Write(fault, 0, fault.Length);
                response.Close();
            }, null);
            var url = TestConfig.ClientSettings[TestConfig.UrlSetting];
            TestConfig.ClientSettings[TestConfig.UrlSetting] = "http://127.0.0.1:8082/LogUser.asmx";
            try { Assert.Equal("Service down", LogIn(NewName(), "secret", "b@c", 5).Error); }
            finally { TestConfig.ClientSettings[TestConfig.UrlSetting] = url; listener.Close(); }
            Assert.Null(Stored().ApplicationGuid);
        }

        [Fact]
        public void ClientCallsSyncAndAsync()
        {
            // With no synchronization context, the Completed events are raised on thread-pool
            // threads and can signal the event while the test thread blocks in WaitOne.
            SynchronizationContext.SetSynchronizationContext(null);
            string name = NewName();
            var client = new LogUser();
            // One AutoResetEvent serves all three calls: each handler sets it and each WaitOne
            // consumes that signal before the next call starts, waiting at most 30 seconds.
            var done = new AutoResetEvent(false);
            string guid = null, checkedGuid = null, application = null;
            client.RegisterUserCompleted += (s, e) => { guid = e.Result; done.Set(); };
            client.ValidateUserAndReturnApplicationGuidCompleted += (s, e) => { checkedGuid = e.Result; done.Set(); };
            client.RegisterApplicationForUserCompleted += (s, e) => { application = e.Result; done.Set(); };

            client.RegisterUserAsync(new RegisterModel { UserName = name, Password = "x", ConfirmPassword = "x", Email = "a@b" });
            Assert.True(done.WaitOne(30000));
            client.ValidateUserAndReturnApplicationGuidAsync(new LogOnModel { UserName = name, Password = "x" });
            Assert.True(done.WaitOne(30000));
            // The GUID returned by validation must equal the one issued at registration.
            Assert.Equal(guid, checkedGuid);
            client.RegisterApplicationForUserAsync(name, "door");
            Assert.True(done.WaitOne(30000));
            Assert.Equal("door", application);

            Assert.Equal("camera", client.RegisterApplicationForUser(name, "camera"));
            // Registering an application for a name that was never registered surfaces as a
            // SoapException from the synchronous call.
            Assert.Throws<SoapException>(() => client.RegisterApplicationForUser(NewName(), "camera"));
        }
    }
}
