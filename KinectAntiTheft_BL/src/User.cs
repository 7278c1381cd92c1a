/*
 * Holds the name, password, email, application id and login-or-register mode entered on the login
 * screen, raising a change event from each property setter. ModeUser also announces IsRegister and
 * IsLogin, which are derived from it. Validation lives in Validate: name and password are always
 * required and email only in Register mode. The IDataErrorInfo indexer and Error rerun Validate on
 * every read and join the matching messages, so validation text always reflects the current
 * values.
 */
namespace KinectAntiTheft_BL
{
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Linq.Expressions;

    public class User : IValidatableObject, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// New instances start in Register mode, so email is required until the mode is changed.
        /// </summary>
        private Mode modeUser = Mode.Register;

        /// <summary>
        /// Assigning this public field directly bypasses the UserEmail setter and raises no change
        /// event.
        /// </summary>
        public string userEmail;

        private string applicationGuid ;

        public Mode ModeUser 
        { 
            get
            {
                return modeUser;
            }
            set
            {
                modeUser = value;
                OnPropertyChanged(() => this.ModeUser);
                OnPropertyChanged(() => this.IsRegister);
                OnPropertyChanged(() => this.IsLogin);
            }
        }

        /// <summary>
        /// true if have an email address
        /// </summary>
        public void GuessModeUser()
        {
            // Whitespace-only email counts as missing and gives Login mode.
            if (string.IsNullOrWhiteSpace(UserEmail))
            {
                ModeUser = Mode.Login;
            }
            else
            {
                ModeUser = Mode.Register;
            }
        }


        /// <summary>
        /// Gets or sets user Email
        /// </summary>
        public string UserEmail
        {
            get
            {
                return userEmail;
            }
            set
            {
                userEmail = value;
                OnPropertyChanged(() => this.UserEmail);
            }
        }

        /// <summary>
        /// Guid for this application -- can only have one
        /// </summary>
        public string ApplicationGuid
        {
            get 
            {
                return applicationGuid;
            }
            set
            {
                applicationGuid = value;
                OnPropertyChanged(() => this.ApplicationGuid);
            }
        }

        private string userName;

        /// <summary>
        /// User Name. This needs to be done differently.
        /// it would be nice to allow the user to change the username once
        /// you have made the connection with the ChallengeResponseSite. But 
        /// this is an unusual action and may be an attack.
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                OnPropertyChanged(()=>this.UserName);
            }
        }

        private string userPassword;
        /// <summary>
        /// User password.
        /// </summary>
        public string UserPassword
        {
            get
            {
                return userPassword;
            }
            set
            {
                userPassword = value;
                OnPropertyChanged(() => this.UserPassword);
            }
        }

        /// <summary>
        /// Runs lazily as an iterator; each result uses the property name as both its message and
        /// its member name.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (string.IsNullOrEmpty(UserName))
            {
                yield return new ValidationResult("UserName", new string[] { "UserName" });
            }

            if (string.IsNullOrEmpty(UserPassword))
            {
                yield return new ValidationResult("UserPassword", new string[] { "UserPassword" });
            }
            if (IsRegister)
            {
                if (string.IsNullOrEmpty(UserEmail))
                {
                    yield return new ValidationResult("UserEmail", new string[] { "UserEmail" });
                }
            }
            yield break;
        }

        /// I figured out how to use the MVVM validate stuff
        public string Error
        {
            get
            {
                // The empty column name selects every failure, joined into one text.
                return this[""];
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Stays null when nothing fails, so callers testing with IsNullOrEmpty see a valid
                // user.
                string result = null;
                var validationResult = Validate(new ValidationContext(this, null, null));

                switch (columnName)
                {
                    case "":
                        foreach (var item in validationResult)
                        {
                            // In Login mode with empty name and password this yields "UserName",
                            // newline, "UserPassword", newline, with a trailing newline.
                            result = result + item.ErrorMessage + Environment.NewLine;
                        }
                        break;
                    default:
                        foreach (var item in validationResult)
                        {
                            // Only failures naming this column are kept, so "UserEmail" returns
                            // text only in Register mode with an empty email.
                            if (item.MemberNames.Contains(columnName))
                                result = result + item.ErrorMessage + Environment.NewLine;
                        }
                        break;
                }

                return result;
            }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged<T>(Expression<Func<T>> exp)
        {
            // The lambda must be a direct property access such as () => this.UserName, which
            // yields the name "UserName"; any other body shape makes the cast give null.
            var memberExpr = exp.Body as MemberExpression;
            OnPropertyChanged(memberExpr.Member.Name);
        }

        void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged Members
        #region calculated propterties
        /// <summary>
        /// true if in register mode
        /// </summary>
        public bool IsRegister
        {
            get
            {
                return ModeUser == Mode.Register;
            }
        }

        /// <summary>
        /// True if Login ( i.e. not Register )
        /// </summary>
        public bool IsLogin
        {
            get
            {
                // Any mode other than Register counts as login.
                return !IsRegister;
            }
        }
        #endregion


    }
}
