/*
 * Dialog that asks for the centre code. A whole number above zero, such as "12", is saved as
 * CODIGO and frmMain's IniciaCodigo is queued on that form's thread before the dialog closes. "0",
 * "abc" or an empty box leave the dialog open and save nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Utility.ModifyRegistry;

namespace OftaCon
{
	public partial class frmEquipo : Form
	{
		public frmEquipo(string sTitulo)
		{
			InitializeComponent();
			this.Text = sTitulo;
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			int iCodigo;
			if (int.TryParse(txtCodigo.Text.Trim(), out iCodigo) && iCodigo > 0)
			{
				ModifyRegistry myRegistry = new ModifyRegistry();
				myRegistry.Write("CODIGO", txtCodigo.Text.Trim());

				frmMain fPrincipal = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
				if (fPrincipal != null)
				{
					fPrincipal.BeginInvoke(new MethodInvoker(fPrincipal.IniciaCodigo));
				}
				this.Close();
			}
		}
	}
}
