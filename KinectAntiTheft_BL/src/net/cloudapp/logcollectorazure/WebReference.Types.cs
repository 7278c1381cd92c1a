/*
 * Defines the data the sign-in web service exchanges as XML in the service's namespace: the
 * account details for logging in and for registering. It also defines the callback signatures and
 * result arguments for the service's asynchronous calls. When an asynchronous call completes, its
 * raw results and any error or cancellation arrive together in the event arguments, and reading
 * Result checks the error before unpacking.
 */
namespace KinectAntiTheft_BL.net.cloudapp.logcollectorazure {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class LogOnModel {
        
        /// <remarks/>
        public string UserName { get; set; }
        
        /// <remarks/>
        public string Password { get; set; }
        
        /// <remarks/>
        public bool RememberMe { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RegisterModel {
        
        /// <remarks/>
        public string UserName { get; set; }
        
        /// <remarks/>
        public string Email { get; set; }
        
        /// <remarks/>
        public string Password { get; set; }
        
        /// <remarks/>
        public string ConfirmPassword { get; set; }
    }
    
    /// <remarks/>
    public delegate void ValidateUserAndReturnApplicationGuidCompletedEventHandler(object sender, ValidateUserAndReturnApplicationGuidCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void RegisterUserCompletedEventHandler(object sender, RegisterUserCompletedEventArgs e);
    
    /// <remarks/>
    public delegate void RegisterApplicationForUserCompletedEventHandler(object sender, RegisterApplicationForUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterApplicationForUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Return values of the completed call; Result reads only the first element.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// The constructor is internal, so only this assembly builds these arguments; the error and
        /// the cancellation flag go to the base class, which Result consults.
        /// </summary>
        internal RegisterApplicationForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Throws if the call failed or was cancelled, so a caller never reads a result
                // that was not produced; a failure arrives wrapped as the inner exception.
                this.RaiseExceptionIfNecessary();
                // The first return value is cast to string: a null passes through as null, and a
                // value of another type throws InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }
}
