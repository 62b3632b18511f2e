/*
 * Checks when AmazonClientModule registers its calls and which ones it registers. The constructor
 * must leave the registrar empty, and Initialize must then register exactly GetEventCall and
 * DeleteEventCall.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Client;
using CYLATRO.Wawi.Amazon.Client.Calls.DeleteEvent;
using CYLATRO.Wawi.Amazon.Client.Calls.GetEvent;
using Xunit;

namespace CYLATRO.Wawi.Amazon.Client.Tests
{
    public class AmazonClientModuleTests
    {
        [Fact]
        public void ConstructingRegistersNothingAndInitializeRegistersBothCalls()
        {
            var registrar = new TypeRegistrar();
            var module = new AmazonClientModule(registrar);
            Assert.Empty(registrar.RegisteredTypes);

            module.Initialize();

            // Assert.Equal compares the whole sequence, so the order matters and any extra
            // registration fails the test.
            Assert.Equal(new[] { typeof(GetEventCall), typeof(DeleteEventCall) }, registrar.RegisteredTypes);
        }
    }
}
