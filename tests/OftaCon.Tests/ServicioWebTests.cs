/*
 * Tests of the program's calls to the web service. SERVIDORES lists the admin's centres and
 * switches the stored code, a log-off with nothing chosen ends the program, and CHANNEL reports
 * the doctor, the centre and the computer. CierraSesion clicks the log-off button inside the rdp
 * control on the form's thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxMSTSCLib;
using Utility.ModifyRegistry;
using Xunit;

namespace OftaCon.Tests
{
	public class ServicioWebTests
	{
		static void CierraSesion(Programa programa)
		{
			AxMsTscAxNotSafeForScripting rdp = programa.Campo<AxMsTscAxNotSafeForScripting>("rdp");
			programa.EnForm(() => { rdp.Controls.OfType<Button>().Single().PerformClick(); return 0; });
		}

		[Fact]
		public void Servidores_ListaLosCentrosDelAdministradorYConectaElElegido()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				programa.Orden("1_SERVIDORES_5");
				ListView listView2 = programa.Campo<ListView>("listView2");
				Panel pnServidores = programa.Campo<Panel>("pnServidores");
				Programa.Espera(() => pnServidores.Visible && listView2.Items.Count == 2);
				// Each row is the GABINETE and LICENSE of one of the demo admin's two ADMINS
				// entries, taken from the first desktop of that centre.
				Assert.Equal(new[] { "Clinica Demo|1001", "Clinica Norte|1002" },
					listView2.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text));

				programa.EnForm(() =>
				{
					listView2.Items[1].Selected = true;
					// OnDoubleClick is protected, so it is called through reflection to act as a
					// double click on the selected second row.
					typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(listView2, new object[] { EventArgs.Empty });
					return 0;
				});
				Assert.Equal("1002", new ModifyRegistry().Read("CODIGO"));
				Assert.False(pnServidores.Visible);

				// The new code takes effect at the next connection. After the log-off, the form
				// must show Clinica Norte and rdp must log in as norte, the user of the 1002 row.
				CierraSesion(programa);
				AxMsTscAxNotSafeForScripting rdp = programa.Campo<AxMsTscAxNotSafeForScripting>("rdp");
				Programa.Espera(() => programa.Form.Text == "BeldeRix - Clinica Norte" && rdp.Connected == 1);
				Assert.Equal("norte", rdp.UserName);
				Assert.False(programa.Terminado);
			}
		}

		[Fact]
		public void FinDeSesion_SinEleccion_TerminaElPrograma()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				// With no SERVIDORES choice made, logging off the first desktop must end the
				// program.
				CierraSesion(programa);
				Programa.Espera(() => programa.Terminado);
			}
		}

		[Fact]
		public void Channel_AvisaAlServicioDelMedicoYElCentro()
		{
			string sLog = Programa.Raiz + "web.log";
			File.Delete(sLog);
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				// In 1_CHANNEL_7_doctora_3_T_F_F, doctor 7 is sent with centre 1001 and this
				// machine's name, and "doctora" becomes sUserName.
				programa.Orden("1_CHANNEL_7_doctora_3_T_F_F");
				Programa.Espera(() => File.Exists(sLog));
				Assert.Equal(new[] { "7|1001|" + Environment.MachineName }, File.ReadAllLines(sLog));
				Assert.Equal("doctora", programa.Campo<string>("sUserName"));
			}
		}
	}
}
