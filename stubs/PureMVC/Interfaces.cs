/*
 * Stands in for the PureMVC framework's interfaces (PureMVC.Interfaces), with the members the
 * game's own PureMVC files implement and call.
 */
namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string ToString();
    }

    public interface INotifier
    {
        void SendNotification(string notificationName);
        void SendNotification(string notificationName, object body);
        void SendNotification(string notificationName, object body, string type);
    }

    public interface ICommand
    {
        void Execute(INotification notification);
    }

    public interface IProxy
    {
    }

    public interface IFacade : INotifier
    {
    }
}
