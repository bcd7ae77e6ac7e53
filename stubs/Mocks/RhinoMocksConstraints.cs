// Stand-in for the vendor library Rhino.Mocks (namespace Rhino.Mocks.Constraints): argument constraints of a recorded call.
using System;

namespace Rhino.Mocks.Constraints
{
    // A test an argument of a call must pass for the call to match the expectation.
    public abstract class AbstractConstraint
    {
        /// <summary>
        /// Unlike Rhino.Mocks, this defines no &amp;, | or ! operators.
        /// </summary>
        public abstract bool Eval(object obj);

        public abstract string Message { get; }
    }

    public static class Is
    {
        // The argument is an instance of T.
        public static AbstractConstraint TypeOf<T>()
        {
            return new TypeOfConstraint(typeof(T));
        }
    }

    internal sealed class TypeOfConstraint : AbstractConstraint
    {
        private readonly Type _type;

        public TypeOfConstraint(Type type)
        {
            _type = type;
        }

        public override bool Eval(object obj)
        {
            return _type.IsInstanceOfType(obj);
        }

        public override string Message
        {
            get { return "type of {" + _type.FullName + "}"; }
        }
    }
}
