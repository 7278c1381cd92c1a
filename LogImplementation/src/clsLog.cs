/*
 * Wraps an NLog logger in ILog via duck typing, built once in the static constructor and shared
 * through the static Logger property.
 */
using System.Linq;

using NLog;
using DeftTech.DuckTyping;

namespace LogImplementation
{
    public class clsLog
    {
        private static Logger _logger;

        static clsLog()
        {
            _logger = LogManager.GetCurrentClassLogger();
            // Every ILog member must match a member on NLog's Logger, such as IsDebugEnabled or
            // Debug(string).
            current = DuckTyping.Cast<ILog>(_logger);
        }

        private static ILog current;
        public static ILog Logger
        {
            get { return current; }
        }

    }

    public interface ILog
    {
        bool IsDebugEnabled { get; }
        void Debug(string argument);
    }

}
