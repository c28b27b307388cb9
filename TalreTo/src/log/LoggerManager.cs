using NLog;

namespace TalreTo.log
{
    public class LoggerManager
    {
        /// <summary>
        /// Created on first access; every caller then shares the one logger named TalreTo.
        /// </summary>
        private static Logger _logger;
        public static Logger Logger
        {
            get
            {
                if (_logger == null)
                    _logger = NLog.LogManager.GetLogger("TalreTo");
                return _logger;
            }
        }
    }
}
