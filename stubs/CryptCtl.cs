// Stand-in for the CryptCtl COM control, which can't be loaded here: it is a connection point
// container, as the event provider expects, but offers no connection points.
namespace Cryp_Ctl
{
    using System;
    using System.Runtime.InteropServices.ComTypes;

    public class CryptCtl : IConnectionPointContainer
    {
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            throw new NotSupportedException();
        }
    }
}
