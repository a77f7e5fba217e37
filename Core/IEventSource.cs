/*
 * What a window is offered when the workspace looks for one to take an event.
 */
namespace Core
{
    public interface IEventSource
    {
    }
}
