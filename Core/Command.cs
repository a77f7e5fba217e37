/*
 * A menu command: its ID is the item's text and Action runs it.
 */
namespace Core
{
    public abstract class Command
    {
        public abstract string ID { get; }

        public abstract void Action(object obj);
    }
}
