/*
 * The event source of a control that offers windows nothing.
 */
namespace Core
{
    public class NullEventSource : IEventSource
    {
        public static readonly NullEventSource Source = new NullEventSource();
    }
}
