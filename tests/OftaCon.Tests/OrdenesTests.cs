/*
 * Tests of the orders the program takes as files in the Ordenes folder, named
 * patient_ACTION_fields. An order may import a chosen file into a clinic database, copy a stored
 * document to Temp, start a device program with the order's fields, or end the process. Importa
 * pairs an order with its dialog answer, and Abre pairs an order with the Temp file it must
 * produce. EsperaValor waits until a query on a clinic database gives the expected value. Every
 * test stores CODIGO 1001, whose first desktop uses cliente1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utility.ModifyRegistry;
using Xunit;

namespace OftaCon.Tests
{
	public class OrdenesTests
	{
		static byte[] Bytes(string sTexto)
		{
			return Encoding.ASCII.GetBytes(sTexto);
		}

		// An order that needs a file: dropped, then the dialog answered with a file made here.
		static void Importa(Programa programa, string sOrden, string sDialogo, string sArchivo)
		{
			// Each file holds its own name as text, so the stored BLOB can be compared with Bytes
			// of that name; "retina.jpg" gives ten ASCII bytes.
			File.WriteAllText(Programa.Raiz + sArchivo, sArchivo);
			programa.Orden(sOrden);
			programa.Responde(sDialogo, Programa.Raiz + sArchivo);
		}

		static void EsperaValor(string sBase, object esperado, string sSql, params object[] valores)
		{
			// Scalars are compared with Equals, so the expected value must have the type the query
			// returns, such as 1L for count(*). BLOBs are compared with SequenceEqual because
			// arrays compare by reference.
			Programa.Espera(() => esperado.Equals(DatosDemo.Ejecuta(sBase, sSql, valores)) || esperado is byte[] && DatosDemo.Ejecuta(sBase, sSql, valores) is byte[] leido && leido.SequenceEqual((byte[])esperado));
		}

		// An order that opens a stored document: it reaches the temp folder; the desktop then refuses to open it.
		static void Abre(Programa programa, string sOrden, string sFichero, string sContenido)
		{
			string sRuta = Programa.Temp + sFichero;
			programa.Orden(sOrden);
			Programa.Espera(() => File.Exists(sRuta) && File.ReadAllText(sRuta) == sContenido);
			Programa.CierraMensajes();
		}

		[Fact]
		public void Importaciones_GuardanElArchivoElegidoEnLaBaseDeDatos()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				string c = Programa.Cliente1;

				// 1_IMPORTAIMAGEN_7 means patient 1 and doctor 7, as the ALMIMAG query on
				// CDCLIENTE and CDDOCTOR shows.
				Importa(programa, "1_IMPORTAIMAGEN_7", "openFileDialog1", "retina.jpg");
				EsperaValor(c, Bytes("retina.jpg"), "select IMAGEN from ALMIMAG where CDCLIENTE = @p0 and CDDOCTOR = @p1", 1, 7);

				Importa(programa, "1_IMPORTAIMAGENCARA", "openFileDialog1", "cara.jpg");
				EsperaValor(c, Bytes("cara.jpg"), "select FOTO from ALMCLIEN where CDCLIENTE = @p0", 1);

				// The last field is the plan type, 4 here, which must land in DOCUPACI.CDTIPOPLAN.
				// The import must also add one KCHISDAT row with CDDATOS 22 that points at the new
				// DOCUPACI row.
				Importa(programa, "1_IMPORTAPDF_4", "openFileDialog2", "informe.pdf");
				EsperaValor(c, Bytes("informe.pdf"), "select DOCUMENTO from DOCUPACI where CDCLIENTE = @p0 and CDTIPOPLAN = @p1", 1, 4);
				EsperaValor(c, 1L, "select count(*) from KCHISDAT k join DOCUPACI d on d.CDDOCUPACI = k.CDREGISTRO where d.CDTIPOPLAN = @p0 and k.CDDATOS = @p1", 4, 22);

				// Another patient's order that arrives while the dialog is open waits for it.
				File.WriteAllText(Programa.Raiz + "consentimiento.pdf", "consentimiento.pdf");
				// The first wait shows that the 2_IMPORTAPDF_6 file is taken before its dialog is
				// answered. The stored row must then carry patient 2, not the patient 1 of the
				// order sent in the meantime.
				programa.Orden("2_IMPORTAPDF_6");
				Programa.Espera(() => Directory.GetFiles(Programa.Ordenes).Length == 0);
				programa.Orden("1_ENVIAMAIL");
				programa.Responde("openFileDialog2", Programa.Raiz + "consentimiento.pdf");
				EsperaValor(c, 2, "select CDCLIENTE from DOCUPACI where CDTIPOPLAN = @p0", 6);
				Programa.Espera(() => Directory.GetFiles(Programa.Ordenes).Length == 0);

				Importa(programa, "1_IMPORTAWORD_5", "openFileDialog3", "carta.docx");
				EsperaValor(c, Bytes("carta.docx"), "select DOCUMENTO from DOCUPACI where CDCLIENTE = @p0 and CDTIPOPLAN = @p1", 1, 5);
				EsperaValor(c, 1L, "select count(*) from KCHISDAT k join DOCUPACI d on d.CDDOCUPACI = k.CDREGISTRO where d.CDTIPOPLAN = @p0 and k.CDDATOS = @p1", 5, 22);

				// The number in IMPORTAWORDDOC is the CDDOCUMENTO of the template row, which the
				// demo data creates in cliente1.
				Importa(programa, "1_IMPORTAWORDDOC_1", "openFileDialog3", "plantilla.docx");
				EsperaValor(c, Bytes("plantilla.docx"), "select DOCUMENTO from DOCUMENTOS where CDDOCUMENTO = @p0", 1);

				Importa(programa, "1_IMPORTAXMLRECETA_1", "openFileDialog3", "receta.xml");
				EsperaValor(c, Bytes("receta.xml"), "select FILEXML from ELOTE where CDLOTE = @p0", 1);
				// NOMBREFILE keeps the full path chosen in the dialog, not just the file name.
				Assert.Equal(Programa.Raiz + "receta.xml", DatosDemo.Ejecuta(c, "select NOMBREFILE from ELOTE where CDLOTE = @p0", 1));

				// In 1_ARCHIVOGLOBAL_1_900_0 the 900 becomes CDDOCUPACI, while NOMBREFICHERO keeps
				// only the file name. The program must still be running once all imports are done.
				Importa(programa, "1_ARCHIVOGLOBAL_1_900_0", "openFileDialog2", "global.pdf");
				EsperaValor(c, Bytes("global.pdf"), "select DOCUMENTO from DOCUPACI where CDDOCUPACI = @p0 and NOMBREFICHERO = @p1", 900, "global.pdf");
				Assert.False(programa.Terminado);
			}
		}

		[Fact]
		public void Aperturas_DejanElDocumentoGuardadoEnTemp()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				string c = Programa.Cliente1;
				// The rows are seeded before Arranca. The ALMIMAG key is read back through
				// RETURNING so the order can name it.
				DatosDemo.Ejecuta(c, "insert into DOCUPACI (CDDOCUPACI,CDCLIENTE,DOCUMENTO,NOMBREFICHERO) values (@p0,@p1,@p2,@p3)", 50, 1, Bytes("informe"), "informe.pdf");
				DatosDemo.Ejecuta(c, "insert into ARCHIVOS (CDARCHIVO,DOCUMENTO,NOMBREFICHERO) values (@p0,@p1,@p2)", 60, Bytes("adjunto"), "adjunto.txt");
				object iImagen = DatosDemo.Ejecuta(c, "insert into ALMIMAG (CDCLIENTE,IMAGEN,NOMBRE) values (@p0,@p1,@p2) returning CDIMAGEN", 1, Bytes("imagen"), "retina.png");
				programa.Arranca();

				// 1_ABREARCHIVOPDF_1_50 names DOCUPACI row 50 and 1_ABREARCHIVOATTACH_60 names
				// ARCHIVOS row 60. Each document must reach Temp under its stored NOMBREFICHERO.
				Abre(programa, "1_ABREARCHIVOPDF_1_50", "informe.pdf", "informe");
				Abre(programa, "1_ABREARCHIVOATTACH_60", "adjunto.txt", "adjunto");
				// The image stored as retina.png must reach Temp as retina.jpg.
				Abre(programa, "1_ABREIMAGEN_" + iImagen, "retina.jpg", "imagen");

				// The second argument names the order file and the first argument is its text. A
				// file named boe_2024.txt must end up in Temp with that text and be gone from
				// Ordenes.
				programa.Orden("boletin", "boe_2024.txt");
				Programa.Espera(() => File.Exists(Programa.Temp + "boe_2024.txt") && !File.Exists(Programa.Ordenes + "boe_2024.txt"));
				Assert.Equal("boletin", File.ReadAllText(Programa.Temp + "boe_2024.txt"));
			}
		}

		[Fact]
		public void Dispositivos_ArrancanSuProgramaConLosDatosDeLaOrden()
		{
			// These are the eight device program names. DeviceTool.exe is copied over each one, so
			// every start is logged as the name with ".exe" followed by its arguments.
			string[] programas = { "oftaloptotype", "oftalcap", "oftalstream", "oftalhdmi", "WordOft", "BeldeRix_Wacom", "OftaWebCam", "oftalscan" };
			string sCarpeta = Application.StartupPath + "/";
			string sHerramienta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceTool.exe");
			string sLog = sCarpeta + "DeviceTool.log";
			// ImageLink is a further copy of DeviceTool in its own folder, so its starts are
			// logged there in a second file.
			string sLogImageNet = Path.GetDirectoryName(Programa.ImageLink) + "/DeviceTool.log";
			try
			{
				foreach (string sPrograma in programas)
				{
					File.Copy(sHerramienta, sCarpeta + sPrograma + ".exe", true);
				}
				using (Programa programa = new Programa())
				{
					File.Copy(sHerramienta, Programa.ImageLink, true);
					File.Delete(sLog);
					File.Delete(sLogImageNet);
					new ModifyRegistry().Write("CODIGO", "1001");
					programa.Arranca();
					Action<string, string> orden = (sOrden, sLinea) =>
					{
						programa.Orden(sOrden);
						// A trailing space in the expected line means the program was started with
						// no arguments. For example, "oftaloptotype.exe " is the name followed by
						// an empty argument list.
						Programa.Espera(() => File.Exists(sLog) && File.ReadAllLines(sLog).Contains(sLinea));
					};

					orden("1_OFTALOPTOTYPE_7_1", "oftaloptotype.exe ");
					// The program's .txt file holds the order split at '_', one field per line:
					// 1_OFTALOPTOTYPE_7_1 gives 1, OFTALOPTOTYPE, 7 and 1.
					Assert.Equal(new[] { "1", "OFTALOPTOTYPE", "7", "1" }, File.ReadAllLines(Application.StartupPath + "\\oftaloptotype.txt"));
					orden("1_OFTALCAP_7_1", "oftalcap.exe ");
					Assert.Equal(new[] { "1", "OFTALCAP", "7", "1" }, File.ReadAllLines(Application.StartupPath + "\\oftalcap.txt"));
					// The action need not match the program name: SETSTRM starts oftalstream, and
					// DOCUINFORME starts WordOft, which writes wordoft.txt in lower case.
					orden("1_SETSTRM_7_1", "oftalstream.exe ");
					Assert.Equal(new[] { "1", "SETSTRM", "7", "1" }, File.ReadAllLines(Application.StartupPath + "\\oftalstream.txt"));
					orden("1_OFTALHDMI_7_1", "oftalhdmi.exe ");
					Assert.Equal(new[] { "1", "OFTALHDMI", "7", "1" }, File.ReadAllLines(Application.StartupPath + "\\oftalhdmi.txt"));
					orden("1_DOCUINFORME_7_3_4_5", "WordOft.exe ");
					Assert.Equal(new[] { "1", "DOCUINFORME", "7", "3", "4", "5" }, File.ReadAllLines(Application.StartupPath + "\\wordoft.txt"));

					// These orders pass arguments and registry values instead of a .txt file.
					// 2_FIRMADOC_consentimiento passes the document name as the argument and sets
					// IACTPACIENTE to 2 and REPRESENTANTE to 0.
					orden("2_FIRMADOC_consentimiento", "BeldeRix_Wacom.exe consentimiento");
					Assert.Equal(new[] { "2", "0" }, new[] { new ModifyRegistry().Read("IACTPACIENTE"), new ModifyRegistry().Read("REPRESENTANTE") });
					orden("3_FOTOCARA", "OftaWebCam.exe 3");
					Assert.Equal("3", new ModifyRegistry().Read("IACTPACIENTE"));
					orden("4_OFTASCAN", "oftalscan.exe 4");
					// OFTASCANHA also stores its last field, 2 here, as ITIPOIMA.
					orden("5_OFTASCANHA_2", "oftalscan.exe 5");
					Assert.Equal(new[] { "5", "2" }, new[] { new ModifyRegistry().Read("IACTPACIENTE"), new ModifyRegistry().Read("ITIPOIMA") });

					// IMGLINK writes command.cmd beside the ImageLink program and starts that
					// program with the file name. The file's first four lines are @GRAB, the
					// patient number, and patient 1's surnames and first name from cliente1.
					programa.Orden("1_IMGLINK");
					Programa.Espera(() => File.Exists(sLogImageNet) && File.ReadAllLines(sLogImageNet).Contains("ImageNet.exe command.cmd"));
					string[] comando = File.ReadAllLines(Path.GetDirectoryName(Programa.ImageLink) + "\\command.cmd");
					Assert.Equal(new[] { "@GRAB", "1", "Garcia Lopez", "Ana" }, comando.Take(4));
				}
			}
			finally
			{
				// Cleanup runs even when an assertion fails, because the copies and their .txt
				// files sit beside the test program. The .txt name is the program name in lower
				// case.
				foreach (string sPrograma in programas)
				{
					File.Delete(sCarpeta + sPrograma + ".exe");
					File.Delete(Application.StartupPath + "\\" + sPrograma.ToLower() + ".txt");
				}
				File.Delete(sLog);
			}
		}

		// BYE ends the program's process: it runs as a process of its own, with this test's settings.
		[Fact]
		public void Bye_TerminaElPrograma()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				string sPrograma = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OftaCon.exe");
				File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, sPrograma + ".config", true);
				ProcessStartInfo inicio = new ProcessStartInfo("mono", sPrograma) { UseShellExecute = false, WorkingDirectory = Programa.Raiz + "run" };
				using (Process proceso = Process.Start(inicio))
				{
					Programa.Espera(() => DatosDemo.Ejecuta(Programa.Usuarios, "select count(*) from DESCARGAUSU").Equals(1L));
					// BYE is sent only after a DESCARGAUSU row appears, then resent every two
					// seconds, up to ten times, until the process exits. A process that is still
					// running is killed before the assertion fails.
					for (int i = 0; i < 10 && !proceso.WaitForExit(2000); i++)
					{
						programa.Orden("1_BYE");
					}
					bool blTerminado = proceso.HasExited;
					if (!blTerminado)
					{
						proceso.Kill();
					}
					Assert.True(blTerminado);
				}
			}
		}

		[Fact]
		public void RutaLocal_PdfYWordPasanATemp()
		{
			using (Programa programa = new Programa())
			{
				new ModifyRegistry().Write("CODIGO", "1001");
				programa.Arranca();
				// A .pdf and a .docx dropped into RutaLocal must each show up in Temp, under any
				// name, with the same text, leaving RutaLocal empty.
				Programa.Deja(Programa.RutaLocal + "receta.pdf", "receta");
				Programa.Deja(Programa.RutaLocal + "carta.docx", "carta");
				Programa.Espera(() => Directory.GetFiles(Programa.Temp, "*.pdf").Any(f => File.ReadAllText(f) == "receta")
					&& Directory.GetFiles(Programa.Temp, "*.docx").Any(f => File.ReadAllText(f) == "carta"));
				Assert.Empty(Directory.GetFiles(Programa.RutaLocal));
			}
		}
	}
}
