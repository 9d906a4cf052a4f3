using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    public static class GA_Error
    {
        /// <summary>
        /// Log events that you'd like to receive about errors in the game (outdated art, config files etc.).
        /// It can be convenient to use as an open channel between design and development.
        /// </summary>
        public static void NewEvent(GAErrorSeverity severity, string message)
        {
            CreateNewEvent(severity, message);
        }

        /// <summary>
        /// Every error event goes through this one call, with severity and message passed on
        /// unchanged.
        /// </summary>
        private static void CreateNewEvent(GAErrorSeverity severity, string message)
        {
            GA_Wrapper.AddErrorEvent(severity,message);
        }
    }
}
