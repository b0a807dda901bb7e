/*
 * Gives subclasses one way to post notifications: every overload passes its name, body and type
 * unchanged to the facade singleton, so all commands and proxies built on it publish through one
 * shared facade.
 */
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notifier : INotifier
    {
        /// <summary>
        /// Read once, when the object is created, and kept for its whole life.
        /// </summary>
        private IFacade m_facade = PureMVC.Patterns.Facade.Instance;

        public Notifier()
        {
        }

        public void SendNotification(string notificationName)
        {
            m_facade.SendNotification(notificationName);
        }

        public void SendNotification(string notificationName, object body)
        {
            m_facade.SendNotification(notificationName, body);
        }

        public void SendNotification(string notificationName, object body, string type)
        {
            m_facade.SendNotification(notificationName, body, type);
        }

        protected IFacade Facade
        {
            get { return m_facade; }
        }
    }
}
