// Stand-in for DeftTech.DuckTyping, which no package registry serves here: Cast<T> returns a proxy
// of interface T that forwards each call to the same-named member of the wrapped object.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DeftTech.DuckTyping
{
    public static class DuckTyping
    {
        public static T Cast<T>(object duck) where T : class
        {
            return (T)new DuckProxy(typeof(T), duck).GetTransparentProxy();
        }

        class DuckProxy : RealProxy
        {
            readonly object duck;

            public DuckProxy(Type interfaceType, object duck) : base(interfaceType)
            {
                this.duck = duck;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                var target = duck.GetType().GetMethod(method.Name, types);
                if (target == null)
                    return new ReturnMessage(new MissingMethodException(duck.GetType().FullName, method.Name), call);
                try
                {
                    return new ReturnMessage(target.Invoke(duck, call.Args), null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException ex)
                {
                    return new ReturnMessage(ex.InnerException, call);
                }
            }
        }
    }
}
