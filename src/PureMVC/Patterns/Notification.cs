/*
 * Carries one message: a fixed name plus an optional body object and type string that listeners
 * may read or replace later. The shorter constructors chain to the three-argument one, passing
 * null for what is left out.
 */
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        private string m_name;
        private string m_type;
        private object m_body;

        public Notification(string name)
            : this(name, null, null)
        {
        }

        public Notification(string name, object body)
            : this(name, body, null)
        {
        }

        public Notification(string name, object body, string type)
        {
            m_name = name;
            m_body = body;
            m_type = type;
        }

        /// <summary>
        /// Builds a three-line debug text, writing the word null for a missing body or type.
        /// </summary>
        public override string ToString()
        {
            string result = "Notification Name: " + Name;
            result += "\nBody:" + (Body == null ? "null" : Body.ToString());
            result += "\nType:" + (Type == null ? "null" : Type);
            return result;
        }

        public string Name
        {
            get { return m_name; }
        }

        public object Body
        {
            get { return m_body; }
            set { m_body = value; }
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
    }
}
