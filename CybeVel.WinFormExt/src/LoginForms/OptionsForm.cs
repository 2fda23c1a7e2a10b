/*
 * Options dialog whose constructor only builds the designer-laid-out timeout and encryption
 * controls.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace CybeVel.WinFormExt.LoginForms
{
	public partial class OptionsForm : DevExpress.XtraEditors.XtraForm
	{
		public OptionsForm()
		{
			InitializeComponent();
		}
	}
}
