// Stand-in for the vendor library AlraLio.XdsIII: the events an instrument connection hands to its listeners
// (messages received from the instrument, user events such as a pressed station button).
namespace AlraLio.XdsIII
{
    public delegate void MessageReceivedHandler(MessageReceivedEvent messageReceivedEvent);

    // Base of every event coming from an instrument; Id tells what happened (message type, user event code).
    public abstract class Event
    {
        protected Event()
        {
        }

        protected Event(int iId)
        {
            Id = iId;
        }

        public int Id { get; protected set; }
    }

    // An event the user caused on the instrument (button pressed, ...); Id is the event code.
    public class UserEvent : Event
    {
        public UserEvent(int iId)
            : base(iId)
        {
        }
    }

    // A message received from the instrument.
    public abstract class MessageReceivedEvent : Event
    {
        protected MessageReceivedEvent(int iId)
            : base(iId)
        {
        }
    }

    // A received message carrying its bytes (the payload of a frame, or the raw bytes on an unframed line).
    public class EventByteData : MessageReceivedEvent
    {
        private readonly byte[] _data;

        public EventByteData(int iId, byte[] data)
            : base(iId)
        {
            _data = data ?? new byte[0];
        }

        public byte[] Data
        {
            get { return _data; }
        }
    }
}
