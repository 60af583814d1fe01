/*
 * Connects to a COM object's event source. The provider casts the object it is given to a
 * connection point container and looks up one connection point. It keeps a list of sink helpers,
 * and each helper holds the cookie for its advise registration. Teardown unadvises every cookie
 * and then releases the connection point, and it does nothing while the connection point is null.
 */
namespace Cryp_Ctl
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComImport]
    [Guid("C220AA6F-4CD8-47D1-B17B-FACFFF6FDC5F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CryptCtl
    {
    }

    [ComEventInterface(typeof(__CryptCtl), typeof(__CryptCtl_EventProvider))]
    public interface __CryptCtl_Event
    {
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __CryptCtl_SinkHelper : __CryptCtl
    {
        /// <summary>
        /// Finalize passes this cookie to Unadvise, and it stays zero until it is assigned.
        /// </summary>
        public int m_dwCookie;

        internal __CryptCtl_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class __CryptCtl_EventProvider : __CryptCtl_Event, IDisposable
    {
        // Fields
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// This list is created in Init only after the connection point lookup returns.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            Guid iid = new Guid(new byte[] {
                0x6f, 170, 0x20, 0xc2, 0xd8, 0x4c, 0xd1, 0x47, 0xb1, 0x7b, 250, 0xcf, 0xff, 0x6f, 220, 0x5f
             });
            // The out argument writes the connection point straight into the field.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public __CryptCtl_EventProvider(object RCWOfSourceItf)
        {
            // This cast throws InvalidCastException if the object has no
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWOfSourceItf;
        }

        public void Finalize()
        {
            if (this.m_ConnectionPoint != null)
            {
                // Every helper is unadvised before the connection point is released.
                foreach (__CryptCtl_SinkHelper helper in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                if (Marshal.IsComObject(this.m_ConnectionPoint))
                {
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }

        public void Dispose()
        {
            this.Finalize();
            // GC.SuppressFinalize is called after teardown so that the runtime finalizer skips
            // this object.
            GC.SuppressFinalize(this);
        }
    }

}
