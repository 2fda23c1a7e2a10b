// Namespaces that files of this library import but from which they use nothing. Declaring them
// here lets those using directives compile.
namespace BOXSDK { }
namespace BOXSDK.Entities { }
namespace BOXSDK.Process { }
namespace CybeVel.CommonExt.Classes { }
namespace CybeVel.CommonExt.Classes.Business { }
namespace CybeVel.CommonExt.Classes.Extends { }
namespace CybeVel.CommonExt.Classes.Tail { }
namespace CybeVel.CommonExt.Sys { }
namespace CybeVel.CommonExt.Util { }
namespace CybeVel.CommonExt.Scripting.User { }
namespace CybeVel.WinFormExt.Common { }
namespace CybeVel.WinFormExt.Forms.PL { }
namespace CybeVel.WinFormExt.DevExpressSupport { }
namespace SystemBOXSDK.CS { }
