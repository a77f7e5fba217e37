/*
 * The event source of a control that acts for no window.
 */
namespace Core
{
    public class NullEventSource : IEventSource
    {
        public static readonly NullEventSource Source = new NullEventSource();
    }
}
