using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    public static class GA_Design
    {
        /// <summary>
        /// Design events can be used to track anything from in-game events, mechanics, or frustration points to monetization impact.
        /// </summary>
        public static void NewEvent(string eventName, float eventValue)
        {
            CreateNewEvent(eventName, eventValue);
        }

        /// <summary>
        /// Design events can be used to track anything from in-game events, mechanics, or frustration points to monetization impact.
        /// </summary>
        public static void NewEvent(string eventName)
        {
            CreateNewEvent(eventName, null);
        }

        /// <summary>
        /// Null picks the wrapper call without a value, so NewEvent(name) differs from
        /// NewEvent(name, 0).
        /// </summary>
        private static void CreateNewEvent(string eventName, float? eventValue)
        {
            if (eventValue == null)
            {
                GA_Wrapper.AddDesignEvent(eventName);
                return;
            }

            GA_Wrapper.AddDesignEvent(eventName, (float) eventValue);
        }
    }
}
