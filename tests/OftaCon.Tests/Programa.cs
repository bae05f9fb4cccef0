/*
 * Runs the OftaCon program inside the test process and drives it from the test thread. The
 * constructor rebuilds the three prueba_ databases through DatosDemo.Crea, empties the command
 * folder and resets the registry key and two static fields of frmMain. Arranca then invokes the
 * program's entry point on its own thread and waits for a new main form. Tests drop files with
 * Orden or Deja, poll with Espera and reach private fields and dialog controls by reflection.
 * Dispose ends the message loop and disposes the form's public watchers, and the assembly
 * attribute keeps tests from running in parallel, since all of them share these databases and
 * folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using OftaCon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OftaCon.Tests
{
	// The program started as Program starts it, on its own thread, with fresh test databases,
	// its folders in /tmp/oftacon-tests/run and its registry key cleared (HOME and TMPDIR: test.runsettings).
	public class Programa : IDisposable
	{
		public const string Datos = "/var/lib/firebird/3.0/data/";
		public const string Raiz = "/tmp/oftacon-tests/";
		public static readonly string Usuarios = Datos + "prueba_usuarios.fdb";
		public static readonly string Cliente1 = Datos + "prueba_cliente1.fdb";
		public static readonly string Cliente2 = Datos + "prueba_cliente2.fdb";
		public static readonly string ImageLink = Raiz + "imagenet/ImageNet.exe";
		public static readonly string Temp = Path.GetTempPath();
		/// <summary>
		/// The backslash is an ordinary character in Unix file names, so this is a single folder
		/// named C:\belderix under run, which the constructor makes the current directory.
		/// </summary>
		public static readonly string Ordenes = Raiz + "run/C:\\belderix/";
		public static readonly string RutaLocal = Raiz + "run/c:\\pdf/";
		private Thread hilo;
		/// <summary>
		/// Static so that two Orden calls in the same clock tick still get different file names.
		/// </summary>
		private static int iOrden;
		private frmMain principal;

		public Programa()
		{
			foreach (string sCarpeta in new[] { Temp, Ordenes, RutaLocal, Path.GetDirectoryName(ImageLink) })
			{
				Directory.CreateDirectory(sCarpeta);
			}
			Environment.CurrentDirectory = Raiz + "run";
			foreach (string sResto in Directory.GetFiles(Ordenes))
			{
				File.Delete(sResto);
			}
			// The db folder of the checkout, five levels above the folder the test binaries run
			// from.
			string sDb = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../db"));
			// Connections the previous test's program left open end here.
			FbConnection.ClearAllPools();
			// Where(File.Exists) skips the databases on the first run, when none exists yet; every
			// other attachment is removed so that no connection from an earlier run holds a
			// database while Crea recreates it.
			foreach (string sBase in new[] { Usuarios, Cliente1, Cliente2 }.Where(File.Exists))
			{
				DatosDemo.Ejecuta(sBase, "delete from MON$ATTACHMENTS where MON$ATTACHMENT_ID <> current_connection");
			}
			// Cleared again because the Ejecuta calls just above leave their own connections in
			// the pool.
			FbConnection.ClearAllPools();
			DatosDemo.Crea(Datos, sDb, ImageLink, "prueba_");
			Registry.CurrentUser.DeleteSubKeyTree("Software\\OftaCon", false);
			// The program runs in this same process, so its static fields keep their values from
			// the previous test unless they are reset here.
			typeof(frmMain).GetField("iEscritorio").SetValue(null, 1);
			typeof(frmMain).GetField("blCambioCon").SetValue(null, false);
		}

		public frmMain Form
		{
			get { return principal; }
		}

		public bool Terminado
		{
			// True once the program's entry point has returned on its thread.
			get { return !hilo.IsAlive; }
		}

		public void Arranca(bool blConectado = true)
		{
			// The forms open before the start, so that a main form left over from an earlier test
			// is not taken for the new one.
			frmMain[] antes = Application.OpenForms.OfType<frmMain>().ToArray();
			hilo = new Thread(() => typeof(frmMain).Assembly.EntryPoint.Invoke(null, null));
			hilo.SetApartmentState(ApartmentState.STA);
			hilo.Start();
			Espera(() => (principal = Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => !antes.Contains(f))) != null && principal.IsHandleCreated);
			if (blConectado)
			{
				// A connected start is ready only when watcher_txt exists and raises events; pass
				// false when the program is expected to start without that.
				Espera(() => Campo<FileSystemWatcher>("watcher_txt") != null && Campo<FileSystemWatcher>("watcher_txt").EnableRaisingEvents);
			}
		}

		public T Campo<T>(string sNombre)
		{
			// GetField gives null for an unknown name, so a misspelt field ends in a
			// NullReferenceException.
			return (T)typeof(frmMain).GetField(sNombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
		}

		public T EnForm<T>(Func<T> accion)
		{
			return (T)Form.Invoke(accion);
		}

		/// <summary>
		/// Polls every 100 ms; with the default of 20 seconds that is about 200 tries before the
		/// assertion fails and lists the unprocessed command files and the open form types.
		/// </summary>
		public static void Espera(Func<bool> condicion, int iSegundos = 20)
		{
			Stopwatch reloj = Stopwatch.StartNew();
			while (!condicion())
			{
				Assert.True(reloj.Elapsed.TotalSeconds < iSegundos, "tiempo agotado; sin procesar: " + string.Join(",", Directory.GetFiles(Ordenes))
					+ "; ventanas: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
				Thread.Sleep(100);
			}
		}

		// A command file as the remote session drops it into C:\belderix.
		public void Orden(string sContenido, string sNombre = null)
		{
			// With no name given, the file is named orden followed by the current ticks and the
			// counter, for example orden6381234567890123451.txt.
			Deja(Ordenes + (sNombre ?? "orden" + DateTime.Now.Ticks + (++iOrden) + ".txt"), sContenido);
		}

		// A file as the remote session writes it into a watched folder: whole, at once.
		public static void Deja(string sRuta, string sContenido)
		{
			File.WriteAllText(Raiz + "escrito.tmp", sContenido);
			// The text is written whole to a temporary file first, so the watched folder only ever
			// sees a finished file.
			File.Move(Raiz + "escrito.tmp", sRuta);
		}

		// Answers the program's open file dialog: the file's full path in its name box, then its Open button.
		public void Responde(string sDialogo, string sArchivo)
		{
			FileDialog dialogo = Campo<FileDialog>(sDialogo);
			// form, fileNameComboBox and openSaveButton are private fields of the WinForms
			// FileDialog implementation these tests run on.
			Form form = Interno<Form>(dialogo, "form");
			Espera(() => form.Visible);
			Thread.Sleep(1500);
			form.Invoke(new MethodInvoker(() =>
			{
				Interno<ComboBox>(dialogo, "fileNameComboBox").Text = sArchivo;
				Interno<Button>(dialogo, "openSaveButton").PerformClick();
			}));
			// Returns only once the dialog has closed and the program has its answer.
			Espera(() => !form.Visible);
		}

		static T Interno<T>(FileDialog dialogo, string sNombre)
		{
			return (T)typeof(FileDialog).GetField(sNombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo);
		}

		// Closes the message box the program shows (the desktop here refuses to open documents).
		public static void CierraMensajes()
		{
			// Waits at most 5 seconds for a message box, then closes every one on its own thread.
			Espera(() => Mensaje() != null, 5);
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
			{
				f.Invoke(new MethodInvoker(f.Close));
			}
		}

		public static string Mensaje()
		{
			Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
			return f == null ? null : (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		/// <summary>
		/// Other forms are closed first; timer1 is stopped and Application.Exit is called on the UI
		/// thread, and the thread gets up to 10 seconds to finish.
		/// </summary>
		public void Dispose()
		{
			if (hilo != null && hilo.IsAlive)
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToList())
				{
					f.Invoke(new MethodInvoker(f.Close));
				}
				if (Form != null)
				{
					typeof(frmMain).GetField("blSalgo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, true);
					Form.Invoke(new MethodInvoker(() => { Campo<System.Windows.Forms.Timer>("timer1").Enabled = false; Application.Exit(); }));
				}
				hilo.Join(10000);
			}
			// The program's process would end here: its watchers (which timer1 enables on every tick) must not take the next test's files.
			foreach (FieldInfo watcher in typeof(frmMain).GetFields().Where(c => c.FieldType == typeof(FileSystemWatcher)))
			{
				// GetFields() without flags returns only public fields; principal is null when the
				// program never showed its form.
				if (principal != null && watcher.GetValue(principal) != null)
				{
					((FileSystemWatcher)watcher.GetValue(principal)).Dispose();
				}
			}
			// Drops the connections the program left in the pool before the next test's
			// constructor runs.
			FbConnection.ClearAllPools();
		}
	}
}
