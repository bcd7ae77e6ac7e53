// Stand-in for NUnit 2's ExpectedException attribute, written for NUnit 3: the test passes only when it throws
// an exception of exactly the expected type.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NUnit.Framework.Interfaces;
using NUnit.Framework.Internal;
using NUnit.Framework.Internal.Commands;

namespace NUnit.Framework
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class ExpectedExceptionAttribute : NUnitAttribute, IWrapTestMethod
    {
        private readonly Type _exceptionType;

        /// <summary>
        /// This stub takes only a Type and never checks the exception message; NUnit 2's attribute
        /// also has a constructor that takes the type name, and ExpectedMessage, MatchType and
        /// UserMessage properties.
        /// </summary>
        public ExpectedExceptionAttribute(Type exceptionType)
        {
            _exceptionType = exceptionType;
        }

        public TestCommand Wrap(TestCommand command)
        {
            return new ExpectedExceptionCommand(command, _exceptionType);
        }

        // Runs the test method and judges its outcome by the exception it threw.
        private sealed class ExpectedExceptionCommand : DelegatingTestCommand
        {
            private readonly Type _exceptionType;

            public ExpectedExceptionCommand(TestCommand innerCommand, Type exceptionType)
                : base(innerCommand)
            {
                _exceptionType = exceptionType;
            }

            public override TestResult Execute(TestExecutionContext context)
            {
                Exception caught = null;
                try
                {
                    innerCommand.Execute(context);
                }
                catch (Exception ex)
                {
                    caught = Unwrap(ex);
                }
                if (caught == null)
                {
                    context.CurrentResult.SetResult(ResultState.Failure,
                        "Expected exception " + _exceptionType.FullName + " but no exception was thrown");
                }
                else if (caught.GetType() == _exceptionType)
                {
                    context.CurrentResult.SetResult(ResultState.Success);
                }
                else if (caught is ResultStateException)
                {
                    // assertion failures, Ignore, Inconclusive...: NUnit reports them as usual
                    ExceptionDispatchInfo.Capture(caught).Throw();
                }
                else
                {
                    context.CurrentResult.SetResult(ResultState.Failure,
                        "Expected exception " + _exceptionType.FullName + " but was " + caught.GetType().FullName +
                        ": " + caught.Message, caught.StackTrace);
                }
                return context.CurrentResult;
            }

            private static Exception Unwrap(Exception ex)
            {
                while ((ex is NUnitException || ex is TargetInvocationException) && ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                return ex;
            }
        }
    }
}
