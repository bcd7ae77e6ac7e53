// Stand-in for the vendor library Rhino.Mocks (namespace Rhino.Mocks.Interfaces): the options of a recorded call and the event raiser.
using System;
using Rhino.Mocks.Constraints;

namespace Rhino.Mocks.Interfaces
{
    // What can be said about a recorded call: its return value, how often it comes, which arguments it accepts,
    // what it does, and (for an event subscription) how to raise the event.
    public interface IMethodOptions<T>
    {
        IMethodOptions<T> Return(T objToReturn);
        IRepeat<T> Repeat { get; }
        IMethodOptions<T> Constraints(params AbstractConstraint[] constraints);
        IMethodOptions<T> Do(Delegate action);
        IEventRaiser GetEventRaiser();
    }

    // How many times a recorded call is expected (once when nothing is said).
    public interface IRepeat<T>
    {
        IMethodOptions<T> Twice();
        IMethodOptions<T> AtLeastOnce();
    }

    // Raises a mocked event to its subscribers with the given arguments.
    public interface IEventRaiser
    {
        void Raise(params object[] args);
    }
}
