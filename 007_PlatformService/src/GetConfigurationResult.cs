/*
 * Holds the outcome of fetching a configuration: a success flag, any exception raised, and the
 * resulting device registration.
 */
#region

using System;

using Platform.Service.CommandService;

#endregion

namespace Platform.Service
{
    public class GetConfigurationResult
    {
        private string simpleStringResult;
        public bool IsSuccess { get; set; }
        public Exception Exception { get; set; }
        public DeviceRegistration DeviceRegistration { get; set; }

        /// <summary>
        /// Has only a setter, which stores the value in simpleStringResult.
        /// </summary>
        public string SimpleStringResult
        {
            set { simpleStringResult = value; }
        }
    }
}
