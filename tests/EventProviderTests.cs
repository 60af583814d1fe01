/*
 * Checks that the event interface's provider type can be built over a connection point container
 * and disposed, and that it refuses other objects.
 */
namespace Cryp_Ctl.Tests
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Xunit;

    public class EventProviderTests
    {
        [Fact]
        public void ProviderAttachesToControlAndLetsGo()
        {
            Type provider = typeof(__CryptCtl_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            ((IDisposable)Activator.CreateInstance(provider, new CryptCtl())).Dispose();
            // Activator wraps exceptions thrown by the constructor, so the cast failure appears as
            // the inner exception.
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(provider, new object()));
            Assert.IsType<InvalidCastException>(error.InnerException);
        }
    }
}
