/*
 * Runs a list of command types in order against one notification. Subclasses add types by
 * overriding InitializeMacroCommand, which the constructor calls once the list exists.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class MacroCommand : Notifier, ICommand, INotifier
    {
        private IList<Type> m_subCommands;

        public MacroCommand()
        {
            m_subCommands = new List<Type>();
            InitializeMacroCommand();
        }

        public void Execute(INotification notification)
        {
            // Each type is created fresh and then removed, so the list is empty after one Execute
            // and a second call does nothing; a type that is not an ICommand is skipped.
            while (m_subCommands.Count > 0)
            {
                Type commandType = m_subCommands[0];
                ICommand command = Activator.CreateInstance(commandType) as ICommand;

                if (command != null)
                {
                    command.Execute(notification);
                }

                m_subCommands.RemoveAt(0);
            }
        }

        protected virtual void InitializeMacroCommand()
        {
        }

        protected void AddSubCommand(Type commandType)
        {
            m_subCommands.Add(commandType);
        }
    }
}
