// Stand-in for the vendor library NMock: dynamic mocks set up by method name (ExpectAndReturn), built on Castle DynamicProxy.
using System;
using System.Collections.Generic;
using System.Reflection;
using Castle.DynamicProxy;
using Rhino.Mocks;

namespace NMock
{
    // Thrown when a mock is called with other arguments or more often than expected, or when Verify finds an
    // expected call that did not come.
    public class VerifyException : Exception
    {
        public VerifyException(string strMessage)
            : base(strMessage)
        {
        }
    }

    // Keeps the expected calls (by method name, in the order they were set up) and checks the calls made on the mock.
    public abstract class Mock
    {
        private readonly List<NMockExpectation> _expectations = new List<NMockExpectation>();
        private readonly string _strName;

        protected Mock(string strName)
        {
            _strName = strName;
        }

        public abstract object MockInstance { get; }

        // Expects one call of the method (or property) with the given arguments (none given: any arguments) and
        // makes it return the result.
        public void ExpectAndReturn(string methodName, object result, params object[] args)
        {
            lock (_expectations)
            {
                _expectations.Add(new NMockExpectation(methodName, result, args == null || args.Length == 0 ? null : args));
            }
        }

        public void Verify()
        {
            lock (_expectations)
            {
                foreach (NMockExpectation exp in _expectations)
                {
                    if (!exp.Called)
                    {
                        throw new VerifyException(_strName + "." + exp.MethodName + "() expected but not called");
                    }
                }
            }
        }

        // A call on the mock instance: the first unused expectation of that name answers it; a method with no
        // expectation at all returns its default value (dynamic mock).
        internal object Call(MethodInfo method, object[] arrArgs)
        {
            NMockExpectation found = null;
            bool bKnown = false;
            lock (_expectations)
            {
                foreach (NMockExpectation exp in _expectations)
                {
                    if (!exp.IsFor(method))
                    {
                        continue;
                    }
                    bKnown = true;
                    if (!exp.Called)
                    {
                        found = exp;
                        break;
                    }
                }
                if (found != null)
                {
                    found.Called = true;
                }
            }
            if (found == null)
            {
                if (bKnown)
                {
                    throw new VerifyException(_strName + "." + method.Name + "() called too many times");
                }
                return ProxyFactory.DefaultOf(method.ReturnType);
            }
            found.CheckArguments(_strName, arrArgs);
            return ConvertResult(found.Result, method.ReturnType);
        }

        private static object ConvertResult(object result, Type returnType)
        {
            if (returnType == typeof(void) || result == null || returnType.IsInstanceOfType(result))
            {
                return result;
            }
            Type target = Nullable.GetUnderlyingType(returnType) ?? returnType;
            if (target.IsEnum)
            {
                return Enum.ToObject(target, result);
            }
            if (result is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
            {
                return Convert.ChangeType(result, target);
            }
            throw new VerifyException("The result " + result + " set up for the mock can't be returned as " + returnType.FullName);
        }
    }

    // A mock of an interface or class whose members return their defaults unless a call was set up.
    public class DynamicMock : Mock
    {
        private readonly object _instance;

        public DynamicMock(Type type)
            : base("Mock" + type.Name)
        {
            _instance = ProxyFactory.Create(type, new object[0], new NMockInterceptor(this), delegate(bool bConstructing) { });
        }

        public override object MockInstance
        {
            get { return _instance; }
        }
    }

    internal class NMockExpectation
    {
        private readonly object[] _arrArgs;

        public NMockExpectation(string strMethodName, object result, object[] arrArgs)
        {
            MethodName = strMethodName;
            Result = result;
            _arrArgs = arrArgs;
        }

        public string MethodName { get; private set; }
        public object Result { get; private set; }
        public bool Called { get; set; }

        // Methods go by their name, properties by the property name (or the accessor's name).
        public bool IsFor(MethodInfo method)
        {
            if (method.Name == MethodName)
            {
                return true;
            }
            return method.IsSpecialName && (method.Name.StartsWith("get_") || method.Name.StartsWith("set_")) &&
                   method.Name.Substring(4) == MethodName;
        }

        public void CheckArguments(string strMock, object[] arrActual)
        {
            if (_arrArgs == null)
            {
                return;
            }
            bool bOk = _arrArgs.Length == arrActual.Length;
            for (int i = 0; bOk && i < _arrArgs.Length; i++)
            {
                bOk = Expectation.ArgumentsEqual(_arrArgs[i], arrActual[i]);
            }
            if (!bOk)
            {
                throw new VerifyException(strMock + "." + MethodName + "() called with unexpected arguments");
            }
        }
    }

    internal class NMockInterceptor : IInterceptor
    {
        private readonly Mock _mock;

        public NMockInterceptor(Mock mock)
        {
            _mock = mock;
        }

        public void Intercept(IInvocation invocation)
        {
            if (ProxyFactory.AnswerObjectMember(invocation, "mock of " + invocation.Method.DeclaringType.FullName))
            {
                return;
            }
            ProxyFactory.SetDefaultResults(invocation);
            object result = _mock.Call(invocation.Method, invocation.Arguments);
            if (invocation.Method.ReturnType != typeof(void))
            {
                invocation.ReturnValue = result;
            }
        }
    }
}
