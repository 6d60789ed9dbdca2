using log4net;
using log4net.Config;

namespace Model
{
    /// <summary>The console's log4net loggers, configured from Web.config.</summary>
    public static class BLogger
    {
        static BLogger()
        {
            XmlConfigurator.Configure();
        }

        public static readonly ILog SELog = LogManager.GetLogger("SELog");
    }
}
