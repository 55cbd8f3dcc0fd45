/*
 * Hosts Service1 over web HTTP with a Program as endpoint behavior, which retypes the
 * MakeSomeExternalCall reply as string and wraps that operation's invoker in a second Program that
 * blocks on the returned Task<string> and returns its string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Threading.Tasks;

namespace WcfService1
{
    /// <summary>
    /// Hosts Service1 as IIS would, and runs its Task operation that Mono's WCF can't.
    /// </summary>
    public class Program : WebHttpBehavior, IOperationInvoker
    {
        private IOperationInvoker invoker;

        public static void Main()
        {
            var host = new ServiceHost(typeof(Service1), new Uri("http://localhost:8080/Service1.svc"));
            host.AddServiceEndpoint(typeof(IService1), new WebHttpBinding(), "").Behaviors.Add(new Program());
            host.Open();
            // Keeps the process, and so the open host, alive forever.
            Thread.Sleep(Timeout.Infinite);
        }

        public override void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Index 1 is the reply message; retyping it before the base call makes the formatters
            // built there expect a string.
            endpoint.Contract.Operations.Find("MakeSomeExternalCall").Messages[1].Body.ReturnValue.Type = typeof(string);
            base.ApplyDispatchBehavior(endpoint, endpointDispatcher);
            var operation = endpointDispatcher.DispatchRuntime.Operations["MakeSomeExternalCall"];
            // Only the wrapper gets invoker set; on the behavior instance it stays null.
            operation.Invoker = new Program { invoker = operation.Invoker };
        }

        /// <summary>
        /// True routes calls to Invoke, not the throwing async members.
        /// </summary>
        public bool IsSynchronous => true;

        public object[] AllocateInputs() => invoker.AllocateInputs();

        /// <summary>
        /// Reading Result blocks this dispatch thread until the task ends.
        /// </summary>
        public object Invoke(object instance, object[] inputs, out object[] outputs) =>
            typeof(Task<string>).GetProperty("Result").GetValue(invoker.Invoke(instance, inputs, out outputs));

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) => throw new NotSupportedException();

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) => throw new NotSupportedException();
    }
}
