/*
 * Returns the current user's name, first from the web request's identity, then from the process's
 * domain and user name, then from the current Windows identity. UserName removes the domain
 * prefix.
 */
using System;
using System.Security.Principal;
using System.Web;

namespace common
{
    public static class UserFind
    {
        public static string UserName
        {
            get
            {
                string userName = FullUserName;
                if (userName.IndexOf("\\") > 0)
                {
                    userName = userName.Substring(userName.IndexOf("\\") + 1);
                }
                return userName;
            }
        }

        public static string FullUserName
        {
            get
            {
                string userName = "";
                HttpContext context = HttpContext.Current;
                // Outside a web request, or for an identity with an empty name, the code falls
                // through to the process account.
                if (context != null && context.User != null && context.User.Identity != null)
                {
                    userName = context.User.Identity.Name;                    
                }
                if (String.IsNullOrWhiteSpace(userName))
                {
                    userName = Environment.UserDomainName + "\\" + Environment.UserName;
                }
                if (String.IsNullOrWhiteSpace(userName))
                {
                    userName = WindowsIdentity.GetCurrent().Name;
                }
                return userName;
            }
        }
    }
}
