using CybeVel.CommonExt;

namespace CybeVel.WinFormExt
{
	public partial class MemTestForm : DevExpress.XtraEditors.XtraForm
	{
	}
}
