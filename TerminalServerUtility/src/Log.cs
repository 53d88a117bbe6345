/*
 * Wraps one lazily created log4net logger and writes debug and error messages prefixed with the
 * calling method's name.
 */
using System.Reflection;
using log4net;
using log4net.Config;

namespace TerminalServerUtility
{
    public static class Log
    {
        private static ILog log;

        public static ILog LogEngine
        {
            get
            {
                // The config file is read only on first access, before the first message is
                // written.
                if (log == null)
                {
                    XmlConfigurator.Configure();
                    log = LogManager.GetLogger(typeof(Program));
                }
                return log;
            }
        }
        
        public static void Debug(MethodBase method, object message)
        {
            // For example, method Load with message 5 logs "Load : 5".
            LogEngine.Debug(method.Name + " : " + message);
        }

        public static void Error(MethodBase method, object message)
        {
            LogEngine.Error(method.Name + " : " + message);
        }
    }
}
