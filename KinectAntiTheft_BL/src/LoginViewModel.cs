/*
 * Backs a login and registration screen whose commands read and write the saved application
 * settings and close the window bound to this view model type. Construction prefills the User from
 * saved settings when a registration exists, creates both commands, and listens to the User's
 * change events so the login command's enabled state is re-checked. The login command saves only
 * the timeout if an application id is already stored; otherwise it validates or registers through
 * the LogUser SOAP client, stores the name, id and timeout, and closes the window. Any failure is
 * logged and surfaces through Error.
 */
namespace KinectAntiTheft_BL
{
    using KinectAntiTheft_BL.net.cloudapp.logcollectorazure;
    using Kinect_Repository;
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Threading;
    using System.Web.Services.Protocols;

    public class LoginViewModel : NotificationObject
    {
        #region ivars
        User user;
        int timeout = 0;
        string error = "";

        // NLog logger
        static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region properties

        /// <summary>
        /// Information needed to login or register
        /// </summary>
        public User User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
                RaisePropertyChanged(() => User);
                // The constructor sets User before it creates LoginCommand, so the command can
                // still be null on that first assignment.
                if (LoginCommand != null)
                {
                    LoginCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Timeout in minutes
        /// </summary>
        public int TimeoutMinutes
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
                RaisePropertyChanged(() => TimeoutMinutes);
            }
        }

        /// <summary>
        /// Error messages that bubble back up from login
        /// </summary>
        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
                RaisePropertyChanged(() => Error);
                // IsError is computed from Error, so bindings to it must be told here too.
                RaisePropertyChanged(() => IsError);
            }
        }
        /// <summary>
        /// Checks if there is an Error message
        /// </summary>
        public bool IsError
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Error);
            }
        }

        /// <summary>
        /// Login button
        /// </summary>
        public DelegateCommandBase LoginCommand { get; set; }

        /// <summary>
        /// New user button
        /// </summary>
        public DelegateCommandBase NewUserCommand { get; set; }
        #endregion

        #region constructors
        /// <summary>
        /// ViewModel constructor
        /// </summary>
        public LoginViewModel()
            : this(null) { }

        /// <summary>
        /// ViewModel constructor
        /// </summary>
        /// <param name="user">user information</param>
        public LoginViewModel(User user)
        {
            // Only a caller that passes no user gets settings loaded; a supplied user is used as
            // it stands.
            if (user == null)
            {
                user = new User();
                user.ModeUser = Mode.Login;

                // dispatcher problem fixed
                try
                {
                    SettingsApplication sp = new SettingsApplication();
                    sp.Load();
                    if (sp.IsUserRegistered)
                    {
                        user.UserName = sp.UserName;
                        user.ModeUser = Mode.Register;
                        user.ApplicationGuid = sp.ApplicationGuid;
                        // Integer division truncates, so a stored 150 seconds shows as 2 minutes.
                        TimeoutMinutes = sp.TimeLimitSeconds / 60;
                    }
                }
                catch (Exception ex)
                {
                    if (log.IsErrorEnabled) { log.ErrorException("retrieving data", ex); }
                }
            }
            // Setting through the property rather than the field raises the change notification
            // for User.
            this.User = user;
            LoginCommand = new DelegateCommand<User>(OnLoginExecuted, CanLoginExecute);
            NewUserCommand = new DelegateCommand(() =>
            {
                // wipe clean for new user
                SettingsApplication SP = new SettingsApplication();
                // Every stored setting is removed before the window closes, so the next load finds
                // no registered user.
                SP.DeleteAll();
                Close();
            });
            // The handler is attached to the user object held when construction ends.
            this.user.PropertyChanged += user_PropertyChanged;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Refreshes the login command when user information changes
        /// </summary>
        private void user_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to any User property, such as ModeUser switched by GuessModeUser, makes the
            // command ask CanLoginExecute again.
            if (LoginCommand != null)
            {
                LoginCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Finds window to close
        /// </summary>
        void Close()
        {
            string viewModelType = this.GetType().FullName;
            foreach (Window w in Application.Current.Windows)
            {
                // Windows are matched by the full type name of their DataContext, so the first
                // window showing any LoginViewModel is closed, not necessarily the one bound to
                // this instance.
                if (w.DataContext != null && w.DataContext.GetType().FullName == viewModelType)
                {
                    w.Close();
                    break;
                }
            }

        }
        #region commands
        /// <summary>
        /// Handles the Login Command
        /// </summary>
        /// <param name="user"> User informaiton</param>
        private void OnLoginExecuted(User user)
        {
            try
            {
                // A timeout under one minute is rejected; the exception's message, "Timeout",
                // becomes the shown Error.
                if (TimeoutMinutes < 1) { throw new ArgumentException("Timeout"); }
                SettingsApplication SP = new SettingsApplication();
                SP.Load();
                // A stored application id means the device is already set up, so only the timeout
                // is updated, for example 5 minutes saved as 300 seconds.
                if (!string.IsNullOrWhiteSpace(SP.ApplicationGuid))
                {
                    SP.TimeLimitSeconds = TimeoutMinutes * 60;
                    SP.Save();
                    Close();
                }
                else
                {
                    //
                    // Try to register the user with the server
                    user.GuessModeUser();
                    switch (user.ModeUser)
                    {
                        case Mode.Login:
                            // In Login mode a user name equal to the stored one is refused with
                            // the message "User Name".
                            if (string.Equals(SP.UserName, user.UserName))
                            {
                                throw new ArgumentException("User Name");
                            }

                            LogUser lu = new LogUser();
                            LogOnModel lm = new LogOnModel();
                            lm.UserName = user.UserName;
                            lm.Password = user.UserPassword;
                            lm.RememberMe = false;
                            // This is a blocking SOAP call; a service fault arrives as a
                            // SoapException and is handled by the first catch below.
                            String guid = lu.ValidateUserAndReturnApplicationGuid(lm);
                            if (!string.IsNullOrWhiteSpace(SP.ApplicationGuid))
                            {
                                if (guid != SP.ApplicationGuid)
                                {
                                    throw new ArgumentException("Application Guid");
                                }
                            }

                            // An empty id from the service counts as a failed login, and nothing
                            // is saved.
                            if (string.IsNullOrWhiteSpace(guid))
                            {
                                throw new ArgumentException("error login");
                            }
                            SP.UserName = user.UserName;
                            SP.ApplicationGuid = guid;
                            SP.TimeLimitSeconds = TimeoutMinutes * 60;
                            SP.Save();

                            break;
                        case Mode.Register:
                            if (!string.IsNullOrWhiteSpace(SP.UserName))
                            {
                                // A stored name without a stored id was never registered.
                                throw new ArgumentException("User Name");
                            }
                            else
                            {
                                RegisterModel rm = new RegisterModel();
                                rm.Password = user.UserPassword;
                                rm.UserName = user.UserName;
                                rm.ConfirmPassword = user.UserPassword;
                                rm.Email = user.UserEmail;

                                LogUser registerService = new LogUser();
                                // The id returned by the service is stored without an emptiness
                                // check, unlike the login branch.
                                string registeredGuid = registerService.RegisterUser(rm);
                                SP.UserName = user.UserName;
                                SP.ApplicationGuid = registeredGuid;
                            }
                            SP.TimeLimitSeconds = TimeoutMinutes * 60;
                            SP.Save();

                            break;
                        default:
                            throw new ArgumentException("not handled " + user.ModeUser);
                    }
                    // The window closes only after a branch has saved; any exception above skips
                    // this and leaves the window open.
                    Close();
                }
            }
            catch (SoapException se)
            {
                if (log.IsErrorEnabled) log.ErrorException("Soap", se);
                // For service faults, the message shown is the fault detail text rather than the
                // exception message; a fault with no detail shows its message.
                Error = se.Detail != null ? se.Detail.InnerText : se.Message;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled) log.ErrorException("General", ex);
                // The ArgumentExceptions thrown above land here, so their short messages such as
                // "User Name" or "error login" are what the user sees.
                Error = ex.Message;
            }
        }


        /// <summary>
        /// Indicates if a login event is allowed
        /// </summary>
        /// <param name="user">User information</param>
        /// <returns></returns>
        private bool CanLoginExecute(User user)
        {
            // In Login mode the command is enabled only while the bound User property reports no
            // validation text; Register mode is always enabled.
            if (user.ModeUser == Mode.Login)
            {
                string error = User.Error;
                return string.IsNullOrEmpty(error);
            }
            return true;
        }

        #endregion commands

        #endregion
    }
}
