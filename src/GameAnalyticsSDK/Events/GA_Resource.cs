/*
 * Passes a resource event, with its flow type, currency, amount and item fields, straight to
 * GA_Wrapper.AddResourceEvent.
 */
using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    public static class GA_Resource
    {
        public static void NewEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            GA_Wrapper.AddResourceEvent(flowType,currency,amount,itemType, itemId);
        }
    }
}
