using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    public static class GA_Progression
    {
        /// <summary>
        /// Progression events are used for reporting several dimentions of play:
        ///     Level     e.g Level 34
        ///     World     e.g World 1-1, or a specific part of an open world game
        ///     Activity  e.g Complete side quest, or reaching a cut-scene
        /// 
        /// Note that the impact in game might be different between the different fields reported. 
        /// For some games the world is less important than the level, 
        /// but if you wish to track across several dimentions at once you can use all the fields as desired.
        /// 
        /// Use complete, fail and start to track success and failure
        /// and use progression01-03 to report areas
        /// and score to report a score (Progression events has the option to provide a score. Where the impact in game might be different between the different fields reported. 
        /// For some games the world is more important than the level, but if you wish to track across several dimentions at once you can use all the fields.)
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            // Only the first tier is sent. Tiers two and three go as null, and no score is
            // attached.
            CreateEvent(progressionStatus, progression01, null, null, null);
        }

        /// <summary>
        /// Progression events are used for reporting several dimentions of play:
        ///     Level     e.g Level 34
        ///     World     e.g World 1-1, or a specific part of an open world game
        ///     Activity  e.g Complete side quest, or reaching a cut-scene
        /// 
        /// Note that the impact in game might be different between the different fields reported. 
        /// For some games the world is less important than the level, 
        /// but if you wish to track across several dimentions at once you can use all the fields as desired.
        /// 
        /// Use complete, fail and start to track success and failure
        /// and use progression01-03 to report areas
        /// and score to report a score (Progression events has the option to provide a score. Where the impact in game might be different between the different fields reported. 
        /// For some games the world is more important than the level, but if you wish to track across several dimentions at once you can use all the fields.)
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02)
        {
            // Sends two tiers; the third goes as null and no score is attached.
            CreateEvent(progressionStatus, progression01, progression02, null, null);
        }

        /// <summary>
        /// Progression events are used for reporting several dimentions of play:
        ///     Level     e.g Level 34
        ///     World     e.g World 1-1, or a specific part of an open world game
        ///     Activity  e.g Complete side quest, or reaching a cut-scene
        /// 
        /// Note that the impact in game might be different between the different fields reported. 
        /// For some games the world is less important than the level, 
        /// but if you wish to track across several dimentions at once you can use all the fields as desired.
        /// 
        /// Use complete, fail and start to track success and failure
        /// and use progression01-03 to report areas
        /// and score to report a score (Progression events has the option to provide a score. Where the impact in game might be different between the different fields reported. 
        /// For some games the world is more important than the level, but if you wish to track across several dimentions at once you can use all the fields.)
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
        {
            // Sends all three tiers with no score.
            CreateEvent(progressionStatus, progression01, progression02, progression03, null);
        }

        /// <summary>
        /// Progression events are used for reporting several dimentions of play:
        ///     Level     e.g Level 34
        ///     World     e.g World 1-1, or a specific part of an open world game
        ///     Activity  e.g Complete side quest, or reaching a cut-scene
        /// 
        /// Note that the impact in game might be different between the different fields reported. 
        /// For some games the world is less important than the level, 
        /// but if you wish to track across several dimentions at once you can use all the fields as desired.
        /// 
        /// Use complete, fail and start to track success and failure
        /// and use progression01-03 to report areas
        /// and score to report a score (Progression events has the option to provide a score. Where the impact in game might be different between the different fields reported. 
        /// For some games the world is more important than the level, but if you wish to track across several dimentions at once you can use all the fields.)
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, int score)
        {
            // Sends the first tier with a score; tiers two and three go as null. A score of 0 is
            // still reported.
            CreateEvent(progressionStatus, progression01, null, null, score);
        }

        /// <summary>
        /// Progression events are used for reporting several dimentions of play:
        ///     Level     e.g Level 34
        ///     World     e.g World 1-1, or a specific part of an open world game
        ///     Activity  e.g Complete side quest, or reaching a cut-scene
        /// 
        /// Note that the impact in game might be different between the different fields reported. 
        /// For some games the world is less important than the level, 
        /// but if you wish to track across several dimentions at once you can use all the fields as desired.
        /// 
        /// Use complete, fail and start to track success and failure
        /// and use progression01-03 to report areas
        /// and score to report a score (Progression events has the option to provide a score. Where the impact in game might be different between the different fields reported. 
        /// For some games the world is more important than the level, but if you wish to track across several dimentions at once you can use all the fields.)
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, int score)
        {
            // Sends two tiers with a score; the third tier goes as null.
            CreateEvent(progressionStatus, progression01, progression02, null, score);
        }

        /// <summary>
        /// Progression events are used for reporting several dimentions of play:
        ///     Level     e.g Level 34
        ///     World     e.g World 1-1, or a specific part of an open world game
        ///     Activity  e.g Complete side quest, or reaching a cut-scene
        /// 
        /// Note that the impact in game might be different between the different fields reported. 
        /// For some games the world is less important than the level, 
        /// but if you wish to track across several dimentions at once you can use all the fields as desired.
        /// 
        /// Use complete, fail and start to track success and failure
        /// and use progression01-03 to report areas
        /// and score to report a score (Progression events has the option to provide a score. Where the impact in game might be different between the different fields reported. 
        /// For some games the world is more important than the level, but if you wish to track across several dimentions at once you can use all the fields.)
        /// </summary>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
        {
            // Sends every field; this is the only overload that sends all three tiers with a
            // score.
            CreateEvent(progressionStatus, progression01, progression02, progression03, score);
        }


        /// <summary>
        /// The score alone picks the wrapper call: null means none, so 0 is still sent as a score.
        /// Missing tiers always arrive as null.
        /// </summary>
        private static void CreateEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int? score)
        {
            if (score == null)
            {
                GA_Wrapper.AddProgressionEvent(progressionStatus, progression01, progression02, progression03);
                return;
            }

            GA_Wrapper.AddProgressionEventWithScore(progressionStatus,progression01,progression02,progression03,(int) score);
        }
    }
}
