/*
 * Start-up tests run against the demo databases. A first run with no code must ask for it through
 * frmEquipo, and a stored code 1001 must connect both desktops of that centre. The pending
 * download must arrive only once, switching desktop must change which clinic database the orders
 * read, and a missing users database must lead to a warning and then the code dialog. Every test
 * runs inside a Programa and, where it needs a centre, writes CODIGO to the registry before
 * starting it.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxMSTSCLib;
using Utility.ModifyRegistry;
using Xunit;

namespace OftaCon.Tests
{
	public class ArranqueTests
	{
		[Fact]
		public void PrimerArranque_PideElCodigoYLoGuarda()
		{
			using (Programa programa = new Programa())
			{
				programa.Arranca(false);
				Programa.Espera(() => Application.OpenForms.OfType<frmEquipo>().Any(f => f.Visible));
				frmEquipo equipo = Application.OpenForms.OfType<frmEquipo>().First();
				Assert.Equal("BeldeRix", equipo.Text);
				TextBox txtCodigo = equipo.Controls.OfType<TextBox>().Single();
				Button btnAceptar = equipo.Controls.OfType<Button>().Single();

				// The empty box is accepted first. Nothing may reach the registry and the dialog
				// must stay open, because frmEquipo only takes a whole number above zero.
				equipo.Invoke(new MethodInvoker(btnAceptar.PerformClick));
				Assert.Null(new ModifyRegistry().Read("CODIGO"));
				Assert.True(equipo.Visible);

				// The registry is read once the program has read the code: Mono's registry may answer null to one of two
				// threads that read a key at the same time.
				equipo.Invoke(new MethodInvoker(() => { txtCodigo.Text = "1001"; btnAceptar.PerformClick(); }));
				// "Clinica Demo" is the GABINETE that the demo data gives centre 1001, so this
				// title shows the code was stored and then used.
				Programa.Espera(() => programa.Form.Text == "BeldeRix - Clinica Demo");
				Assert.Equal("1001", new ModifyRegistry().Read("CODIGO"));
			}
		}

		[Fact]
		public void Conecta_LosDosEscritoriosDelCentro()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				// The program must still start and connect both desktops after the RutaLocal
				// folder has been removed.
				Directory.Delete(Programa.RutaLocal, true);
				programa.Arranca();
				AxMsTscAxNotSafeForScripting rdp = programa.Campo<AxMsTscAxNotSafeForScripting>("rdp");
				AxMsTscAxNotSafeForScripting rdp1 = programa.Campo<AxMsTscAxNotSafeForScripting>("rdp1");
				Programa.Espera(() => rdp1.Connected == 1);
				// The demo data gives 1001 two BELDERIX rows. Order 1 is on server row 1 (port
				// 3389, user recepcion on rds1) and order 2 is on server row 2 (port 3390, user
				// documentos on rds2), so rdp and rdp1 must carry exactly those values.
				Assert.Equal(new object[] { (short)1, "recepcion", "rds1.clinic.example", "clave-recepcion", 3389 },
					new object[] { rdp.Connected, rdp.UserName, rdp.Server, ((MSTSCLib.IMsTscNonScriptable)rdp.GetOcx()).ClearTextPassword, ((MSTSCLib.IMsRdpClient2)rdp.GetOcx()).AdvancedSettings2.RDPPort });
				Assert.Equal(new object[] { "documentos", "rds2.clinic.example", "clave-documentos", 3390 },
					new object[] { rdp1.UserName, rdp1.Server, ((MSTSCLib.IMsTscNonScriptable)rdp1.GetOcx()).ClearTextPassword, ((MSTSCLib.IMsRdpClient2)rdp1.GetOcx()).AdvancedSettings2.RDPPort });
				Assert.Equal("BeldeRix - Clinica Demo", programa.Form.Text);
				// The button captions are the NOMRED of each desktop of 1001: Consulta for the
				// first and Documentos for the second.
				Assert.Equal("Consulta", programa.Campo<Button>("btnMensajes").Text);
				Assert.Equal("Documentos", programa.Campo<Button>("btnDocumentos").Text);
			}
		}

		[Fact]
		public void Descargas_LaPendienteLlegaUnaSolaVez()
		{
			string sFichero = Application.StartupPath + "\\auxiliar.txt";
			File.Delete(sFichero);
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				// The download counts as delivered once a DESCARGAUSU row links centre 1001 to
				// download 1. The expected value is 1L because Firebird's count(*) comes back as a
				// 64-bit integer, and the file's text is the BINARY stored for auxiliar.txt.
				Programa.Espera(() => DatosDemo.Ejecuta(Programa.Usuarios, "select count(*) from DESCARGAUSU where LICENSE = @p0 and CDDESCARGA = @p1", "1001", 1).Equals(1L));
				Assert.Equal("Archivo auxiliar del centro", File.ReadAllText(sFichero));
			}
			File.Delete(sFichero);
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				// On the second run the DESCARGAUSU row already exists. Two seconds after start
				// the file must still be absent and the table must still hold exactly one row.
				DatosDemo.Ejecuta(Programa.Usuarios, "insert into DESCARGAUSU (LICENSE,CDDESCARGA) values (@p0,@p1)", "1001", 1);
				programa.Arranca();
				Thread.Sleep(2000);
				Assert.False(File.Exists(sFichero));
				Assert.Equal(1L, DatosDemo.Ejecuta(Programa.Usuarios, "select count(*) from DESCARGAUSU"));
			}
		}

		[Fact]
		public void CambioDeEscritorio_LasOrdenesLeenSuBaseDeDatos()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				// Both clinic databases have a patient 1 with a different photo. The text of 1.jpg
				// therefore shows which database 1_ABREFOTO read: Luis comes from cliente2
				// (desktop Documentos) and Ana from cliente1 (desktop Consulta).
				string sFoto = Programa.Temp + "1.jpg";

				programa.EnForm(() => { programa.Campo<Button>("btnDocumentos").PerformClick(); return 0; });
				programa.Orden("1_ABREFOTO");
				Programa.Espera(() => File.Exists(sFoto) && File.ReadAllText(sFoto) == "foto de Luis");
				Assert.True(programa.Campo<AxMsTscAxNotSafeForScripting>("rdp1").Dock == DockStyle.Fill);
				Programa.CierraMensajes();

				programa.EnForm(() => { programa.Campo<Button>("btnMensajes").PerformClick(); return 0; });
				programa.Orden("1_ABREFOTO");
				Programa.Espera(() => File.Exists(sFoto) && File.ReadAllText(sFoto) == "foto de Ana");
			}
		}

		[Fact]
		public void SinConexion_AvisaYPideElCodigo()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				// The pools are cleared first because Firebird does not drop a database that still
				// has open attachments. After the drop, the program finds no users database.
				FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
				FirebirdSql.Data.FirebirdClient.FbConnection.DropDatabase(DatosDemo.Conexion(Programa.Usuarios));
				programa.Arranca(false);
				// The "Sin conexión" message must come first, and the code dialog must appear only
				// after that message is closed.
				Programa.Espera(() => Programa.Mensaje() == "Sin conexión");
				Programa.CierraMensajes();
				Programa.Espera(() => Application.OpenForms.OfType<frmEquipo>().Any(f => f.Visible));
			}
		}
	}
}
