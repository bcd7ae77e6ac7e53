// Stand-in for the vendor library Rhino.Mocks: a record/replay mock repository whose mocks are Castle DynamicProxy proxies.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Text;
using Castle.DynamicProxy;
using Rhino.Mocks.Constraints;
using Rhino.Mocks.Interfaces;

namespace Rhino.Mocks
{
    // Thrown when a mock gets a call it does not expect, or when an expectation is not met at verification.
    public class ExpectationViolationException : Exception
    {
        public ExpectationViolationException(string strMessage)
            : base(strMessage)
        {
        }
    }

    // Holds the mocks of one test; every call on a mock in record mode becomes an expectation, ReplayAll switches the
    // mocks to replay mode where calls are checked against the expectations, VerifyAll checks that all were met.
    public class MockRepository
    {
        private static readonly object _staticLock = new object();
        private static MockRepository _lastRepository;

        private readonly object _lock = new object();
        private readonly List<MockState> _mocks = new List<MockState>();
        private readonly List<Expectation> _expectations = new List<Expectation>();
        private readonly List<string> _violations = new List<string>();
        private Expectation _lastExpectation;

        /// <summary>
        /// This repository offers only CreateMock, ReplayAll and VerifyAll, and every mock is
        /// strict, so an unexpected call in replay throws; Rhino's repository also has DynamicMock,
        /// Stub, PartialMock, Ordered, Record/Playback and per-mock Replay and Verify.
        /// </summary>
        public T CreateMock<T>(params object[] argumentsForConstructor)
        {
            MockState state = new MockState(this, typeof(T));
            state.Proxy = ProxyFactory.Create(typeof(T), argumentsForConstructor, new RhinoInterceptor(state),
                                              delegate(bool bConstructing) { state.Constructing = bConstructing; });
            lock (_lock)
            {
                _mocks.Add(state);
            }
            return (T)state.Proxy;
        }

        public void ReplayAll()
        {
            lock (_lock)
            {
                foreach (MockState state in _mocks)
                {
                    if (state.Mode == EMockMode.Record)
                    {
                        state.CheckLastRecordedIsComplete();
                        state.Mode = EMockMode.Replay;
                    }
                }
                _lastExpectation = null;
            }
        }

        public void VerifyAll()
        {
            List<string> lstUnmet = new List<string>();
            lock (_lock)
            {
                foreach (MockState state in _mocks)
                {
                    if (state.Mode == EMockMode.Record)
                    {
                        throw new InvalidOperationException("This action is invalid when the mock object " + state.Name +
                                                            " is in record state.");
                    }
                }
                foreach (MockState state in _mocks)
                {
                    state.Mode = EMockMode.Verified;
                }
                if (_violations.Count > 0)
                {
                    throw new ExpectationViolationException(_violations[0]);
                }
                foreach (Expectation exp in _expectations)
                {
                    if (!exp.IsSatisfied)
                    {
                        lstUnmet.Add(exp.Describe() + " Expected #" + exp.DescribeRepeat() + ", Actual #" + exp.ActualCount + ".");
                    }
                }
            }
            if (lstUnmet.Count > 0)
            {
                throw new ExpectationViolationException(string.Join(Environment.NewLine, lstUnmet.ToArray()));
            }
        }

        // The expectation recorded by the last call on a mock in record mode (what Expect.Call and LastCall act on).
        internal static Expectation GetLastExpectation()
        {
            MockRepository repository;
            lock (_staticLock)
            {
                repository = _lastRepository;
            }
            Expectation exp = repository == null ? null : repository._lastExpectation;
            if (exp == null || exp.Mock.Mode != EMockMode.Record)
            {
                throw new InvalidOperationException("Invalid call, the last call has been used or no call has been made " +
                                                    "(make sure that you are calling a virtual (C#) / Overridable (VB) method).");
            }
            return exp;
        }

        internal void HandleCall(MockState state, IInvocation invocation)
        {
            switch (state.Mode)
            {
                case EMockMode.Record:
                    RecordCall(state, invocation);
                    break;
                case EMockMode.Replay:
                    ReplayCall(state, invocation);
                    break;
                default:
                    throw new InvalidOperationException("This action is invalid when the mock object " + state.Name +
                                                        " is in verified state.");
            }
        }

        private void RecordCall(MockState state, IInvocation invocation)
        {
            lock (_lock)
            {
                state.CheckLastRecordedIsComplete();
                Expectation exp = new Expectation(state, invocation.Method, (object[])invocation.Arguments.Clone());
                _expectations.Add(exp);
                state.LastRecorded = exp;
                _lastExpectation = exp;
            }
            lock (_staticLock)
            {
                _lastRepository = this;
            }
            ProxyFactory.SetDefaultResults(invocation);
        }

        private void ReplayCall(MockState state, IInvocation invocation)
        {
            Expectation found = null;
            string strViolation = null;
            lock (_lock)
            {
                foreach (Expectation exp in _expectations)
                {
                    if (exp.Mock == state && exp.Method.Equals(invocation.Method) && exp.CanAcceptCalls &&
                        exp.Matches(invocation.Arguments))
                    {
                        found = exp;
                        break;
                    }
                }
                if (found != null)
                {
                    found.ActualCount++;
                }
                else
                {
                    strViolation = DescribeUnexpectedCall(state, invocation);
                    _violations.Add(strViolation);
                }
            }
            if (strViolation != null)
            {
                throw new ExpectationViolationException(strViolation);
            }
            found.Perform(invocation);
        }

        private string DescribeUnexpectedCall(MockState state, IInvocation invocation)
        {
            int iExpected = 0;
            int iActual = 1;
            StringBuilder sbOthers = new StringBuilder();
            foreach (Expectation exp in _expectations)
            {
                if (exp.Mock != state || !exp.Method.Equals(invocation.Method))
                {
                    continue;
                }
                if (exp.Matches(invocation.Arguments))
                {
                    iExpected += exp.MaxCount;
                    iActual += exp.ActualCount;
                }
                else if (!exp.IsSatisfied)
                {
                    sbOthers.Append(Environment.NewLine).Append(exp.Describe()).Append(" Expected #")
                            .Append(exp.DescribeRepeat()).Append(", Actual #").Append(exp.ActualCount).Append('.');
                }
            }
            string strCall = state.Name + "." + invocation.Method.Name + "(" +
                             FormatArguments(invocation.Arguments) + ");";
            return strCall + " Expected #" + iExpected + ", Actual #" + iActual + "." + sbOthers;
        }

        internal string FormatArguments(object[] arrArgs)
        {
            List<string> lstArgs = new List<string>();
            foreach (object arg in arrArgs)
            {
                lstArgs.Add(FormatValue(arg));
            }
            return string.Join(", ", lstArgs.ToArray());
        }

        private string FormatValue(object value)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is string)
            {
                return "\"" + value + "\"";
            }
            Array array = value as Array;
            if (array != null)
            {
                List<string> lstItems = new List<string>();
                foreach (object item in array)
                {
                    lstItems.Add(FormatValue(item));
                }
                return "[" + string.Join(", ", lstItems.ToArray()) + "]";
            }
            foreach (MockState state in _mocks)
            {
                if (ReferenceEquals(state.Proxy, value))
                {
                    return "mock of " + state.Name;
                }
            }
            try
            {
                return value.ToString();
            }
            catch (Exception)
            {
                return value.GetType().Name;
            }
        }
    }

    internal enum EMockMode
    {
        Record,
        Replay,
        Verified
    }

    // What the repository knows of one mock: its mode, the last call recorded on it and its event subscribers.
    internal class MockState
    {
        private readonly Dictionary<string, Delegate> _subscribers = new Dictionary<string, Delegate>();

        public MockState(MockRepository repository, Type mockedType)
        {
            Repository = repository;
            MockedType = mockedType;
            Mode = EMockMode.Record;
        }

        public MockRepository Repository { get; private set; }
        public Type MockedType { get; private set; }
        public object Proxy { get; set; }
        public EMockMode Mode { get; set; }
        public bool Constructing { get; set; }
        public Expectation LastRecorded { get; set; }

        public string Name
        {
            get { return MockedType.Name; }
        }

        public void CheckLastRecordedIsComplete()
        {
            if (LastRecorded != null && !LastRecorded.ActionsSatisfied)
            {
                throw new InvalidOperationException("Previous method '" + LastRecorded.Describe() +
                                                    "' requires a return value or an exception to throw.");
            }
        }

        public void AddSubscriber(string strEvent, Delegate handler)
        {
            lock (_subscribers)
            {
                Delegate existing;
                _subscribers.TryGetValue(strEvent, out existing);
                _subscribers[strEvent] = Delegate.Combine(existing, handler);
            }
        }

        public void RemoveSubscriber(string strEvent, Delegate handler)
        {
            lock (_subscribers)
            {
                Delegate existing;
                if (_subscribers.TryGetValue(strEvent, out existing))
                {
                    _subscribers[strEvent] = Delegate.Remove(existing, handler);
                }
            }
        }

        public Delegate GetSubscribers(string strEvent)
        {
            lock (_subscribers)
            {
                Delegate existing;
                _subscribers.TryGetValue(strEvent, out existing);
                return existing;
            }
        }
    }

    // One recorded call: the arguments it expects, how often it may come and what it does when it comes.
    internal class Expectation
    {
        private readonly object[] _arrArgs;
        private AbstractConstraint[] _arrConstraints;
        private bool _bHasReturn;
        private object _returnValue;
        private Exception _exception;
        private Delegate _action;

        public Expectation(MockState mock, MethodInfo method, object[] arrArgs)
        {
            Mock = mock;
            Method = method;
            _arrArgs = arrArgs;
            MinCount = 1;
            MaxCount = 1;
        }

        public MockState Mock { get; private set; }
        public MethodInfo Method { get; private set; }
        public int MinCount { get; set; }
        public int MaxCount { get; set; }
        public int ActualCount { get; set; }
        public bool IgnoreArguments { get; set; }

        public bool CanAcceptCalls
        {
            get { return ActualCount < MaxCount; }
        }

        public bool IsSatisfied
        {
            get { return ActualCount >= MinCount; }
        }

        public bool IsVoid
        {
            get { return Method.ReturnType == typeof(void); }
        }

        public bool ActionsSatisfied
        {
            get { return IsVoid || _bHasReturn || _exception != null || _action != null; }
        }

        public bool IsEventAdd
        {
            get { return Method.IsSpecialName && Method.Name.StartsWith("add_") && Method.GetParameters().Length == 1; }
        }

        public bool IsEventRemove
        {
            get { return Method.IsSpecialName && Method.Name.StartsWith("remove_") && Method.GetParameters().Length == 1; }
        }

        public string EventName
        {
            get { return Method.Name.Substring(Method.Name.IndexOf('_') + 1); }
        }

        public void SetConstraints(AbstractConstraint[] arrConstraints)
        {
            if (arrConstraints == null || arrConstraints.Length != Method.GetParameters().Length)
            {
                throw new InvalidOperationException("The number of constraints is not the same as the number of the method's parameters in " +
                                                    Describe());
            }
            _arrConstraints = arrConstraints;
            IgnoreArguments = false;
        }

        public void SetReturn(object value)
        {
            if (IsVoid)
            {
                throw new InvalidOperationException(Describe() + " has no return value: no value can be returned from it.");
            }
            CheckNoActionYet();
            if (value == null ? Method.ReturnType.IsValueType && Nullable.GetUnderlyingType(Method.ReturnType) == null
                              : !Method.ReturnType.IsInstanceOfType(value))
            {
                throw new InvalidOperationException("Type '" + (value == null ? "null" : value.GetType().FullName) +
                                                    "' doesn't match the return type '" + Method.ReturnType.FullName +
                                                    "' of " + Describe());
            }
            _bHasReturn = true;
            _returnValue = value;
        }

        public void SetException(Exception exception)
        {
            CheckNoActionYet();
            _exception = exception;
        }

        public void SetAction(Delegate action)
        {
            CheckNoActionYet();
            if (action == null || action.Method.GetParameters().Length != Method.GetParameters().Length)
            {
                throw new InvalidOperationException("Callback arguments didn't match the method arguments of " + Describe());
            }
            _action = action;
        }

        private void CheckNoActionYet()
        {
            if (_bHasReturn || _exception != null || _action != null)
            {
                throw new InvalidOperationException("Can set only a single return value or exception to throw or delegate to execute on the same method call: " +
                                                    Describe());
            }
        }

        public bool Matches(object[] arrActual)
        {
            if (IgnoreArguments)
            {
                return true;
            }
            if (arrActual.Length != _arrArgs.Length)
            {
                return false;
            }
            ParameterInfo[] arrParams = Method.GetParameters();
            for (int i = 0; i < arrActual.Length; i++)
            {
                if (_arrConstraints != null)
                {
                    if (!_arrConstraints[i].Eval(arrActual[i]))
                    {
                        return false;
                    }
                }
                else if (!arrParams[i].IsOut && !ArgumentsEqual(_arrArgs[i], arrActual[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool ArgumentsEqual(object expected, object actual)
        {
            if (ReferenceEquals(expected, actual))
            {
                return true;
            }
            if (expected == null || actual == null)
            {
                return false;
            }
            Array arrExpected = expected as Array;
            Array arrActual = actual as Array;
            if (arrExpected != null && arrActual != null)
            {
                if (arrExpected.Length != arrActual.Length)
                {
                    return false;
                }
                IEnumerator<object> enumExpected = Items(arrExpected).GetEnumerator();
                foreach (object item in arrActual)
                {
                    enumExpected.MoveNext();
                    if (!ArgumentsEqual(enumExpected.Current, item))
                    {
                        return false;
                    }
                }
                return true;
            }
            return expected.Equals(actual);
        }

        private static IEnumerable<object> Items(Array array)
        {
            foreach (object item in array)
            {
                yield return item;
            }
        }

        // Does what the expectation was told to do for a call that matched it.
        public void Perform(IInvocation invocation)
        {
            if (IsEventAdd)
            {
                Mock.AddSubscriber(EventName, (Delegate)invocation.Arguments[0]);
            }
            else if (IsEventRemove)
            {
                Mock.RemoveSubscriber(EventName, (Delegate)invocation.Arguments[0]);
            }
            if (_exception != null)
            {
                throw _exception;
            }
            if (_action != null)
            {
                object[] arrArgs = (object[])invocation.Arguments.Clone();
                object result;
                try
                {
                    result = _action.DynamicInvoke(arrArgs);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }
                ParameterInfo[] arrParams = Method.GetParameters();
                for (int i = 0; i < arrParams.Length; i++)
                {
                    if (arrParams[i].ParameterType.IsByRef)
                    {
                        invocation.SetArgumentValue(i, arrArgs[i]);
                    }
                }
                if (!IsVoid)
                {
                    invocation.ReturnValue = result;
                }
                return;
            }
            ProxyFactory.SetDefaultResults(invocation);
            if (_bHasReturn)
            {
                invocation.ReturnValue = _returnValue;
            }
        }

        public string Describe()
        {
            string strArgs;
            if (IgnoreArguments)
            {
                strArgs = "any arguments";
            }
            else if (_arrConstraints != null)
            {
                List<string> lstConstraints = new List<string>();
                foreach (AbstractConstraint constraint in _arrConstraints)
                {
                    lstConstraints.Add(constraint.Message);
                }
                strArgs = string.Join(", ", lstConstraints.ToArray());
            }
            else
            {
                strArgs = Mock.Repository.FormatArguments(_arrArgs);
            }
            return Mock.Name + "." + Method.Name + "(" + strArgs + ");";
        }

        public string DescribeRepeat()
        {
            if (MaxCount == int.MaxValue)
            {
                return "at least " + MinCount;
            }
            return MinCount == MaxCount ? MinCount.ToString() : "(" + MinCount + " - " + MaxCount + ")";
        }
    }

    // The Castle interceptor of a Rhino mock: object's identity members answer by themselves, everything else goes
    // through the repository (record or replay).
    internal class RhinoInterceptor : IInterceptor
    {
        private readonly MockState _state;

        public RhinoInterceptor(MockState state)
        {
            _state = state;
        }

        public void Intercept(IInvocation invocation)
        {
            if (_state.Constructing)
            {
                ProxyFactory.ProceedOrDefault(invocation);
                return;
            }
            if (ProxyFactory.AnswerObjectMember(invocation, "mock of " + _state.MockedType.FullName))
            {
                return;
            }
            _state.Repository.HandleCall(_state, invocation);
        }
    }

    // Builds interface and class proxies on Castle DynamicProxy, shared by the Rhino and NMock stand-ins.
    internal static class ProxyFactory
    {
        private static readonly ProxyGenerator _generator = new ProxyGenerator();

        public static object Create(Type type, object[] arrCtorArgs, IInterceptor interceptor, Action<bool> setConstructing)
        {
            if (type.IsInterface)
            {
                return _generator.CreateInterfaceProxyWithoutTarget(type, interceptor);
            }
            if (type.IsSealed)
            {
                throw new NotSupportedException("Can't create a mock of the sealed type " + type.FullName);
            }
            object[] arrArgs = arrCtorArgs ?? new object[0];
            setConstructing(true);
            try
            {
                return _generator.CreateClassProxy(type, arrArgs, interceptor);
            }
            catch (Exception) when (arrArgs.Length == 0)
            {
                // no usable parameterless constructor (or it fails outside the product): the mock is made without one
                Type proxyType = _generator.ProxyBuilder.CreateClassProxyType(type, Type.EmptyTypes, ProxyGenerationOptions.Default);
                // No constructor of the class runs, so its fields keep their zero or null
                // defaults; Rhino itself lets Castle's failure to build the proxy reach the test.
                object proxy = FormatterServices.GetUninitializedObject(proxyType);
                FieldInfo field = proxyType.GetField("__interceptors", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field == null)
                {
                    throw;
                }
                field.SetValue(proxy, new IInterceptor[] { interceptor });
                return proxy;
            }
            finally
            {
                setConstructing(false);
            }
        }

        // Equals/GetHashCode/ToString of a mock are its identity: they are neither recorded nor expected.
        public static bool AnswerObjectMember(IInvocation invocation, string strText)
        {
            MethodInfo method = invocation.Method;
            ParameterInfo[] arrParams = method.GetParameters();
            if (method.Name == "Equals" && arrParams.Length == 1 && arrParams[0].ParameterType == typeof(object) &&
                method.ReturnType == typeof(bool))
            {
                invocation.ReturnValue = ReferenceEquals(invocation.Proxy, invocation.Arguments[0]);
                return true;
            }
            if (method.Name == "GetHashCode" && arrParams.Length == 0 && method.ReturnType == typeof(int))
            {
                invocation.ReturnValue = RuntimeHelpers.GetHashCode(invocation.Proxy);
                return true;
            }
            if (method.Name == "ToString" && arrParams.Length == 0 && method.ReturnType == typeof(string))
            {
                invocation.ReturnValue = strText;
                return true;
            }
            return false;
        }

        public static void ProceedOrDefault(IInvocation invocation)
        {
            if (!invocation.Method.IsAbstract && invocation.TargetType != null)
            {
                invocation.Proceed();
                return;
            }
            SetDefaultResults(invocation);
        }

        // Default return value (and out values) so that a call with nothing to return leaves valid values behind.
        public static void SetDefaultResults(IInvocation invocation)
        {
            Type returnType = invocation.Method.ReturnType;
            if (returnType != typeof(void))
            {
                invocation.ReturnValue = DefaultOf(returnType);
            }
            ParameterInfo[] arrParams = invocation.Method.GetParameters();
            for (int i = 0; i < arrParams.Length; i++)
            {
                if (arrParams[i].IsOut && invocation.Arguments[i] == null)
                {
                    invocation.SetArgumentValue(i, DefaultOf(arrParams[i].ParameterType.GetElementType()));
                }
            }
        }

        public static object DefaultOf(Type type)
        {
            return type != null && type != typeof(void) && type.IsValueType && Nullable.GetUnderlyingType(type) == null
                       ? Activator.CreateInstance(type)
                       : null;
        }
    }

    // Options of the last recorded call (what Expect.Call and LastCall hand back).
    internal class MethodOptions<T> : IMethodOptions<T>, IRepeat<T>
    {
        private readonly Expectation _expectation;

        public MethodOptions(Expectation expectation)
        {
            _expectation = expectation;
        }

        public IMethodOptions<T> Return(T objToReturn)
        {
            _expectation.SetReturn(objToReturn);
            return this;
        }

        public IRepeat<T> Repeat
        {
            get { return this; }
        }

        public IMethodOptions<T> Constraints(params AbstractConstraint[] constraints)
        {
            _expectation.SetConstraints(constraints);
            return this;
        }

        public IMethodOptions<T> Do(Delegate action)
        {
            _expectation.SetAction(action);
            return this;
        }

        public IEventRaiser GetEventRaiser()
        {
            if (!_expectation.IsEventAdd && !_expectation.IsEventRemove)
            {
                throw new InvalidOperationException("The last method call " + _expectation.Describe() +
                                                    " was not an event add / remove method");
            }
            return new EventRaiser(_expectation.Mock, _expectation.EventName,
                                   _expectation.Method.GetParameters()[0].ParameterType);
        }

        /// <summary>
        /// Of Rhino's repeat options, only Twice and AtLeastOnce exist here, with no Once, Never,
        /// Any or Times; an expectation that is not changed stays at exactly one call.
        /// </summary>
        public IMethodOptions<T> Twice()
        {
            _expectation.MinCount = 2;
            _expectation.MaxCount = 2;
            return this;
        }

        public IMethodOptions<T> AtLeastOnce()
        {
            _expectation.MinCount = 1;
            _expectation.MaxCount = int.MaxValue;
            return this;
        }
    }

    // Raises an event of a mock to the handlers the code under test subscribed in replay mode.
    internal class EventRaiser : IEventRaiser
    {
        private readonly MockState _mock;
        private readonly string _strEvent;
        private readonly Type _handlerType;

        public EventRaiser(MockState mock, string strEvent, Type handlerType)
        {
            _mock = mock;
            _strEvent = strEvent;
            _handlerType = handlerType;
        }

        public void Raise(params object[] args)
        {
            object[] arrArgs = args ?? new object[] { null };
            MethodInfo invoke = _handlerType.GetMethod("Invoke");
            int iExpected = invoke == null ? arrArgs.Length : invoke.GetParameters().Length;
            if (iExpected != arrArgs.Length)
            {
                throw new InvalidOperationException("You have called the event raiser of " + _mock.Name + "." + _strEvent +
                                                    " with the wrong number of parameters. Expected " + iExpected +
                                                    " but was " + arrArgs.Length);
            }
            Delegate subscribers = _mock.GetSubscribers(_strEvent);
            if (subscribers == null)
            {
                return;
            }
            foreach (Delegate handler in subscribers.GetInvocationList())
            {
                try
                {
                    handler.DynamicInvoke(arrArgs);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }
            }
        }
    }

    // Sets up the call just made on a mock in record mode: Expect.Call(mock.Method(args)).Return(value).
    public static class Expect
    {
        public static IMethodOptions<T> Call<T>(T ignored)
        {
            Expectation exp = MockRepository.GetLastExpectation();
            Type returnType = exp.Method.ReturnType;
            if (returnType == typeof(void) ||
                !(typeof(T).IsAssignableFrom(returnType) || returnType.IsAssignableFrom(typeof(T))))
            {
                throw new InvalidOperationException("The last call recorded, " + exp.Describe() +
                                                    ", is not the one passed to Expect.Call (make sure that you are calling a virtual (C#) / Overridable (VB) method).");
            }
            return new MethodOptions<T>(exp);
        }
    }

    // Sets up the last call made on a mock in record mode, typically a void one.
    public static class LastCall
    {
        /// <summary>
        /// This LastCall has only IgnoreArguments and Throw; Rhino's LastCall also offers Return,
        /// Repeat, Constraints and Do directly.
        /// </summary>
        public static IMethodOptions<object> IgnoreArguments()
        {
            Expectation exp = MockRepository.GetLastExpectation();
            exp.IgnoreArguments = true;
            return new MethodOptions<object>(exp);
        }

        public static IMethodOptions<object> Throw(Exception exception)
        {
            Expectation exp = MockRepository.GetLastExpectation();
            exp.SetException(exception);
            return new MethodOptions<object>(exp);
        }
    }
}
