/*
 * Hosts two remote-desktop sessions in one window and turns files that appear in watched local
 * folders into local actions. Load clears the local folder and the temp folder; Shown calls
 * IniciaCodigo, which reads a code from the registry, creates the folder watchers and calls
 * ConectaCliente. ConectaCliente looks the code up in a Firebird user database, configures rdp
 * from the first row and rdp1 from a second row, and connects them. After login, timer1 enables
 * the watchers. A new .txt file is parsed by Procesa_txt as underscore-separated tokens that start
 * helper programs, open stored documents or import chosen files into the Firebird database of the
 * active desktop, while other watched file types are moved to the temp folder and opened or
 * printed. A timer-driven menu at the top edge switches between the two desktops, and a disconnect
 * either ends the application or, while a server change is pending, waits for a choice from the
 * server list.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Linq;

using System.Net;

using System.Data;
using System.Windows.Forms;

using System.Diagnostics;

using System.Runtime.InteropServices;
using System.Security.Permissions;

using System.Xml;

using Utility.ModifyRegistry;
using System.Net.Mail;

namespace OftaCon
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created by the SetupWatcher methods with event raising off, which is how a new
		/// FileSystemWatcher starts; timer1_Tick turns them on after login, and the disconnect
		/// handlers and the BYE command turn them off again.
		/// </summary>
		public FileSystemWatcher watcher_xls;
		public FileSystemWatcher watcher_xlsx;
		public FileSystemWatcher watcher_xml;
		public FileSystemWatcher watcher_doc;
		public FileSystemWatcher watcher_docx;
		public FileSystemWatcher watcher_pdf;
		public FileSystemWatcher watcher_txt;

		public string ConnectionStringUsuarios = "";
		public string ConnectionStringUsuarios2 = "";
		/// <summary>
		/// Rebuilt from the active server, base and password each time a desktop button is clicked,
		/// so it follows the desktop selected last.
		/// </summary>
		public static string ConnectionString = "";
		public static string ConnectionStringAttach = "";

		/// <summary>
		/// Base URLs read from appSettings when the type initialises; a missing key gives null,
		/// which concatenates as an empty string in the request URLs.
		/// </summary>
		public static string sHttpDB = System.Configuration.ConfigurationManager.AppSettings["sHttpDB"];
		public static string sHttpIMG = System.Configuration.ConfigurationManager.AppSettings["sHttpIMG"];

		private int iIntervalo = 32;
		/// <summary>
		/// Pixels the menu moves up on each tmRepliegaMenu tick; with the 50 ms interval and a
		/// 35-pixel panel, retraction takes 13 ticks, about 650 ms.
		/// </summary>
		private int iIntervaloMenuInicio = 3;
		/// <summary>
		/// Minutes a watcher handler keeps retrying a locked file; the test is strictly greater
		/// than, so with 1 the handler gives up on the first poll after more than 60 seconds,
		/// roughly 120 half-second waits.
		/// </summary>
		private int MaximumRetryPeriod = 1;

		private bool blChannel;
		/// <summary>
		/// Set by the BYE command so Form1_FormClosing lets the window close while a session is
		/// still connected.
		/// </summary>
		private bool blSalgo;
		private bool blPander;

		private bool blAdministrador;
		private bool blCoordinador;
		private bool blMens;

		/// <summary>
		/// Reused by the import commands for different keys: a plan type in the PDF and Word
		/// imports, a CdDocumento in CallOpenDialogWordDoc and a CdLote in CallOpenDialogXMLReceta.
		/// </summary>
		private int iTipoDocum;
		/// <summary>
		/// Current patient, taken from the first token of every command file and overwritten by
		/// commands that carry a patient in a later token; reads, imports and registry writes use
		/// whatever value the last command left.
		/// </summary>
		private int iActPaciente;
		private int iCdHistorico;
		private int iCdDocumentoInforme;
		private int iCdHistCli;
		/// <summary>
		/// Set by ABREARCHIVOPDF and ARCHIVOGLOBAL; CallOpenDialogDocumento inserts only when it is
		/// positive, and AbreArchivoPdf and GuardaDbfConta pass it to their stored procedures.
		/// </summary>
		private int iCdDocuPaci;
		private int iCdArchivo;
		private int iCdFinanciacion;
		private int iCdDoctor;
		private int iCdCentro;
		private int iCdImagen;
		private string sEmail = "";

		/// <summary>
		/// Default image type; OFTASCANHA replaces it and also stores it in the registry before
		/// starting its helper.
		/// </summary>
		private int iCdTipoImagen = 1;

		/// <summary>
		/// Executable path taken from IMAGELINK in ConectaCliente; LanzaImageNet does nothing
		/// unless a file exists at this path.
		/// </summary>
		private string sImageLink = "";
		private string sCodigo = "";

		private string sBaseCliente = "";
		private string sUserName = "";
		private string sServer = "rds.clinic.example";
		/// <summary>
		/// Active database server; with sPassDB and sBaseCliente it feeds every Firebird connection
		/// string in the data methods, and the desktop buttons copy the matching ...1 or ...2
		/// fields into these three.
		/// </summary>
		private string sServerDB = "rds.clinic.example";
		private string sPassDB = "";
		private string sServerDB1 = "rds.clinic.example";
		private string sPassDB1 = "";
		private string sBaseCliente1 = "";
		private string sServerDB2 = "rds.clinic.example";
		private string sPassDB2 = "";
		private string sBaseCliente2 = "";

		private string sGabinete = "";
		private string sPort = "3389";
		private string sPass = "";

		private string sFTPUser = "";
		private string sFTPPass = "";
		/// <summary>
		/// Folder watched for pdf, xml and Office files; IniciaCodigo replaces this default with
		/// the RUTALOCAL registry value and stores the default there when the value is absent.
		/// </summary>
		private string sRutaLocal = "c:\\pdf";

		private string sEmailAddress = "";
		private string sSubject = "";

		/// <summary>
		/// Lock object that serialises command files, so two .txt files arriving together run one
		/// after the other instead of interleaving their changes to the shared patient and doctor
		/// fields.
		/// </summary>
		private object oOrdenes = new object();

		public frmMain()
		{
			InitializeComponent();
		}

		public static Rectangle rect;


		/// <summary>
		/// Mirrors the Win32 COPYDATASTRUCT layout: a pointer-sized tag, the payload length in
		/// bytes and a pointer to the payload.
		/// </summary>
		internal struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			public IntPtr lpData;
		}

		/// <summary>
		/// Payload expected in WM_COPYDATA; with Unicode characters the fixed 256-character name
		/// takes 512 bytes, so the marshalled size is 4 + 512 + 3 × 4 = 528 bytes, the value cbData
		/// must equal.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct MyStruct
		{
			public int nSize;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string cFileName;
			public int nEye;
			public int nPos;
			public int nType;
		}

		internal const int WM_COPYDATA = 0x004A;

		/// <summary>
		/// Inspects WM_COPYDATA before default processing; any exception, including one raised by
		/// the base handler, is caught and shown in a message box instead of leaving the message
		/// loop.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			try
			{
				if (m.Msg == WM_COPYDATA)
				{
					COPYDATASTRUCT cdsHDR = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

					// Comparing sizes first keeps PtrToStructure from reading a buffer shorter
					// than MyStruct; messages of any other size go to base processing unchanged.
					if (cdsHDR.cbData == Marshal.SizeOf(typeof(MyStruct)))
					{
						var myStruct = (MyStruct)Marshal.PtrToStructure(cdsHDR.lpData, typeof(MyStruct));

					}
				}
				base.WndProc(ref m);
			}
			catch
			{
				MessageBox.Show("WndProc error");
			}

		}

		/// <summary>
		/// Set by the SERVIDORES command and cleared when either desktop raises OnConnected; while
		/// set, a disconnect starts timer2 to wait for a new server choice instead of ending the
		/// application.
		/// </summary>
		public static bool blCambioCon = false;
		/// <summary>
		/// Raised by a double-click in the server list and consumed by timer2_Tick, which clears it
		/// and reconnects with the chosen code.
		/// </summary>
		public static bool blDaleTorete = false;
		/// <summary>
		/// Selects the active desktop: 1 means rdp and the first database set, any other value rdp1
		/// and the second set; disconnecting, closing and error messages all branch on it.
		/// </summary>
		public static int iEscritorio = 1;
		public static string sEscritorio1 = "";
		public static string sEscritorio2 = "";
		/// <summary>
		/// Copy of the current patient written to the registry under IACTPACIENTE before helpers
		/// are started.
		/// </summary>
		public static int iPac = 0;

		/// <summary>
		/// Toggles the menu between shown at the top edge and hidden 100 pixels above it, changing
		/// the z-order so it either covers the desktop controls or falls behind them.
		/// </summary>
		private void menu1()
		{

			if (pnMenuInicio.Location.Y < 0)
			{
				pnMenuInicio.Top = 0;
				pnMenuInicio.BringToFront();

			}
			else
			{
				pnMenuInicio.Top = -100;
				pnMenuInicio.SendToBack();
			};
		}


		private void panel3_Click(object sender, EventArgs e)
		{
			menu1();

		}


		/// <summary>
		/// Starts the slide-up animation together with a 400 ms guard; the guard disables the open,
		/// close and guard timers at once, cutting off whichever animation is still running.
		/// </summary>
		private void CierraMenus()
		{
			tmCierraMenuInicio.Enabled = true;
			tmControlMenuInicio.Enabled = true;
		}

		/// <summary>
		/// Reads the patient's surname and first name, writes them with the patient code into
		/// command.cmd beside the program at sImageLink, then starts that program with the file
		/// name as argument.
		/// </summary>
		private void LanzaImageNet()
		{
			if (File.Exists(sImageLink))
			{
				string sNombre = "";
				string sApellidos = "";

				FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
				fConnection.Open();
				FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();

				// A DBNull in either column fails the string cast and the catch reports it;
				// surname is read first, so a row with a surname but no first name still passes
				// the surname on.
				FirebirdSql.Data.FirebirdClient.FbDataReader drCliente = new FirebirdSql.Data.FirebirdClient.FbCommand("select nombrepila,apellidos from almclien where cdcliente=" + iActPaciente.ToString(), fConnection, myTrans).ExecuteReader();
				if (drCliente.Read())
				{
					try
					{
						sApellidos = (string)drCliente["apellidos"];
						sNombre = (string)drCliente["nombrepila"];
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Paciente desconocido.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
				myTrans.Commit();

				fConnection.Close();

				// Nine lines: a fixed marker, patient code, surname, first name, current time as
				// dd/MM/yyyy HH:mm, three empty lines and 1.
				string[] salida = { "@GRAB", iActPaciente.ToString(), sApellidos, sNombre, DateTime.Now.ToString("dd/MM/yyyy HH:mm"), "", "", "", "1" };

				string sCommand = Path.GetDirectoryName(sImageLink) + "\\command.cmd";

				if (File.Exists(sCommand))
				{
					File.Delete(sCommand);
				}

				File.WriteAllLines(sCommand, salida);

				try
				{
					EjecutaArchivo(sImageLink, "command.cmd");
				}
				catch
				{
					MessageBox.Show("ErrorImagenet");
				}
			}
		}


		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Disconnects the control iEscritorio selects, and only when its Connected value prints as
		/// 1; an error message names that control's server.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			try
			{

				if (iEscritorio == 1)
				{
					if (rdp.Connected.ToString() == "1")
					{
						rdp.Disconnect();
					}
				}
				else
				{
					if (rdp1.Connected.ToString() == "1")
					{
						rdp1.Disconnect();
					}

				}

			}
			catch (Exception ex)
			{
				if (iEscritorio == 1)
				{
					MessageBox.Show("Error Disconnecting", "Error disconnecting from remote desktop " + rdp.Server + " Error:  " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show("Error Disconnecting", "Error disconnecting from remote desktop " + rdp1.Server + " Error:  " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		/// <summary>
		/// This watcher uses a fixed folder while the others use sRutaLocal; the FileSystemWatcher
		/// constructor throws when the folder does not exist.
		/// </summary>
		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		private void SetupWatcher_txt()
		{
			watcher_txt = new FileSystemWatcher("C:\\belderix", "*.txt");

			watcher_txt.Created += new FileSystemEventHandler(_watcher_txt_Created);

		}

		/// <summary>
		/// Must run after sRutaLocal has been read from the registry, which IniciaCodigo does
		/// before calling the SetupWatcher methods.
		/// </summary>
		private void SetupWatcher_pdf()
		{
			watcher_pdf = new FileSystemWatcher(sRutaLocal, "*.pdf");

			watcher_pdf.Created += new FileSystemEventHandler(_watcher_pdf_Created);

		}

		private void SetupWatcher_xml()
		{
			watcher_xml = new FileSystemWatcher(sRutaLocal, "*.xml");

			watcher_xml.Created += new FileSystemEventHandler(_watcher_xml_Created);
		}

		/// <summary>
		/// The doc, docx, xls and xlsx watchers all route to _watcher_xls_Created, which moves the
		/// new file to the temp folder and opens it with its associated program.
		/// </summary>
		private void SetupWatcher_doc()
		{
			watcher_doc = new FileSystemWatcher(sRutaLocal, "*.doc");

			watcher_doc.Created += new FileSystemEventHandler(_watcher_xls_Created);
		}

		private void SetupWatcher_docx()
		{
			watcher_docx = new FileSystemWatcher(sRutaLocal, "*.docx");

			watcher_docx.Created += new FileSystemEventHandler(_watcher_xls_Created);
		}

		private void SetupWatcher_xls()
		{
			watcher_xls = new FileSystemWatcher(sRutaLocal, "*.xls");

			watcher_xls.Created += new FileSystemEventHandler(_watcher_xls_Created);
		}

		private void SetupWatcher_xlsx()
		{
			watcher_xlsx = new FileSystemWatcher(sRutaLocal, "*.xlsx");

			watcher_xlsx.Created += new FileSystemEventHandler(_watcher_xls_Created);
		}


		/// <summary>
		/// Runs on a watcher thread-pool thread. A file is processed once it can be opened
		/// exclusively, meaning its writer has closed it; until then the handler polls every 500 ms
		/// and, after MaximumRetryPeriod minutes, writes an event-log entry and gives up.
		/// </summary>
		private void _watcher_txt_Created(object sender, FileSystemEventArgs e)
		{

			DateTime startTime = DateTime.Now;
			while (true)
			{
				if (FileUploadCompleted(e.FullPath))
				{
					// Holding oOrdenes keeps a second command file waiting here until the first
					// one's command, including any dialog thread it joins, has finished.
					lock (oOrdenes)
					{
						this.Procesa_txt(e.FullPath);
					}
					break;
				}
				else
				{
					if ((DateTime.Now - startTime).TotalMinutes > this.MaximumRetryPeriod)
					{
						WriteToEventLog(String.Format(System.Globalization.CultureInfo.CurrentCulture, "El archivo \"{0}\" no se pudo procesar.", e.FullPath));
						break;
					}
					else
					{
						Thread.Sleep(500);
					};
				};
			};
		}

		/// <summary>
		/// Same wait as the .txt handler but without the lock, so two PDFs can be moved and printed
		/// at the same time on different threads.
		/// </summary>
		private void _watcher_pdf_Created(object sender, FileSystemEventArgs e)
		{

			DateTime startTime = DateTime.Now;
			while (true)
			{
				if (FileUploadCompleted(e.FullPath))
				{
					this.Procesa_pdf(e.FullPath);
					break;
				}
				else
				{
					if ((DateTime.Now - startTime).TotalMinutes > this.MaximumRetryPeriod)
					{
						WriteToEventLog(String.Format(System.Globalization.CultureInfo.CurrentCulture, "El archivo \"{0}\" no se pudo procesar.", e.FullPath));
						break;
					}
					else
					{
						Thread.Sleep(500);
					};
				};
			};

		}


		private void _watcher_xls_Created(object sender, FileSystemEventArgs e)
		{
			DateTime startTime = DateTime.Now;
			while (true)
			{
				if (FileUploadCompleted(e.FullPath))
				{
					this.AbreArchivo(e.FullPath);
					break;
				}
				else
				{
					if ((DateTime.Now - startTime).TotalMinutes > this.MaximumRetryPeriod)
					{
						WriteToEventLog(String.Format(System.Globalization.CultureInfo.CurrentCulture, "El archivo \"{0}\" no se pudo procesar.", e.FullPath));
						break;
					}
					else
					{
						Thread.Sleep(500);
					};
				};
			};
		}

		private void _watcher_xml_Created(object sender, FileSystemEventArgs e)
		{
			DateTime startTime = DateTime.Now;
			while (true)
			{
				if (FileUploadCompleted(e.FullPath))
				{
					break;
				}
				else
				{
					if ((DateTime.Now - startTime).TotalMinutes > this.MaximumRetryPeriod)
					{
						WriteToEventLog(String.Format(System.Globalization.CultureInfo.CurrentCulture, "El archivo \"{0}\" no se pudo procesar.", e.FullPath));
						break;
					}
					else
					{
						Thread.Sleep(500);
					};
				};
			};
		}

		/// <summary>
		/// Labels the two desktop buttons from the web answer, running on the UI thread through
		/// Invoke: records are split on ¶ and fields on |, and field 2 of the first and second
		/// records becomes the text. For a first record A|B|Sala the first button reads Sala; a
		/// record with fewer than three fields leaves its button unchanged.
		/// </summary>
		private void Escritorios()
		{
			this.Invoke(new MethodInvoker(delegate
			{
				WebClient webClient = new WebClient();
				string datos;
				int iCont = 0;
				datos = webClient.DownloadString(sHttpIMG + "/lice28006.php?id=1&email=" + sEmailUser);
				string[] splitDatos;
				splitDatos = datos.Split('¶');
				foreach (string DatosDato in splitDatos)
				{
					iCont++;
					if (iCont <= 2)
					{
						string[] splitEscritorio;
						splitEscritorio = DatosDato.Split('|');
						if (splitEscritorio.Length > 2)
						{
							if (iCont == 1)
							{
								btnMensajes.Text = splitEscritorio[2];
							}
							else if (iCont == 2)
							{
								btnDocumentos.Text = splitEscritorio[2];
							}
						}
					}
				}
			}));
		}

		/// <summary>
		/// Fills the server panel with the codes the web service returns for sEmailUser; Invoke
		/// runs the download and every control change on the UI thread while the calling thread
		/// waits.
		/// </summary>
		private void Servidores()
		{
			this.Invoke(new MethodInvoker(delegate
			{
				// Creo la variable web
				WebClient webClient = new WebClient();

				string datos;

				datos = webClient.DownloadString(sHttpIMG + "/lice28006.php?id=1&email=" + sEmailUser);
				listView2.BeginUpdate();

				listView2.Clear();
				listView2.Columns.Add("Licencia", 120, HorizontalAlignment.Left);
				listView2.Columns.Add("Nombre", 210, HorizontalAlignment.Left);

				string[] splitDatos;
				splitDatos = datos.Split('¶');

				// bucle recorriendo todo
				foreach (string DatosDato in splitDatos)
				{
					string[] splitSubDato;
					splitSubDato = DatosDato.Split('|');
					// Records with fewer than two fields, such as the empty piece after a trailing
					// ¶, are skipped. For A1|Main the row shows Main with A1 in the second column,
					// which listView2_DoubleClick reads back as the code.
					if (splitSubDato.Length > 1)
					{
						ListViewItem datos2 = new ListViewItem(splitSubDato[1]);
						datos2.Tag = splitSubDato[0];
						datos2.SubItems.Add(splitSubDato[0].Trim());
						datos2.SubItems[0].Font = new Font("Verdana", 7);
						datos2.SubItems[0].ForeColor = Color.RoyalBlue;
						listView2.Items.Add(datos2);
					};
				};

				listView2.EndUpdate();
				pnServidores.Visible = true;
				// Centres the panel: with a 1008 × 730 client area and the 371 × 245 panel,
				// integer halves give 504 − 185 = 319 and 365 − 122 = 243.
				pnServidores.Location = new Point(this.ClientSize.Width / 2 - pnServidores.Size.Width / 2,
	this.ClientSize.Height / 2 - pnServidores.Size.Height / 2);
				pnServidores.BringToFront();

				pnServidores.Anchor = AnchorStyles.None;
			}));
		}

		/// <summary>
		/// Imports one document for the current patient into docupaci under the code set by
		/// ARCHIVOGLOBAL; nothing is inserted when that code is zero or less. Runs on the STA
		/// thread Procesa_txt creates, which the file dialog needs.
		/// </summary>
		void CallOpenDialogDocumento()
		{
			openFileDialog2.DefaultExt = "";
			openFileDialog2.Filter = "Documentos (*.doc, *.docx, *.xls, *.xlsx, *.pdf)|*.doc;*.docx;*.xls;*.xlsx;*.pdf";

			if (openFileDialog2.ShowDialog() == DialogResult.OK)
			{
				// The filter only limits what is listed and a typed name can still name another
				// file, so these extensions are refused by a case-insensitive compare.
				if (Path.GetExtension(openFileDialog2.FileName).ToUpper() != ".COM"
			&& Path.GetExtension(openFileDialog2.FileName).ToUpper() != ".EXE"
			&& Path.GetExtension(openFileDialog2.FileName).ToUpper() != ".BAT")
				{
					// The whole file is read with one Read call into an array of its length; the
					// first Close frees it before the database work, and the Close in finally,
					// harmless when repeated, covers failures before it.
					System.IO.FileStream fs = System.IO.File.OpenRead(openFileDialog2.FileName);
					try
					{

						//Initialize byte array with a size of file size.
						byte[] ImageData = new byte[fs.Length];
						//Read file in a byte array.
						fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
						//Close the File Stream.
						fs.Close();

						FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
						fConnection.Open();

						FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
						pARCHIVO.Value = ImageData;

						if (iCdDocuPaci > 0)
						{
							// The file name fills both comentario and NOMBREFICHERO through the
							// same parameter, and the plan type is fixed at 6.
							FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into docupaci (CDDOCTOR,CDDOCUPACI,CdCliente,documento,CdTipoPlan,comentario,NOMBREFICHERO) values (@CDDOCTOR,@CDDOCUPACI,@CdCliente,@Archivo,@CdTipoPlan,@NOMBREFICHERO,@NOMBREFICHERO)", fConnection);
							Grabar.Parameters.Add("@CDDOCTOR", iCdDoctor);
							Grabar.Parameters.Add("@CdTipoPlan", 6);
							Grabar.Parameters.Add("@CDDOCUPACI", iCdDocuPaci);
							Grabar.Parameters.Add("@CdCliente", iActPaciente);
							Grabar.Parameters.Add("@NOMBREFICHERO", Path.GetFileName(openFileDialog2.FileName));
							Grabar.Parameters.Add(pARCHIVO);
							Grabar.ExecuteNonQuery();
						}

						fConnection.Close();
					}
					finally
					{
						//Close the File Stream.
						fs.Close();
					}
				}
				else
				{
					MessageBox.Show("Archivo no admitido");
				}
			}
		}

		/// <summary>
		/// Imports every selected file as a new almimag row for the current patient in one
		/// transaction committed after the loop; an exception on any file propagates before Commit,
		/// so this method commits none of them.
		/// </summary>
		void CallOpenDialog()
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{

				FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
				fConnection.Open();
				FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();


				int iNum = 0;
				int iTotal = openFileDialog1.FileNames.GetLength(0);
				foreach (string sFile in openFileDialog1.FileNames)
				{
					System.IO.FileStream fs = System.IO.File.OpenRead(sFile);
					try
					{

						//Initialize byte array with a size of file size.
						byte[] ImageData = new byte[fs.Length];
						//Read file in a byte array.
						fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
						//Close the File Stream.
						fs.Close();

						FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
						pARCHIVO.Value = ImageData;

						iNum++;
						// Only the last file carries the doctor: with three files, the first two
						// rows get no CdDoctor and the third gets iCdDoctor.
						if (iNum == iTotal)
						{
							FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into almimag (CdCliente,imagen,CdDoctor) values (@CdCliente,@Archivo,@CdDoctor)", fConnection, myTrans);
							Grabar.Parameters.Add("@CdDoctor", iCdDoctor);
							Grabar.Parameters.Add("@CdCliente", iActPaciente);
							Grabar.Parameters.Add(pARCHIVO);
							Grabar.ExecuteNonQuery();
						}
						else
						{
							FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into almimag (CdCliente,imagen) values (@CdCliente,@Archivo)", fConnection, myTrans);
							Grabar.Parameters.Add("@CdCliente", iActPaciente);
							Grabar.Parameters.Add(pARCHIVO);
							Grabar.ExecuteNonQuery();
						}

					}
					finally
					{
						//Close the File Stream.
						fs.Close();
					}
				}

				myTrans.Commit();
				fConnection.Close();

			}

		}


		/// <summary>
		/// Replaces the current patient's photo in almclien with the selected file; with
		/// multi-select on, FileName is the first chosen file.
		/// </summary>
		void CallOpenDialogCara()
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				System.IO.FileStream fs = System.IO.File.OpenRead(openFileDialog1.FileName);
				try
				{

					//Initialize byte array with a size of file size.
					byte[] ImageData = new byte[fs.Length];
					//Read file in a byte array.
					fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
					//Close the File Stream.
					fs.Close();

					FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
					fConnection.Open();

					FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
					pARCHIVO.Value = ImageData;

					FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("update almclien set foto=@Archivo where cdcliente=@CdCliente", fConnection);
					Grabar.Parameters.Add("@CdCliente", iActPaciente);
					Grabar.Parameters.Add(pARCHIVO);
					Grabar.ExecuteNonQuery();

					fConnection.Close();
				}
				finally
				{
					//Close the File Stream.
					fs.Close();
				}
			}

		}

		/// <summary>
		/// Draws the next number from the docupaci generator in its own short transaction and
		/// returns it, or 0 when no row comes back or the value cannot be converted. Firebird
		/// generator increments are not undone by a rollback, so a number drawn here is used up
		/// even if the caller's insert later fails.
		/// </summary>
		private int NuevoDoc()
		{
			int iContador = 0;

			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
			fConnection.Open();
			FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();

			FirebirdSql.Data.FirebirdClient.FbCommand wContDocPaci = new FirebirdSql.Data.FirebirdClient.FbCommand("Select GEN_ID(DOCUPACI_CDDOCUPACI_GEN, 1) as CONTADOR from rdb$database", fConnection, myTrans);
			FirebirdSql.Data.FirebirdClient.FbDataReader drCont = wContDocPaci.ExecuteReader();
			if (drCont.HasRows)
			{
				DataTable dtDocPaci = new DataTable();
				dtDocPaci.Load(drCont);
				if (dtDocPaci.Rows.Count > 0)
				{
					try
					{
						iContador = Convert.ToInt32(dtDocPaci.Rows[0]["CONTADOR"].ToString());

					}
					catch (Exception ex)
					{
						MessageBox.Show("Error de Conexión (CENTRO)", "No es posible realizar la conexión, error:  " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
			}
			myTrans.Commit();
			fConnection.Close();

			return iContador;

		}

		/// <summary>
		/// Opens the default mail program through a mailto link built from the address and subject
		/// that ENVIAEMAIL stored.
		/// </summary>
		private void EnviaEMail()
		{
			System.Diagnostics.Process.Start("mailto:" + sEmailAddress + "?subject=" + sSubject);

		}

		/// <summary>
		/// Asks for a PDF, takes a new number from NuevoDoc over a second connection, inserts the
		/// document under that number with plan type iTipoDocum, then adds a kchisdat row for the
		/// current patient pointing at the same number. When NuevoDoc returns 0 neither row is
		/// written.
		/// </summary>
		void CallOpenDialogPdf()
		{
			if (openFileDialog2.ShowDialog() == DialogResult.OK)
			{
				System.IO.FileStream fs = System.IO.File.OpenRead(openFileDialog2.FileName);
				try
				{

					//Initialize byte array with a size of file size.
					byte[] ImageData = new byte[fs.Length];
					//Read file in a byte array.
					fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
					//Close the File Stream.
					fs.Close();

					FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
					fConnection.Open();

					FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
					pARCHIVO.Value = ImageData;

					int iContador = 0;
					iContador = NuevoDoc();

					if (iContador > 0)
					{

						FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into docupaci (CDDOCUPACI,CdCliente,documento,CdTipoPlan,comentario) values (@CDDOCUPACI,@CdCliente,@Archivo,@CdTipoPlan,'Documento importado')", fConnection);
						Grabar.Parameters.Add("@CdTipoPlan", iTipoDocum);
						Grabar.Parameters.Add("@CDDOCUPACI", iContador);
						Grabar.Parameters.Add("@CdCliente", iActPaciente);
						Grabar.Parameters.Add(pARCHIVO);
						Grabar.ExecuteNonQuery();

						// CDREGISTRO repeats the document number, linking this row to the docupaci
						// row just inserted; the database's current date and time stamp it.
						FirebirdSql.Data.FirebirdClient.FbCommand Grabar3 = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into kchisdat (CdCliente,CDDATOS,CDREGISTRO,FECHA,HORA) values (@CDCLIENTE,22,@CDREGISTRO,current_date,current_time)", fConnection);
						Grabar3.Parameters.Add("@CDCLIENTE", iActPaciente);
						Grabar3.Parameters.Add("@CDREGISTRO", iContador);
						Grabar3.ExecuteNonQuery();
					}

					fConnection.Close();
				}
				finally
				{
					//Close the File Stream.
					fs.Close();
				}
			}

		}

		/// <summary>
		/// Same two inserts as CallOpenDialogPdf, but for a Word file chosen through
		/// openFileDialog3.
		/// </summary>
		void CallOpenDialogWord()
		{
			openFileDialog3.DefaultExt = "";
			openFileDialog3.Filter = "Documentos Word (*.doc, *.docx)|*.doc;*.docx";

			if (openFileDialog3.ShowDialog() == DialogResult.OK)
			{
				System.IO.FileStream fs = System.IO.File.OpenRead(openFileDialog3.FileName);
				try
				{
					//Initialize byte array with a size of file size.
					byte[] ImageData = new byte[fs.Length];
					//Read file in a byte array.
					fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
					//Close the File Stream.
					fs.Close();

					FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
					fConnection.Open();

					FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
					pARCHIVO.Value = ImageData;

					int iContador = 0;
					iContador = NuevoDoc();

					if (iContador > 0)
					{
						FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into docupaci (CDDOCUPACI,CdCliente,documento,CdTipoPlan,comentario) values (@CDDOCUPACI,@CdCliente,@Archivo,@CdTipoPlan,'Documento importado')", fConnection);
						Grabar.Parameters.Add("@CdTipoPlan", iTipoDocum);
						Grabar.Parameters.Add("@CDDOCUPACI", iContador);
						Grabar.Parameters.Add("@CdCliente", iActPaciente);
						Grabar.Parameters.Add(pARCHIVO);
						Grabar.ExecuteNonQuery();

						FirebirdSql.Data.FirebirdClient.FbCommand Grabar3 = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into kchisdat (CdCliente,CDDATOS,CDREGISTRO,FECHA,HORA) values (@CDCLIENTE,22,@CDREGISTRO,current_date,current_time)", fConnection);
						Grabar3.Parameters.Add("@CDCLIENTE", iActPaciente);
						Grabar3.Parameters.Add("@CDREGISTRO", iContador);
						Grabar3.ExecuteNonQuery();
					}

					fConnection.Close();
				}
				finally
				{
					//Close the File Stream.
					fs.Close();
				}
			}
		}

		/// <summary>
		/// Overwrites the document stored in documentos whose key is iTipoDocum with the chosen
		/// Word file; a key of zero or less skips the update.
		/// </summary>
		void CallOpenDialogWordDoc()
		{
			openFileDialog3.DefaultExt = "";
			openFileDialog3.Filter = "Documentos Word (*.doc, *.docx)|*.doc;*.docx";

			if (openFileDialog3.ShowDialog() == DialogResult.OK)
			{
				System.IO.FileStream fs = System.IO.File.OpenRead(openFileDialog3.FileName);
				try
				{
					//Initialize byte array with a size of file size.
					byte[] ImageData = new byte[fs.Length];
					//Read file in a byte array.
					fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
					//Close the File Stream.
					fs.Close();

					FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
					fConnection.Open();

					FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
					pARCHIVO.Value = ImageData;

					if (iTipoDocum > 0)
					{
						FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("update documentos set documento=@Archivo Where CdDocumento=@REGISTRO", fConnection);
						Grabar.Parameters.Add("@REGISTRO", iTipoDocum);
						Grabar.Parameters.Add(pARCHIVO);
						Grabar.ExecuteNonQuery();
					}

					fConnection.Close();
				}
				finally
				{
					//Close the File Stream.
					fs.Close();
				}
			}
		}

		/// <summary>
		/// Stores the chosen XML file in elote under CdLote iTipoDocum together with its full path;
		/// any failure, from reading the file to the update, ends the method without a message.
		/// </summary>
		void CallOpenDialogXMLReceta()
		{
			openFileDialog3.DefaultExt = "";
			openFileDialog3.Filter = "Documentos XML (*.xml)|*.xml";

			if (openFileDialog3.ShowDialog() == DialogResult.OK)
			{
				string filename = openFileDialog3.FileName;
				System.IO.FileStream fs = System.IO.File.OpenRead(filename);
				try
				{
					//Initialize byte array with a size of file size.
					byte[] ImageData = new byte[fs.Length];
					//Read file in a byte array.
					fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
					//Close the File Stream.
					fs.Close();

					FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=db.clinic.example;Charset=NONE;");
					fConnection.Open();
					FirebirdSql.Data.FirebirdClient.FbParameter pARCHIVO = new FirebirdSql.Data.FirebirdClient.FbParameter("@Archivo", FirebirdSql.Data.FirebirdClient.FbDbType.Binary);
					pARCHIVO.Value = ImageData;

					if (iTipoDocum > 0)
					{
						FirebirdSql.Data.FirebirdClient.FbCommand Grabar = new FirebirdSql.Data.FirebirdClient.FbCommand("update elote set nombrefile=@NOMBREFILE,filexml=@Archivo  where CdLote=@REGISTRO", fConnection);
						Grabar.Parameters.Add("@NOMBREFILE", filename);
						Grabar.Parameters.Add("@REGISTRO", iTipoDocum);
						Grabar.Parameters.Add(pARCHIVO);
						Grabar.ExecuteNonQuery();
					}

					fConnection.Close();
					fs.Close();
				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Moves the command file into the temp folder, then either opens it or parses its text as
		/// tokens split on _: token 0 is the patient, token 1 the command, later tokens its
		/// arguments. Any exception, from too few tokens to a failed number conversion, ends the
		/// command silently.
		/// </summary>
		private void Procesa_txt(string sFile)
		{
			try
			{
				bool bOculto = false;
				string sFileName = Path.GetTempFileName();

				// A file whose full path contains both boe and an underscore is not parsed; after
				// the move it is opened with the program associated with .txt.
				if (sFile.Contains("boe") && sFile.Contains("_"))
				{
					bOculto = true;
				}



				// The moved file keeps its name under the temp folder; if that name already exists
				// there, Move throws and the outer catch drops the command.
				string sNewFile = Path.GetTempPath() + Path.GetFileName(sFile);
				File.Delete(sFileName);
				File.Move(sFile, sNewFile);
				File.Delete(sFile);

				if (bOculto)
				{
					Process.Start(sNewFile);
				}
				else
				{
					System.IO.StreamReader myFile = new System.IO.StreamReader(sNewFile);
					string contents = myFile.ReadToEnd();
					myFile.Close();

					File.Delete(sNewFile);

					// Example: the text 12_OFTALCAP_7_12 gives patient 12, command OFTALCAP,
					// doctor 7 and patient 12 again; the helper's .txt then receives the four
					// tokens on four lines.
					string[] words = contents.Split('_');

					// Every command needs a numeric first token, BYE and SERVIDORES included:
					// 0_BYE works, while BYE alone fails here and is ignored.
					iActPaciente = Convert.ToInt32(words[0]);

					string sOrden = words[1];

					if (sOrden.ToUpper() == "OFTALOPTOTYPE")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						iActPaciente = Convert.ToInt32(words[3]);

						if (iActPaciente > 0)
						{
							string sArchivo = Application.StartupPath + "\\oftaloptotype.txt";

							string sArchivoOptoType = Application.StartupPath + "\\oftaloptotype.exe";

							if (File.Exists(sArchivo))
							{
								File.Delete(sArchivo);
							}
							// The helper's input file in the startup folder is recreated with each
							// token on its own line before the .exe of the same base name starts,
							// and only for a positive patient.
							File.WriteAllLines(sArchivo, words);

							EjecutaArchivo(sArchivoOptoType);
						}
					}
					else if (sOrden.ToUpper() == "BYE")
					{
						// BYE marks the exit as intended so FormClosing does not cancel it, and
						// stops the pdf and txt watchers first so no further file is taken up
						// during shutdown.
						blSalgo = true;

						this.watcher_pdf.EnableRaisingEvents = false;
						this.watcher_txt.EnableRaisingEvents = false;

						if (sCodigo != null)
						{
							Application.Exit();
						}
						this.Close();
					}
					else if (sOrden.ToUpper() == "OFTALCAP")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						iActPaciente = Convert.ToInt32(words[3]);

						if (iActPaciente > 0)
						{
							string sArchivo = Application.StartupPath + "\\oftalcap.txt";

							string sArchivoCap = Application.StartupPath + "\\oftalcap.exe";

							if (File.Exists(sArchivo))
							{
								File.Delete(sArchivo);
							}
							File.WriteAllLines(sArchivo, words);

							EjecutaArchivo(sArchivoCap);
						}
					}
					else if (sOrden.ToUpper() == "SETSTRM")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						iActPaciente = Convert.ToInt32(words[3]);

						string sArchivo = Application.StartupPath + "\\oftalstream.txt";

						string sArchivoStream = Application.StartupPath + "\\oftalstream.exe";

						if (File.Exists(sArchivo))
						{
							File.Delete(sArchivo);
						}
						File.WriteAllLines(sArchivo, words);

						EjecutaArchivo(sArchivoStream);
					}
					else if (sOrden.ToUpper() == "OFTALHDMI")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						iActPaciente = Convert.ToInt32(words[3]);

						if (iActPaciente > 0)
						{
							string sArchivo = Application.StartupPath + "\\oftalhdmi.txt";

							string sArchivoHdmi = Application.StartupPath + "\\oftalhdmi.exe";

							if (File.Exists(sArchivo))
							{
								File.Delete(sArchivo);
							}
							File.WriteAllLines(sArchivo, words);

							EjecutaArchivo(sArchivoHdmi);
						}
					}
					else if (sOrden.ToUpper() == "DOCUINFORME")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						iCdHistorico = Convert.ToInt32(words[3]);
						iCdHistCli = Convert.ToInt32(words[4]);
						iCdDocumentoInforme = Convert.ToInt32(words[5]);

						if (iCdHistCli > 0)
						{
							string sArchivo2 = Application.StartupPath + "\\wordoft.txt";

							string sArchivoWord = Application.StartupPath + "\\WordOft.exe";

							if (File.Exists(sArchivo2))
							{
								File.Delete(sArchivo2);
							}
							File.WriteAllLines(sArchivo2, words);

							EjecutaArchivo(sArchivoWord);
						}
					}
					else if (sOrden.ToUpper() == "DOCUINFORME")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						iCdHistorico = Convert.ToInt32(words[3]);
						iCdHistCli = Convert.ToInt32(words[4]);
						iCdDocumentoInforme = Convert.ToInt32(words[5]);

						if (iCdHistCli > 0)
						{
							string sArchivo2 = Application.StartupPath + "\\wordoft.txt";

							string sArchivoWord = Application.StartupPath + "\\WordOft.exe";

							if (File.Exists(sArchivo2))
							{
								File.Delete(sArchivo2);
							}
							File.WriteAllLines(sArchivo2, words);

							EjecutaArchivo(sArchivoWord);
						}
					}
					else if (sOrden.ToUpper() == "CHANNEL")
					{
						// CHANNEL carries doctor, user name and centre in tokens 2 to 4 and three
						// T/F flags in tokens 5 to 7; with a positive doctor, fewer than eight
						// tokens throws at the flags before SelecDoctor runs.
						iCdDoctor = Convert.ToInt32(words[2]);
						sUserName = words[3];
						iCdCentro = Convert.ToInt32(words[4]);

						if (iCdDoctor > 0)
						{
							blAdministrador = false;
							blCoordinador = false;
							blMens = false;
							if (words[5] == "T")
							{
								blAdministrador = true;
							}
							if (words[6] == "T")
							{
								blCoordinador = true;
							}
							if (words[7] == "T")
							{
								blMens = true;
							}

							// && binds tighter than ||: the messaging flag alone sets blPander and
							// blChannel, while the administrator flag does so only for a doctor
							// other than 308. Flags F,T,F with doctor 308 set nothing; F,F,T set
							// both.
							if (blMens || blAdministrador && iCdDoctor != 308)
							{
								blPander = true;
								blChannel = true;
							};

							SelecDoctor();
						};

					}
					else if (sOrden.ToUpper() == "IMPORTAIMAGEN")
					{
						iCdDoctor = Convert.ToInt32(words[2]);
						// File dialogs need a single-threaded apartment, which the watcher's
						// thread-pool thread is not, so each dialog import gets a new STA thread;
						// Join holds the watcher thread, and with it the oOrdenes lock, until that
						// work ends.
						Thread importaImagen = new Thread(CallOpenDialog);
						importaImagen.SetApartmentState(ApartmentState.STA);
						importaImagen.Start();
						importaImagen.Join();
					}

					else if (sOrden.ToUpper() == "ABREARCHIVOATTACH")
					{
						iCdArchivo = Convert.ToInt32(words[2]);
						Thread abreDoc = new Thread(AbreArchivoAttach);
						abreDoc.SetApartmentState(ApartmentState.STA);
						abreDoc.Start();
						abreDoc.Join();
					}

					else if (sOrden.ToUpper() == "ABREARCHIVOPDF")
					{
						iActPaciente = Convert.ToInt32(words[2]);

						iCdDocuPaci = Convert.ToInt32(words[3]);

						Thread abrePdf = new Thread(AbreArchivoPdf);
						abrePdf.SetApartmentState(ApartmentState.STA);
						abrePdf.Start();
						abrePdf.Join();

					}
					else if (sOrden.ToUpper() == "ARCHIVOGLOBAL")
					{
						iActPaciente = Convert.ToInt32(words[2]);
						iCdDocuPaci = Convert.ToInt32(words[3]);
						iCdFinanciacion = Convert.ToInt32(words[4]);

						Thread importaDocumento = new Thread(CallOpenDialogDocumento);
						importaDocumento.SetApartmentState(ApartmentState.STA);
						importaDocumento.Start();
						importaDocumento.Join();

					}

					else if (sOrden.ToUpper() == "ENVIAMAIL")
					{
					}
					else if (sOrden.ToUpper() == "SERVIDORES")
					{
						// Marks a server change as pending so the next disconnect starts timer2
						// instead of exiting, then shows the server list.
						blCambioCon = true;
						iCdDoctor = Convert.ToInt32(words[2]);

						Thread servidores = new Thread(Servidores);
						servidores.SetApartmentState(ApartmentState.STA);
						servidores.Start();
						servidores.Join();
					}
					else if (sOrden.ToUpper() == "IMPORTAIMAGENCARA")
					{
						Thread importaImagen = new Thread(CallOpenDialogCara);
						importaImagen.SetApartmentState(ApartmentState.STA);
						importaImagen.Start();
						importaImagen.Join();
					}
					else if (sOrden.ToUpper() == "ENVIAEMAIL")
					{
						sEmailAddress = words[2];
						sSubject = words[3];

						Thread enviaMailx = new Thread(EnviaEMail);
						enviaMailx.SetApartmentState(ApartmentState.STA);
						enviaMailx.Start();
						enviaMailx.Join();
					}
					else if (sOrden.ToUpper() == "IMPORTAPDF")
					{
						iTipoDocum = Convert.ToInt32(words[2]);
						Thread importaPdf = new Thread(CallOpenDialogPdf);
						importaPdf.SetApartmentState(ApartmentState.STA);
						importaPdf.Start();
						importaPdf.Join();
					}
					else if (sOrden.ToUpper() == "IMPORTAWORD")
					{
						iTipoDocum = Convert.ToInt32(words[2]);
						Thread importaWord = new Thread(CallOpenDialogWord);
						importaWord.SetApartmentState(ApartmentState.STA);
						importaWord.Start();
						importaWord.Join();
					}
					else if (sOrden.ToUpper() == "IMPORTAWORDDOC")
					{
						iTipoDocum = Convert.ToInt32(words[2]);
						Thread importaWordDoc = new Thread(CallOpenDialogWordDoc);
						importaWordDoc.SetApartmentState(ApartmentState.STA);
						importaWordDoc.Start();
						importaWordDoc.Join();
					}
					else if (sOrden.ToUpper() == "IMPORTAXMLRECETA")
					{
						iTipoDocum = Convert.ToInt32(words[2]);
						Thread importaXmlReceta = new Thread(CallOpenDialogXMLReceta);
						importaXmlReceta.SetApartmentState(ApartmentState.STA);
						importaXmlReceta.Start();
						importaXmlReceta.Join();
					}
					else if (sOrden.ToUpper() == "IMGLINK")
					{
						Thread lanzaImageNet = new Thread(LanzaImageNet);
						lanzaImageNet.SetApartmentState(ApartmentState.STA);
						lanzaImageNet.Start();
						lanzaImageNet.Join();
					}
					else
					{
						// These commands use the patient from token 0 and store it in the registry
						// under IACTPACIENTE before starting their helper from the startup folder;
						// FIRMADOC passes token 2 as the argument, the others pass the patient
						// code.
						if (sOrden.ToUpper() == "FIRMADOC")
						{
							iPac = iActPaciente;
							ModifyRegistry myRegistry = new ModifyRegistry();
							myRegistry.Write("IACTPACIENTE", iPac.ToString());
							myRegistry.Write("REPRESENTANTE", "0");
							EjecutaArchivo(Application.StartupPath + "\\BeldeRix_Wacom.exe", words[2]);
						}
						else if (sOrden.ToUpper() == "FOTOCARA")
						{
							iPac = iActPaciente;
							ModifyRegistry myRegistry = new ModifyRegistry();
							myRegistry.Write("IACTPACIENTE", iPac.ToString());
							string sArchivoWebCam = Application.StartupPath + "\\OftaWebCam.exe";
							EjecutaArchivo(sArchivoWebCam, iActPaciente.ToString());
						}
						else if (sOrden.ToUpper() == "ABREIMAGEN")
						{
							iCdImagen = Convert.ToInt32(words[2]);
							AbreImagen(iCdImagen);
						}
						else if (sOrden.ToUpper() == "ABREFOTO")
						{
							AbreFoto();
						}
						else if (sOrden.ToUpper() == "OFTASCAN")
						{
							iPac = iActPaciente;
							ModifyRegistry myRegistry = new ModifyRegistry();
							myRegistry.Write("IACTPACIENTE", iPac.ToString());
							string sArchivoScan = Application.StartupPath + "\\oftalscan.exe";
							EjecutaArchivo(sArchivoScan, iActPaciente.ToString());
						}
						else if (sOrden.ToUpper() == "OFTASCANHA")
						{
							// Token 2 becomes the image type, kept in the field and written to the
							// registry as ITIPOIMA alongside the patient.
							iCdTipoImagen = Convert.ToInt32(words[2]);

							iPac = iActPaciente;
							ModifyRegistry myRegistry = new ModifyRegistry();
							myRegistry.Write("IACTPACIENTE", iPac.ToString());
							myRegistry.Write("ITIPOIMA", iCdTipoImagen.ToString());

							string sArchivoScan = Application.StartupPath + "\\oftalscan.exe";
							EjecutaArchivo(sArchivoScan, iActPaciente.ToString());
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds a mailto URI with subject, body and attach parts and hands it to the shell; the
		/// values are inserted as given, without URI escaping.
		/// </summary>
		public static void SendMailWithMailTo(string address, string subject, string body, string attach)
		{
			Process.Start(string.Format("mailto:{0}?Subject={1}&Body={2}&Attach={3}",
				address,
				subject,
				body,
				attach));
		}

		private void EnviaMail()
		{
			MailMessage msg = new MailMessage();
			msg.From = new MailAddress("someone@yourdomain.com");
			msg.Subject = "Your subject here";
			msg.IsBodyHtml = true;
			msg.Body = "<span style='font-size: 12pt; color: red;'>My HTML formatted body</span>";
			msg.Attachments.Add(new Attachment("C://Myfile.pdf"));

			System.IO.Directory.CreateDirectory("c://temp/");
			Process.Start("C://Temp/mymessage.eml");
		}

		/// <summary>
		/// Writes the image stored in almimag under the given code to the temp folder and opens it.
		/// A blank stored name is replaced by a new temp file name; either way the extension
		/// becomes .jpg, so scan.png is written as scan.jpg.
		/// </summary>
		private void AbreImagen(int iCdArchivo)
		{
			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
			fConnection.Open();
			FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();

			FirebirdSql.Data.FirebirdClient.FbCommand Importa = new FirebirdSql.Data.FirebirdClient.FbCommand("Select a.imagen as ARCHIVO,coalesce(a.NOMBRE,'') as NOMBREFICHERO from almimag a where a.CDIMAGEN =" + iCdArchivo.ToString(), fConnection, myTrans);
			FirebirdSql.Data.FirebirdClient.FbDataReader drDocumento = Importa.ExecuteReader();

			if (drDocumento.Read())
			{
				try
				{
					byte[] fotoBytes = (byte[])drDocumento["ARCHIVO"];
					string NombreFichero = (string)drDocumento["NOMBREFICHERO"];
					if (NombreFichero.Trim() == "")
					{
						NombreFichero = Path.GetTempFileName();
					}
					NombreFichero = Path.GetFileName(Path.ChangeExtension(NombreFichero, ".jpg"));
					string sFichero = Path.GetTempPath() + Path.GetFileName(NombreFichero);

					// A failure to delete the old copy is ignored; FileMode.Create truncates it
					// anyway, and if the file is locked the open below throws into the outer
					// catch.
					if (File.Exists(sFichero))
					{
						try
						{
							File.Delete(sFichero);
						}
						catch
						{ }
					}

					System.IO.FileStream fs = new System.IO.FileStream(sFichero, System.IO.FileMode.Create);
					fs.Write(fotoBytes, 0, fotoBytes.Length);
					fs.Close();
					Process.Start(sFichero);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "No se pudo obtener el documento.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			myTrans.Commit();
			fConnection.Close();
		}

		/// <summary>
		/// Opens the archivos row whose code ABREARCHIVOATTACH stored in iCdArchivo. The stored
		/// name is appended to the temp folder as given, and File.Delete does nothing when no
		/// earlier copy exists.
		/// </summary>
		private void AbreArchivoAttach()
		{
			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
			fConnection.Open();
			FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();

			FirebirdSql.Data.FirebirdClient.FbCommand Importa = new FirebirdSql.Data.FirebirdClient.FbCommand("Select DOCUMENTO,NOMBREFICHERO from archivos where CDArchivo=" + iCdArchivo.ToString(), fConnection, myTrans);
			FirebirdSql.Data.FirebirdClient.FbDataReader drDocumento = Importa.ExecuteReader();

			if (drDocumento.Read())
			{
				try
				{
					byte[] fotoBytes = (byte[])drDocumento["DOCUMENTO"];
					string NombreFichero = Path.GetTempPath();
					NombreFichero = NombreFichero + (string)drDocumento["NOMBREFICHERO"];
					File.Delete(NombreFichero);
					System.IO.FileStream fs = new System.IO.FileStream(NombreFichero, System.IO.FileMode.Create);
					fs.Write(fotoBytes, 0, fotoBytes.Length);
					fs.Close();
					Process.Start(NombreFichero);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "No se pudo obtener el documento.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			myTrans.Commit();
			fConnection.Close();
		}

		/// <summary>
		/// Writes the current patient's photo to the temp folder as the patient code plus .jpg,
		/// 42.jpg for patient 42, and opens it; a null photo fails the byte[] cast and shows the
		/// message.
		/// </summary>
		private void AbreFoto()
		{
			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
			fConnection.Open();
			FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();

			FirebirdSql.Data.FirebirdClient.FbCommand Importa = new FirebirdSql.Data.FirebirdClient.FbCommand("Select a.foto as ARCHIVO from almclien a where a.CDCLIENTE =" + iActPaciente.ToString(), fConnection, myTrans);
			FirebirdSql.Data.FirebirdClient.FbDataReader drDocumento = Importa.ExecuteReader();

			if (drDocumento.Read())
			{
				try
				{
					byte[] fotoBytes = (byte[])drDocumento["ARCHIVO"];
					string sFichero = Path.GetTempPath() + iActPaciente.ToString() + ".jpg";

					if (File.Exists(sFichero))
					{
						try
						{
							File.Delete(sFichero);
						}
						catch
						{ }
					}

					System.IO.FileStream fs = new System.IO.FileStream(sFichero, System.IO.FileMode.Create);
					fs.Write(fotoBytes, 0, fotoBytes.Length);
					fs.Close();
					Process.Start(sFichero);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "No se pudo obtener el documento.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			myTrans.Commit();
			fConnection.Close();
		}

		/// <summary>
		/// Moves a finished PDF from the watched folder to a unique temp name. When cbPrevio is
		/// checked, as the designer sets it, the file is opened with its associated program;
		/// otherwise it goes to a reader executable with /t and the watcher thread waits for that
		/// process to exit.
		/// </summary>
		private void Procesa_pdf(string sFile)
		{
			string sPDF = "C:\\Program Files (x86)\\Adobe\\Reader 10.0\\Reader\\AcroRd32.exe";

			string sFileName = Path.GetTempFileName();
			string sNewFile = Path.ChangeExtension(sFileName, ".pdf");

			// GetTempFileName creates an empty .tmp file to reserve a unique name; that file is
			// deleted and its name reused with .pdf for the moved file.
			File.Delete(sFileName);
			File.Move(sFile, sNewFile);

			if (cbPrevio.Checked)
			{
				Process.Start(sNewFile);
			}
			else
			{
				// The first of three install locations that exists wins; if none exists, the path
				// set at the top is used, and a failed start is swallowed by the catch.
				if (File.Exists("C:\\Program Files (x86)\\Adobe\\Adobe Reader DC\\Reader\\AcroRd32.exe"))
				{
					sPDF = "C:\\Program Files (x86)\\Adobe\\Adobe Reader DC\\Reader\\AcroRd32.exe";
				}
				else if (File.Exists("C:\\Program Files (x86)\\Adobe\\Reader 10.0\\Reader\\AcroRd32.exe"))
				{
					sPDF = "C:\\Program Files (x86)\\Adobe\\Reader 10.0\\Reader\\AcroRd32.exe";
				}
				else if (File.Exists("C:\\Program Files (x86)\\Adobe\\Reader 11.0\\Reader\\AcroRd32.exe"))
				{
					sPDF = "C:\\Program Files (x86)\\Adobe\\Reader 11.0\\Reader\\AcroRd32.exe";
				}

				try
				{
					Process process = new Process();

					// Configure the process using the StartInfo properties.
					process.StartInfo.FileName = sPDF;
					process.StartInfo.Arguments = "/t \"" + sNewFile + "\"";
					process.Start();
					process.WaitForExit();// Waits here for the process to exit.
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Writes the document returned by pcdocu for iCdDocuPaci into the temp folder and opens
		/// it; an empty stored name becomes a temp name ending in .pdf, otherwise the stored name
		/// is used under the temp folder.
		/// </summary>
		private void AbreArchivoPdf()
		{
			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;");
			fConnection.Open();
			FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();
			FirebirdSql.Data.FirebirdClient.FbCommand Importa = new FirebirdSql.Data.FirebirdClient.FbCommand("Select dp.documento,dp.NOMBREFICHERO from pcdocu(" + iCdDocuPaci.ToString() + ") dp", fConnection, myTrans);
			FirebirdSql.Data.FirebirdClient.FbDataReader drDocumento = Importa.ExecuteReader();

			if (drDocumento.Read())
			{
				try
				{
					byte[] fotoBytes = (byte[])drDocumento["DOCUMENTO"];
					string sFichero;
					if (drDocumento["NOMBREFICHERO"].ToString().Trim() == "")
					{
						sFichero = Path.ChangeExtension(Path.GetTempFileName(), ".pdf");
					}
					else
					{
						sFichero = Path.GetTempPath() + (string)drDocumento["NOMBREFICHERO"];
					}
					File.Delete(sFichero);

					System.IO.FileStream fs = new System.IO.FileStream(sFichero, System.IO.FileMode.Create);
					fs.Write(fotoBytes, 0, fotoBytes.Length);
					fs.Close();
					Process.Start(sFichero);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "No se pudo obtener el documento.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			myTrans.Commit();
			fConnection.Close();
		}

		/// <summary>
		/// Writes each document returned by pcdocudbf for iCdDocuPaci into c:\traspaso under its
		/// file name part only and opens it; the folder must already exist, and a failing row shows
		/// a message while the loop goes on.
		/// </summary>
		private void GuardaDbfConta()
		{
			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=clinic.example;Charset=NONE;");
			fConnection.Open();
			FirebirdSql.Data.FirebirdClient.FbTransaction myTrans = fConnection.BeginTransaction();
			FirebirdSql.Data.FirebirdClient.FbCommand Importa = new FirebirdSql.Data.FirebirdClient.FbCommand("Select dp.documento,dp.NOMBREFICHERO from pcdocudbf(" + iCdDocuPaci.ToString() + ") dp", fConnection, myTrans);
			FirebirdSql.Data.FirebirdClient.FbDataReader drDocumento = Importa.ExecuteReader();

			while (drDocumento.Read())
			{
				try
				{
					byte[] fotoBytes = (byte[])drDocumento["DOCUMENTO"];

					string NombreFichero1 = "c:\\traspaso\\" + Path.GetFileName((string)drDocumento["NOMBREFICHERO"]);

					File.Delete(NombreFichero1);
					System.IO.FileStream fs = new System.IO.FileStream(NombreFichero1, System.IO.FileMode.Create);
					fs.Write(fotoBytes, 0, fotoBytes.Length);
					fs.Close();
					Process.Start(NombreFichero1);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "No se pudo obtener el documento.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			myTrans.Commit();
			fConnection.Close();
		}

		/// <summary>
		/// Moves a watched file to a unique temp name that keeps its extension, so c:\pdf\plan.xlsx
		/// becomes something like tmp1A2.xlsx in the temp folder, and opens it, with arguments when
		/// sArgs is not empty.
		/// </summary>
		private void AbreArchivo(string sFile, string sArgs = "")
		{
			string sFileName = Path.GetTempFileName();
			string sNewFile = Path.ChangeExtension(sFileName, Path.GetExtension(sFile));

			File.Delete(sFileName);
			File.Move(sFile, sNewFile);
			File.Delete(sFile);

			if (sArgs != "")
			{
				System.Diagnostics.Process.Start(sNewFile, sArgs);
			}
			else
			{
				System.Diagnostics.Process.Start(sNewFile);
			}
		}


		/// <summary>
		/// Starts a file or program through the shell; an empty sArgs uses the overload without
		/// arguments.
		/// </summary>
		void EjecutaArchivo(string sFile, string sArgs = "")
		{
			if (sArgs != "")
			{
				System.Diagnostics.Process.Start(sFile, sArgs);
			}
			else
			{
				System.Diagnostics.Process.Start(sFile);
			}
		}

		/// <summary>
		/// Reports whether the file can be opened for reading with no sharing, which succeeds only
		/// while no other handle is open on it. IOException, which also covers a missing file,
		/// gives false; other exceptions such as access denied reach the watcher handler.
		/// </summary>
		private static bool FileUploadCompleted(string filename)
		{
			try
			{
				using (File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					return true;
				}
			}
			catch (IOException)
			{
				return false;
			}
		}

		private void Run()
		{
		}

		private void OnChanged(object source, FileSystemEventArgs e)
		{
			System.IO.File.Delete(e.FullPath);
		}

		private void OnRenamed(object source, RenamedEventArgs e)
		{
			Console.WriteLine("File: {0} renamed to {1}", e.OldFullPath, e.FullPath);
		}



		private void rdp_OnConnected(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Stops the watchers, then either ends the application when no server change is pending
		/// and sCodigo is not null, or starts timer2 to wait for a choice from the server list.
		/// </summary>
		private void rdp_OnDisconnected(object sender, AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEvent e)
		{
			this.watcher_pdf.EnableRaisingEvents = false;
			this.watcher_txt.EnableRaisingEvents = false;
			this.watcher_doc.EnableRaisingEvents = false;
			this.watcher_docx.EnableRaisingEvents = false;
			this.watcher_xls.EnableRaisingEvents = false;
			this.watcher_xlsx.EnableRaisingEvents = false;

			if (!blCambioCon)
			{
				if (sCodigo != null)
				{
					Application.Exit();
				}
			}
			else
			{
				timer2.Enabled = true;
			};
		}

		/// <summary>
		/// Keeps the window open while the active desktop is connected, unless BYE has set blSalgo;
		/// Application.Exit raises this event too, so the same rule applies to it.
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (iEscritorio == 1)
			{
				if (rdp.Connected.ToString() == "1" && blSalgo == false)
				{
					e.Cancel = true;
				}
			}
			else
			{
				if (rdp1.Connected.ToString() == "1" && blSalgo == false)
				{
					e.Cancel = true;
				}
			}
		}



		/// <summary>
		/// Writes the message under an event source of the same name, creating that source and log
		/// on first use; creating them needs administrative rights, and without them the call
		/// throws inside the watcher handler.
		/// </summary>
		private void WriteToEventLog(string message)
		{
			string eventSourceName = "QualityDocHandler";
			EventLog myLog = new EventLog();

			if (!EventLog.SourceExists(eventSourceName))
			{
				EventLog.CreateEventSource(eventSourceName, eventSourceName);
			}
			myLog.Source = eventSourceName;
			myLog.EnableRaisingEvents = true;

			myLog.WriteEntry(message);
		}

		/// <summary>
		/// Empties a folder: subfolders are removed recursively, then files, and the folder itself
		/// remains. A locked file throws and stops the rest.
		/// </summary>
		public static void DeleteAll(string path)
		{
			string[] dirs = System.IO.Directory.GetDirectories(path);
			string[] files = System.IO.Directory.GetFiles(path);

			foreach (string dir in dirs)
				System.IO.Directory.Delete(dir, true);

			foreach (string file in files)
				System.IO.File.Delete(file);
		}



		/// <summary>
		/// Runs before Shown and therefore before IniciaCodigo reads RUTALOCAL, so the folder
		/// created and emptied here is the default c:\pdf, not a path from the registry.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{

			Directory.CreateDirectory(sRutaLocal);
			DeleteAll(sRutaLocal);

			File.Delete("c:\\belderix\\belderix.txt");

			ModifyRegistry myRegistry = new ModifyRegistry();
			try
			{
				// A registry read error is rethrown after resetting the flag, so Load stops here
				// and the menu positioning and temp cleanup below do not run.
				blFullScreen = myRegistry.Read("FULLSCREEN") == "T";
			}
			catch (Exception)
			{
				blFullScreen = false;
				throw;
			}

			if (blFullScreen == true)
			{
				this.WindowState = FormWindowState.Maximized;
			}
			// Both panels start just above the top edge, hidden by a negative Top equal to their
			// height.
			pnMenuInicio.Top = (pnMenuInicio.Height * -1);
			pnInicio.Top = (pnInicio.Height * -1);

			this.KeyPreview = true;

			// Clears the temp folder on a background thread so the window is not held up; files in
			// use are skipped.
			Thread BorraTemp = new Thread(ThreadBorratemp);
			BorraTemp.Start();
		}

		private void frmMain_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Stores a centre code, asked for when sCodx is empty, then reconnects through
		/// IniciaCodigo. Only a code converting to a positive number is saved; a non-numeric entry
		/// throws FormatException before anything is written.
		/// </summary>
		private void PonCodigo(string sCodx = "")
		{
			ModifyRegistry myRegistry = new ModifyRegistry();
			string sCodLocal = myRegistry.Read("CODIGO");
			if (sCodx == "")
			{
				sCodLocal = Utility.InputBox.InputBox.Show("Codigo de Centro").Text;
			}
			else
			{
				sCodLocal = sCodx;
			}
			if (Convert.ToInt32(sCodLocal) > 0)
			{
				myRegistry.Write("CODIGO", sCodLocal);
			}

			this.IniciaCodigo();
		}

		private bool blFullScreen;

		/// <summary>
		/// Shown fires after Load, so folder cleanup has run; the splash image covers the form and
		/// the connection starts only while the active desktop is not connected.
		/// </summary>
		private void frmMain_Shown(object sender, System.EventArgs e)
		{
			pictureBox1.Visible = true;
			pictureBox1.BringToFront();

			if (iEscritorio == 1)
			{
				if (rdp.Connected.ToString() == "0")
				{
					this.IniciaCodigo();
				}
			}
			else
			{
				if (rdp1.Connected.ToString() == "0")
				{
					this.IniciaCodigo();
				}
			}

		}

		private void button3_Click(object sender, EventArgs e)
		{
			openFileDialog1.ShowDialog();
		}

		private ArrayList _Data_D_Tonal;
		private ArrayList _Data_S_Tonal;
		private ArrayList _Data_A_Tonal;

		private ArrayList _Data_D_Logo;
		private ArrayList _Data_S_Logo;
		private ArrayList _Data_A_Logo;

		/// <summary>
		/// Hides the first desktop while it connects; timer1_Tick shows it again once login
		/// completes.
		/// </summary>
		private void rdp_OnConnecting(object sender, System.EventArgs e)
		{
			rdp.Visible = false;
		}







		private void InteractuarUI(int icli)
		{
		}


		/// <summary>
		/// Runs frmEquipo with its own message loop on the calling thread, passing the active
		/// form's title; any failure, including no active form, is swallowed.
		/// </summary>
		public static void ThreadProc()
		{
			try
			{
				Application.Run(new frmEquipo(Form.ActiveForm.Text));
			}
			catch
			{

			}
		}



		/// <summary>
		/// Deletes every file under the temp folder and its subfolders; each file is tried on its
		/// own so one locked file does not stop the rest, and an error listing the folder ends the
		/// thread quietly.
		/// </summary>
		public static void ThreadBorratemp()
		{
			try
			{
				string[] fullFileNames =
				System.IO.Directory.GetFiles(Path.GetTempPath(), "*.*", System.IO.SearchOption.AllDirectories);
				int iWrong = 0;
				int iGood = 0;
				foreach (string file in fullFileNames)
				{
					if (File.Exists(file))
					{
						try
						{
							File.Delete(file);
							iGood++;
						}
						catch
						{
							iWrong++;
						}
					}
				}
			}
			catch
			{

			}
		}

		public void ThreadFoto()
		{
		}

		public void SelecDoctor()
		{
			WebClient webClient = new WebClient();
			string datos;

			string sWwwCadena = sHttpDB + "/seleccuser28006.php?id=" + iCdDoctor.ToString() + "&cnx=" + sLicenseUser + "&computer=" + Environment.MachineName;

			datos = webClient.DownloadString(sWwwCadena);

			int j = 0;
			string[] splitDatos;
			splitDatos = datos.Split('¶');
			foreach (string DatosDato in splitDatos)
			{
				j++;
				string[] splitSubDato;
				splitSubDato = DatosDato.Split('|');
				if (splitSubDato.Length > 1)
				{
				}
			};

		}


		/// <summary>
		/// Reads the code and local folder from the registry; with a code, creates all watchers,
		/// still disabled, and connects; without one, opens frmEquipo on a separate thread.
		/// </summary>
		public void IniciaCodigo()
		{
			ModifyRegistry myRegistry = new ModifyRegistry();
			string sCodLocal = myRegistry.Read("CODIGO");
			sRutaLocal = myRegistry.Read("RUTALOCAL");
			if (sRutaLocal == null)
			{
				sRutaLocal = "c:\\pdf";
				myRegistry.Write("RUTALOCAL", sRutaLocal);
			}

			if (!string.IsNullOrEmpty(sCodLocal))
			{
				this.SetupWatcher_pdf();
				this.SetupWatcher_txt();
				this.SetupWatcher_doc();
				this.SetupWatcher_docx();
				this.SetupWatcher_xls();
				this.SetupWatcher_xlsx();
				this.SetupWatcher_xml();

				ConectaCliente(sCodLocal);
			}
			else
			{
				// ThreadProc runs its form on this new thread's own message loop, leaving the
				// form's UI thread free.
				Thread pedirCodigo = new Thread(ThreadProc);

				pedirCodigo.Start();
			}
		}

		public static string sLicenseUser = "";
		public static string sEmailUser = "";

		/// <summary>
		/// Looks up the code in the user database, matching license or license2, and configures one
		/// desktop per row in orden order: row 1 sets rdp and the first database set, row 2 sets
		/// rdp1 and the second. Every row also updates sEmailUser, sImageLink and sServer, so after
		/// the loop they hold the last row's values.
		/// </summary>
		public void ConectaCliente(string sLicense)
		{
			string sPassUsuarios = "YOUR_DB_PASSWORD";

			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassUsuarios + ";Database=" + System.Configuration.ConfigurationManager.AppSettings["BaseUsuarios"] + ";DataSource=users.clinic.example;Charset=NONE;");
			sLicense = sLicense.Trim();
			try
			{
				fConnection.Open();

				// The alias is written servIDORDB but read below as SERVIDORDB; DataRow lookup by
				// column name ignores case.
				string sServidores = "Select a.IMAGELINK,b.bd as BDCLIENTE,a.NOMUSU,a.PASUSU,a.SERVIDOR,b.SERVER as servIDORDB,b.PUERTO,a.GABINETE,b.PASSBD "
				+ " ,(select first 1 x.email from admins x where x.license=a.license) as EMAILUSER,a.MULTI,a.NOMRED,a.license "
				+ " from belderix a "
				+ " left join servidor b on a.cdservidor = b.cdservidor "
				+ " Where ((coalesce(a.license,'')>'') and (a.license=@COD)) or ((coalesce(a.license2,'')>'') and (a.license2=@COD))"
				+ " order by a.orden";

				FirebirdSql.Data.FirebirdClient.FbCommand comando = new FirebirdSql.Data.FirebirdClient.FbCommand(sServidores, fConnection);

				comando.Parameters.Add("@COD", sLicense);

				FirebirdSql.Data.FirebirdClient.FbDataReader drServidores = comando.ExecuteReader();
				if (drServidores.HasRows)
				{
					DataTable dtServidores = new DataTable();
					dtServidores.Load(drServidores);
					if (dtServidores.Rows.Count > 0)
					{
						try
						{
							int iCont = 0;


							foreach (DataRow dr in dtServidores.Rows)
							{
								iCont++;
								sEmailUser = dr["EMAILUSER"].ToString();
								sImageLink = dr["IMAGELINK"].ToString();
								sServer = dr["SERVIDOR"].ToString();
								// pnInicio is hidden on every row and shown again only for row 2,
								// so it stays visible only when the second row is the last one
								// processed.
								pnInicio.Visible = false;
								rdp1.SendToBack();
								if (iCont == 1)
								{
									sLicenseUser = dr["LICENSE"].ToString();
									sServerDB = dr["SERVIDORDB"].ToString();
									sPassDB = dr["PASSBD"].ToString();
									sBaseCliente = dr["BDCLIENTE"].ToString();
									sServerDB1 = dr["SERVIDORDB"].ToString();
									sPassDB1 = dr["PASSBD"].ToString();
									sBaseCliente1 = dr["BDCLIENTE"].ToString();
									this.Text = "BeldeRix - " + dr["GABINETE"].ToString();

									// An existing session is dropped before its settings are
									// changed.
									if (rdp.Connected > 0)
									{
										rdp.Disconnect();
									}

									// User name, server and, through the non-scriptable interface
									// this control type exposes, the clear-text password from
									// PASUSU are set before Connect.
									rdp.UserName = dr["NOMUSU"].ToString();
									rdp.Server = sServer;
									sEscritorio1 = "BeldeRix - " + dr["GABINETE"].ToString();

									((MSTSCLib.IMsTscNonScriptable)rdp.GetOcx()).ClearTextPassword = dr["PASUSU"].ToString();

									// Drive redirection is on, printer redirection off, and the
									// port comes from PUERTO, which must be numeric or Convert
									// throws into the catch below.
									MSTSCLib.IMsRdpClient2 unsecuredSettings = (MSTSCLib.IMsRdpClient2)rdp.GetOcx();
									unsecuredSettings.AdvancedSettings2.RedirectDrives = true; //CD-ROM as well as hd drives
									unsecuredSettings.AdvancedSettings2.RedirectPrinters = false; //laser printer
									unsecuredSettings.AdvancedSettings2.RDPPort = Convert.ToInt32(dr["PUERTO"].ToString());

									// Connect starts the session; OnConnected clears blCambioCon
									// and OnLoginComplete starts timer1, which reveals the desktop
									// and enables the watchers.
									rdp.Connect();
									sGabinete = this.Text;
									btnMensajes.Text = dr["NOMRED"].ToString();
								}
								else if (iCont == 2)
								{
									sServerDB2 = dr["SERVIDORDB"].ToString();
									sPassDB2 = dr["PASSBD"].ToString();
									sBaseCliente2 = dr["BDCLIENTE"].ToString();
									sEscritorio2 = "BeldeRix - " + dr["GABINETE"].ToString();
									pnInicio.Visible = true;
									this.pnInicio.BringToFront();
									// Top −4 leaves a strip of the 13-pixel switch icon visible;
									// hovering over it opens the menu.
									this.pnInicio.Top = -4;

									if (rdp1.Connected > 0)
									{
										rdp1.Disconnect();
									}

									// Row 2 mirrors row 1 for rdp1; its password is read from
									// Rows[1], the same row as dr at this point.
									rdp1.UserName = dr["NOMUSU"].ToString();
									rdp1.Server = sServer;

									((MSTSCLib.IMsTscNonScriptable)rdp1.GetOcx()).ClearTextPassword = dtServidores.Rows[1]["PASUSU"].ToString();

									MSTSCLib.IMsRdpClient2 unsecuredSettings1 = (MSTSCLib.IMsRdpClient2)rdp1.GetOcx();
									unsecuredSettings1.AdvancedSettings2.RedirectDrives = true; //CD-ROM as well as hd drives
									unsecuredSettings1.AdvancedSettings2.RedirectPrinters = false; //laser printer
									unsecuredSettings1.AdvancedSettings2.RDPPort = Convert.ToInt32(dr["PUERTO"].ToString());

									rdp1.Connect();
									btnDocumentos.Text = dr["NOMRED"].ToString();
								};
							}

							// Fetches helper files on a background thread once the rows are
							// processed, using the sLicenseUser set from row 1.
							Thread tCompruebaEXES = new Thread(CompruebaEXES);
							tCompruebaEXES.Start();

						}
						catch (Exception ex)
						{
							if (iEscritorio == 1)
							{
								MessageBox.Show(" Error: " + ex.Message, "No es posible realizar la conexión: " + rdp.Server, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else
							{
								MessageBox.Show(" Error: " + ex.Message, "No es posible realizar la conexión: " + rdp1.Server, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}

						}

					}
					else
					{
						Application.Run(new frmEquipo(""));
					}



				}
				fConnection.Close();
			}
			catch
			{
				// A failure opening the user database or running the query shows a message, opens
				// frmEquipo modally and then closes this form.
				MessageBox.Show("Sin conexión");
				fConnection.Close();
				frmEquipo myForm = new frmEquipo("");
				myForm.ShowDialog();
				this.Close();
			}
		}

		/// <summary>
		/// Fetches the downloads PCDESCARGAS lists for the licence, writes each binary into the
		/// startup folder and records it in descargausu; a row that fails is skipped silently and
		/// not recorded.
		/// </summary>
		public void CompruebaEXES()
		{
			string sPassUsuarios = "YOUR_DB_PASSWORD";

			FirebirdSql.Data.FirebirdClient.FbConnection fConnection = new FirebirdSql.Data.FirebirdClient.FbConnection("User ID=sysdba;Password=" + sPassUsuarios + ";Database=" + System.Configuration.ConfigurationManager.AppSettings["BaseUsuarios"] + ";DataSource=users.clinic.example;Charset=NONE;");
			try
			{
				fConnection.Open();

				string sDescargas = " Select a.CDDESCARGA,a.ARCHIVO,x.BINARY from PCDESCARGAS(@LICENSE) a left join descargas x on x.cddescarga=a.cddescarga ";

				FirebirdSql.Data.FirebirdClient.FbCommand Descargas = new FirebirdSql.Data.FirebirdClient.FbCommand(sDescargas, fConnection);
				Descargas.Parameters.Add("@LICENSE", sLicenseUser);

				FirebirdSql.Data.FirebirdClient.FbDataReader drDescargas = Descargas.ExecuteReader();
				if (drDescargas.HasRows)
				{
					DataTable dtDescargas = new DataTable();
					dtDescargas.Load(drDescargas);

					if (dtDescargas.Rows.Count > 0)
					{
						for (int i = 0; i < dtDescargas.Rows.Count; i++)
						{
							try
							{
								byte[] fotoBytes = (byte[])dtDescargas.Rows[i]["BINARY"];
								// Path.GetFileName drops any folder part of the stored name, so
								// each file lands directly in the startup folder, replacing an
								// existing file of that name.
								string sFichero = Application.StartupPath + "\\" + Path.GetFileName((string)dtDescargas.Rows[i]["ARCHIVO"]);
								if (File.Exists(sFichero))
								{
									File.Delete(sFichero);
								}
								System.IO.FileStream fs = new System.IO.FileStream(sFichero, System.IO.FileMode.Create);
								fs.Write(fotoBytes, 0, fotoBytes.Length);
								fs.Close();

								FirebirdSql.Data.FirebirdClient.FbCommand iDescargaUsu = new FirebirdSql.Data.FirebirdClient.FbCommand("insert into descargausu (license,cddescarga) values (@LICENSE,@CDDESCARGA)", fConnection);
								iDescargaUsu.Parameters.Add("@LICENSE", sLicenseUser);
								iDescargaUsu.Parameters.Add("@CDDESCARGA", dtDescargas.Rows[i]["CDDESCARGA"]);

								iDescargaUsu.ExecuteNonQuery();

							}
							catch (Exception)
							{

							}
						}
					}

				}
				fConnection.Close();
			}
			catch
			{
				MessageBox.Show("No se actualizaron auxiliares");
				fConnection.Close();
			}
		}

		/// <summary>
		/// Fires after login completes, at the default 100 ms interval: hides the splash, shows rdp
		/// and enables the txt, pdf, doc, docx, xls and xlsx watchers.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			pictureBox1.SendToBack();
			pictureBox1.Visible = false;
			rdp.Visible = true;

			this.watcher_pdf.EnableRaisingEvents = true;
			this.watcher_txt.EnableRaisingEvents = true;
			this.watcher_doc.EnableRaisingEvents = true;
			this.watcher_docx.EnableRaisingEvents = true;
			this.watcher_xls.EnableRaisingEvents = true;
			this.watcher_xlsx.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Returns the inner text of the first child named sCampo under the list's first node, or
		/// an empty string when none matches; an empty list makes Item(0) null and the loop throws.
		/// </summary>
		private string CampoXML(XmlNodeList xnl, string sCampo)
		{
			string sCampoRetornaXML = "";

			foreach (XmlNode xn in xnl.Item(0).ChildNodes)
			{
				if (xn.Name == sCampo)
				{
					sCampoRetornaXML = xn.InnerText;
					break;
				}
			}
			return sCampoRetornaXML;
		}

		private void frmMain_KeyUp(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// A successful connection ends any pending server change, so a later disconnect exits
		/// instead of waiting on timer2.
		/// </summary>
		private void rdp_OnConnected_1(object sender, EventArgs e)
		{
			blCambioCon = false;
		}

		/// <summary>
		/// Login completion is the point from which watched files are handled, through timer1.
		/// </summary>
		private void rdp_OnLoginComplete(object sender, EventArgs e)
		{
			timer1.Enabled = true;
		}

		private void button7_Click(object sender, EventArgs e)
		{
			pnServidores.Visible = false;
		}

		/// <summary>
		/// MultiSelect is off, so at most one item passes through the loop; its second column holds
		/// the code, which is trimmed, saved to the registry and made current before blDaleTorete
		/// asks timer2 to reconnect.
		/// </summary>
		private void listView2_DoubleClick(object sender, EventArgs e)
		{
			string sCodx = "";
			ListView.SelectedListViewItemCollection c;
			c = listView2.SelectedItems;
			bool blGo = false;
			foreach (ListViewItem itemx in c)
			{
				sCodx = itemx.SubItems[1].Text;
				ModifyRegistry myRegistry = new ModifyRegistry();
				myRegistry.Write("CODIGO", sCodx.Trim());
				sLicenseUser = sCodx.Trim();
				pnServidores.Visible = false;
				blGo = true;
			}
			if (blGo == true)
			{
				blDaleTorete = true;
			};

		}

		/// <summary>
		/// Polls once a second while a server change is pending; it stops itself before
		/// reconnecting, so ConectaCliente runs once per choice.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (blDaleTorete == true)
			{
				timer2.Enabled = false;
				blDaleTorete = false;
				ConectaCliente(sLicenseUser);
			}
		}

		private void timer3_Tick(object sender, EventArgs e)
		{
		}

		private void rdp1_OnConnecting(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same rule as rdp_OnConnected_1 for the second desktop.
		/// </summary>
		private void rdp1_OnConnected(object sender, EventArgs e)
		{
			blCambioCon = false;
		}

		private void rdp1_OnDisconnected(object sender, AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEvent e)
		{
			this.watcher_pdf.EnableRaisingEvents = false;
			this.watcher_txt.EnableRaisingEvents = false;
			this.watcher_doc.EnableRaisingEvents = false;
			this.watcher_docx.EnableRaisingEvents = false;
			this.watcher_xls.EnableRaisingEvents = false;
			this.watcher_xlsx.EnableRaisingEvents = false;

			if (!blCambioCon)
			{
				if (sCodigo != null)
				{
					Application.Exit();
				}
			}
			else
			{
				timer2.Enabled = true;
			};
		}

		#region Delegados
		public delegate void FinProceso(int icli);
		#endregion

		/// <summary>
		/// Slides the menu up 15 pixels per 5 ms tick and clamps at minus its height: for a
		/// 35-pixel panel, 0, −15, −30, then −35.
		/// </summary>
		private void tmCierraMenuInicio_Tick(object sender, EventArgs e)
		{
			if ((pnMenuInicio.Top - 15) > (pnMenuInicio.Height * -1))
			{
				pnMenuInicio.Top -= 15;
			}
			else
			{
				pnMenuInicio.Top = (pnMenuInicio.Height * -1);
			}
		}

		/// <summary>
		/// One-shot guard started with an open or close animation; after 400 ms it stops all three
		/// timers, wherever the panel has got to.
		/// </summary>
		private void tmControlMenuInicio_Tick(object sender, EventArgs e)
		{
			tmControlMenuInicio.Enabled = false;
			tmAbreMenuInicio.Enabled = false;
			tmCierraMenuInicio.Enabled = false;
		}

		/// <summary>
		/// Slides the menu down 15 pixels per tick and clamps at 0: from −35 it goes −20, −5, then
		/// 0.
		/// </summary>
		private void tmAbreMenuInicio_Tick(object sender, EventArgs e)
		{
			if ((pnMenuInicio.Top + 15) < 0)
			{
				pnMenuInicio.Top += 15;
			}
			else
			{
				pnMenuInicio.Top = 0;
			}
		}

		private void pnInicio_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// One-shot 1000 ms delay before the slow retraction starts.
		/// </summary>
		private void tmIniciaRepliegaMenu_Tick(object sender, EventArgs e)
		{
			tmRepliegaMenu.Enabled = true;
			tmIniciaRepliegaMenu.Enabled = false;
		}

		/// <summary>
		/// Slow retraction of 3 pixels every 50 ms until Top is no longer above minus the height,
		/// then snaps to exactly that and stops; a 35-pixel panel reaches −36 on the twelfth tick
		/// and is set to −35 on the thirteenth.
		/// </summary>
		private void tmRepliegaMenu_Tick(object sender, EventArgs e)
		{
			int iCierra = pnMenuInicio.Height * -1;

			if (pnMenuInicio.Top > iCierra)
			{
				this.pnMenuInicio.Top -= iIntervaloMenuInicio;
			}
			else
			{

				this.tmRepliegaMenu.Enabled = false;
				this.pnMenuInicio.Top = iCierra;
			};
		}

		/// <summary>
		/// Hides the menu at once, without animation.
		/// </summary>
		private void pictureBox2_Click(object sender, EventArgs e)
		{
			pnMenuInicio.Top = (pnMenuInicio.Height * -1);
			pnMenuInicio.SendToBack();
		}

		/// <summary>
		/// Clicking the menu's background hides both desktop controls.
		/// </summary>
		private void pnMenuInicio_Click(object sender, EventArgs e)
		{
			rdp.Visible = false;
			rdp1.Visible = false;
		}

		/// <summary>
		/// Switches to desktop 1: rdp1 is undocked and parked at x = 3000, rdp fills the form, the
		/// first database set becomes active and ConnectionString is rebuilt from it. Bold marks
		/// the active button, and timer4 retracts the menu after 3 s when auto-hide is checked.
		/// </summary>
		private void btnMensajes_Click_1(object sender, EventArgs e)
		{
			iEscritorio = 1;
			rdp1.Dock = DockStyle.None;
			rdp1.Left = 3000;
			rdp.Dock = DockStyle.Fill;
			rdp.Left = 0;
			sServerDB = sServerDB1;
			sBaseCliente = sBaseCliente1;
			sPassDB = sPassDB1;
			ConnectionString = "User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;";

			btnMensajes.Font = new Font("Tahoma", 8, FontStyle.Bold);
			btnDocumentos.Font = new Font("Tahoma", 8, FontStyle.Regular);
			timer4.Enabled = true;
			this.Text = sEscritorio1;
		}

		/// <summary>
		/// Mirror of btnMensajes_Click_1 for desktop 2, rdp1 and the second database set.
		/// </summary>
		private void btnDocumentos_Click(object sender, EventArgs e)
		{
			iEscritorio = 2;
			rdp.Dock = DockStyle.None;

			rdp.Left = 3000;
			rdp1.Dock = DockStyle.Fill;
			rdp1.Left = 0;
			sServerDB = sServerDB2;
			sBaseCliente = sBaseCliente2;
			sPassDB = sPassDB2;
			ConnectionString = "User ID=sysdba;Password=" + sPassDB + ";Database=" + sServerDB + ":" + sBaseCliente + ";DataSource=rds.clinic.example;Charset=NONE;";

			btnMensajes.Font = new Font("Tahoma", 8, FontStyle.Regular);
			btnDocumentos.Font = new Font("Tahoma", 8, FontStyle.Bold);
			timer4.Enabled = true;
			this.Text = sEscritorio2;
		}

		/// <summary>
		/// One-shot 3 s delay: starts the slow retraction only when auto-hide is checked, and
		/// disables itself either way.
		/// </summary>
		private void timer4_Tick(object sender, EventArgs e)
		{
			if (cbOcultar.Checked == true)
			{
				this.tmRepliegaMenu.Enabled = true;
			}
			
			this.timer4.Enabled = false;
		}

		/// <summary>
		/// Toggles the menu when the pointer reaches the switch icon. timer4 is stopped first so a
		/// pending retraction cannot fire mid-toggle; on opening, the panel spans the form width
		/// minus 18 pixels and timer4 restarts the 3 s countdown.
		/// </summary>
		private void pnInicio_MouseEnter(object sender, EventArgs e)
		{
			timer4.Enabled = false;

			if (this.pnMenuInicio.Top != 0)
			{
				this.pnMenuInicio.Top = 0;
				pnMenuInicio.Width = this.Width - 18;
				pnMenuInicio.BringToFront();
				pnMenuInicio.Refresh();
				timer4.Enabled = true;
			}
			else
			{
				this.pnMenuInicio.Top = (pnMenuInicio.Height * -1);
				pnMenuInicio.SendToBack();
			};
		}

		/// <summary>
		/// Checking auto-hide starts the 3 s countdown at once; unchecking leaves the menu where it
		/// is, and timer4 still stops itself without retracting.
		/// </summary>
		private void cbOcultar_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cbOcultar.Checked == true)
			{
				this.timer4.Enabled = true;
			}
		}
	}
}
