using System;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Defines the member function a class must implement
    /// in order to receive communicate log events
    /// </summary>
    public interface ILogsEvents
    {
        /// <summary>
        /// The signature must match EngineLogEventHandler, because Advise builds that delegate from
        /// this method.
        /// </summary>
        void NextEventLog(communicateEventType eventType, DateTime eventTime, 
            string eventBody, string eventURL, string extInfo);
    }
}
