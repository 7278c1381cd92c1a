// Stand-in for the LogUser sign-in web service (not the real service): the ASMX service class,
// keeping its accounts in memory for as long as the host runs.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace LogUserService
{
    [WebService(Namespace = Ns)]
    [WebServiceBinding(Name = "LogUserSoap", Namespace = Ns)]
    public class LogUser : WebService
    {
        const string Ns = "http://tempuri.org/";

        class Account
        {
            public string Name, Password, Email, ApplicationGuid;
            public readonly List<string> Applications = new List<string>();
        }

        // User names compare without regard to case, as sign-in names usually do.
        static readonly Dictionary<string, Account> accounts =
            new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        static readonly object gate = new object();

        /// <summary>The account's application guid when name and password match, else "".</summary>
        [WebMethod]
        public string ValidateUserAndReturnApplicationGuid(LogOnModel lm)
        {
            if (lm == null || string.IsNullOrEmpty(lm.UserName))
                return "";
            lock (gate)
            {
                Account a;
                if (accounts.TryGetValue(lm.UserName, out a) && a.Password == lm.Password)
                    return a.ApplicationGuid;
            }
            return "";
        }

        /// <summary>Stores a new account and returns its new application guid.</summary>
        [WebMethod]
        public string RegisterUser(RegisterModel rm)
        {
            var a = new Account
            {
                Name = rm.UserName,
                Password = rm.Password,
                Email = rm.Email,
                ApplicationGuid = Guid.NewGuid().ToString()
            };
            lock (gate)
            {
                if (accounts.ContainsKey(a.Name))
                    throw Fault("User name already taken");
                accounts.Add(a.Name, a);
            }
            return a.ApplicationGuid;
        }

        /// <summary>Records the application for a known user and returns it.</summary>
        [WebMethod]
        public string RegisterApplicationForUser(string User, string Application)
        {
            lock (gate)
            {
                Account a;
                if (User == null || !accounts.TryGetValue(User, out a))
                    throw Fault("Unknown user");
                if (!a.Applications.Contains(Application))
                    a.Applications.Add(Application);
            }
            return Application;
        }

        // A client fault whose detail element holds the reason as its text.
        static SoapException Fault(string reason)
        {
            var doc = new XmlDocument();
            XmlNode detail = doc.CreateNode(XmlNodeType.Element,
                SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            detail.InnerText = reason;
            return new SoapException(reason, SoapException.ClientFaultCode, "", detail);
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class LogOnModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class RegisterModel
    {
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
