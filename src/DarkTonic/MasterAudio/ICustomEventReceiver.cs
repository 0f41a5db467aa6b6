using System.Collections.Generic;
using DarkTonic.MasterAudio;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    /// <summary>
    /// This interface is used to have components subscribe to a Custom Event raised by the Event Sounds component. Place before MonoBehaviour.
    /// </summary>
    public interface ICustomEventReceiver
    {
        /// <summary>
        /// This method is called by Event Sounds so you can check if you accidentally created an Custom Event here that doesn't exist in Event Sounds.
        /// </summary>
        void CheckForIllegalCustomEvents();
        /// <summary>
        /// This method is called by Event Sounds when your Custom Event triggered.
        /// </summary>
        /// <param name="customEventName">This is the name of the custom event that triggered. You can use this to decide what to do if you have more than one.</param>
        /// <param name="originPoint">This is the position that was determined when the custom event triggered. You will often ignore this.</param>
        void ReceiveEvent(string customEventName, Vector3 originPoint);
        /// <summary>
        /// This method is internally used by Event Sounds to know if your script has any Custom Events that give it ReceiveEvent requests.
        /// </summary>
        /// <param name="customEventName">The name of the custom event Event Sounds is asking about your script.</param>
        /// <returns>Return true or false.</returns>
        bool SubscribesToEvent(string customEventName);
        /// <summary>
        /// If you are doing some special setup of your receivers and want to control when your receiver makes the Event Sounds register its subscriptions, call this method.
        /// </summary>
        void RegisterReceiver();
        /// <summary>
        /// If you are doing some special setup of your receivers and want to control when your receiver makes the Event Sounds unregister its subscriptions, call this method.
        /// </summary>
        void UnregisterReceiver();
        /// <summary>
        /// Gets a list of events that P in this prefab or scene. Used internally in editor extensions.
        /// </summary>
        /// <returns>The all events.</returns>
        IList<AudioEventGroup> GetAllEvents();
    }
}
