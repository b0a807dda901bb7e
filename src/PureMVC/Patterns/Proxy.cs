/*
 * Named holder for a data object, with empty OnRegister and OnRemove hooks for subclasses to
 * override.
 */
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Proxy : Notifier, IProxy, INotifier
    {
        public static string NAME = "Proxy";

        protected string m_proxyName;
        protected object m_data;

        public Proxy()
            : this(NAME, null)
        {
        }

        public Proxy(string proxyName)
            : this(proxyName, null)
        {
        }

        public Proxy(string proxyName, object data)
        {
            // A null name falls back to NAME, so every proxy has a name.
            m_proxyName = (proxyName != null) ? proxyName : NAME;

            // Null data leaves m_data at its default, which is also null.
            if (data != null)
            {
                m_data = data;
            }
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        public string ProxyName
        {
            get { return m_proxyName; }
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
