using System;
using System.Collections.Generic;

namespace CybeVel.CommonExt.Base.Key
{
    /// <summary>
    /// The licence keys held by a client SDK. The client SDK's key class implements it;
    /// Util.ValidateClientSerialKey loads that class and looks the user's serial key up in Licenses.
    /// </summary>
    public interface IkeyIds
    {
        IEnumerable<Guid> Licenses { get; }
    }
}
