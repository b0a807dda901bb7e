/*
 * Stands in for PureMVC's Facade (PureMVC.Patterns.Facade): the one shared facade that Notifier
 * posts through. The game registers no commands or mediators, so a notification has no listener;
 * it is written to the log.
 */
using PureMVC.Interfaces;
using UnityEngine;

namespace PureMVC.Patterns
{
    public class Facade : IFacade
    {
        static Facade _instance;

        public static IFacade Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Facade();
                }
                return _instance;
            }
        }

        public void SendNotification(string notificationName)
        {
            SendNotification(notificationName, null, null);
        }

        public void SendNotification(string notificationName, object body)
        {
            SendNotification(notificationName, body, null);
        }

        public void SendNotification(string notificationName, object body, string type)
        {
            Debug.Log("Notification " + notificationName + " body " + body + " type " + type);
        }
    }
}
