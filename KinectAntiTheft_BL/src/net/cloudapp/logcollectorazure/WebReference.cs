namespace KinectAntiTheft_BL.net.cloudapp.logcollectorazure {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LogUserSoap", Namespace="http://tempuri.org/")]
    public partial class LogUser : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ValidateUserAndReturnApplicationGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterApplicationForUserOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public LogUser() {
            this.Url = global::KinectAntiTheft_BL.Properties.Settings.Default.KinectAntiTheft_BL_net_cloudapp_logcollectorazure_LogUser;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ValidateUserAndReturnApplicationGuidCompletedEventHandler ValidateUserAndReturnApplicationGuidCompleted;
        
        /// <remarks/>
        public event RegisterUserCompletedEventHandler RegisterUserCompleted;
        
        /// <remarks/>
        public event RegisterApplicationForUserCompletedEventHandler RegisterApplicationForUserCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateUserAndReturnApplicationGuid", 
            RequestNamespace="http://tempuri.org/", 
            ResponseNamespace="http://tempuri.org/", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, 
            ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidateUserAndReturnApplicationGuid(LogOnModel lm) {
            object[] results = this.Invoke("ValidateUserAndReturnApplicationGuid", new object[] {
                        lm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateUserAndReturnApplicationGuidAsync(LogOnModel lm) {
            this.ValidateUserAndReturnApplicationGuidAsync(lm, null);
        }
        
        /// <remarks/>
        public void ValidateUserAndReturnApplicationGuidAsync(LogOnModel lm, object userState) {
            if ((this.ValidateUserAndReturnApplicationGuidOperationCompleted == null)) {
                this.ValidateUserAndReturnApplicationGuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateUserAndReturnApplicationGuidOperationCompleted);
            }
            this.InvokeAsync("ValidateUserAndReturnApplicationGuid", new object[] {
                        lm}, this.ValidateUserAndReturnApplicationGuidOperationCompleted, userState);
        }
        
        private void OnValidateUserAndReturnApplicationGuidOperationCompleted(object arg) {
            if ((this.ValidateUserAndReturnApplicationGuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateUserAndReturnApplicationGuidCompleted(this, new ValidateUserAndReturnApplicationGuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterUser", 
            RequestNamespace="http://tempuri.org/", 
            ResponseNamespace="http://tempuri.org/", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, 
            ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterUser(RegisterModel rm) {
            object[] results = this.Invoke("RegisterUser", new object[] {
                        rm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterUserAsync(RegisterModel rm) {
            this.RegisterUserAsync(rm, null);
        }
        
        /// <remarks/>
        public void RegisterUserAsync(RegisterModel rm, object userState) {
            if ((this.RegisterUserOperationCompleted == null)) {
                this.RegisterUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterUserOperationCompleted);
            }
            this.InvokeAsync("RegisterUser", new object[] {
                        rm}, this.RegisterUserOperationCompleted, userState);
        }
        
        private void OnRegisterUserOperationCompleted(object arg) {
            if ((this.RegisterUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterUserCompleted(this, new RegisterUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterApplicationForUser", 
            RequestNamespace="http://tempuri.org/", 
            ResponseNamespace="http://tempuri.org/", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, 
            ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterApplicationForUser(string User, string Application) {
            object[] results = this.Invoke("RegisterApplicationForUser", new object[] {
                        User,
                        Application});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterApplicationForUserAsync(string User, string Application) {
            this.RegisterApplicationForUserAsync(User, Application, null);
        }
        
        /// <remarks/>
        public void RegisterApplicationForUserAsync(string User, string Application, object userState) {
            if ((this.RegisterApplicationForUserOperationCompleted == null)) {
                this.RegisterApplicationForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterApplicationForUserOperationCompleted);
            }
            this.InvokeAsync("RegisterApplicationForUser", new object[] {
                        User,
                        Application}, this.RegisterApplicationForUserOperationCompleted, userState);
        }
        
        private void OnRegisterApplicationForUserOperationCompleted(object arg) {
            if ((this.RegisterApplicationForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterApplicationForUserCompleted(this, new RegisterApplicationForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidateUserAndReturnApplicationGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidateUserAndReturnApplicationGuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegisterUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
