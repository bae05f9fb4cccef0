// Stand-in for the Remote Desktop ActiveX control (the COM libraries MSTSCLib and AxMSTSCLib).
// There is no COM and no remote desktop here: the control only keeps the session's settings,
// paints the server, port and user it is connected to, and raises the control's events.
// Its "Cerrar sesión" button is the remote session's own log-off.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MSTSCLib
{
	public interface IMsTscNonScriptable
	{
		string ClearTextPassword { get; set; }
	}

	public interface IMsRdpClientAdvancedSettings
	{
		bool RedirectDrives { get; set; }
		bool RedirectPrinters { get; set; }
		int RDPPort { get; set; }
	}

	public interface IMsRdpClient2
	{
		IMsRdpClientAdvancedSettings AdvancedSettings2 { get; }
	}
}

namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnDisconnectedEvent
	{
		public int discReason;

		public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
		{
			this.discReason = discReason;
		}
	}

	public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);

	public class AxMsTscAxNotSafeForScripting : Control, ISupportInitialize
	{
		class Ocx : MSTSCLib.IMsTscNonScriptable, MSTSCLib.IMsRdpClient2, MSTSCLib.IMsRdpClientAdvancedSettings
		{
			public string ClearTextPassword { get; set; }
			public MSTSCLib.IMsRdpClientAdvancedSettings AdvancedSettings2 { get { return this; } }
			public bool RedirectDrives { get; set; }
			public bool RedirectPrinters { get; set; }
			public int RDPPort { get; set; } = 3389;
		}

		private readonly Ocx ocx = new Ocx();
		private readonly Button btnCerrarSesion = new Button();

		public event EventHandler OnConnecting;
		public event EventHandler OnConnected;
		public event EventHandler OnLoginComplete;
		public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

		public AxMsTscAxNotSafeForScripting()
		{
			BackColor = Color.SteelBlue;
			btnCerrarSesion.Text = "Cerrar sesión";
			btnCerrarSesion.Size = new Size(120, 30);
			btnCerrarSesion.Location = new Point(20, 120);
			btnCerrarSesion.Visible = false;
			btnCerrarSesion.Click += delegate { Disconnect(); };
			Controls.Add(btnCerrarSesion);
		}

		public short Connected { get; private set; }
		public string Server { get; set; }
		public string UserName { get; set; }
		public AxHost.State OcxState { get; set; }

		public object GetOcx()
		{
			return ocx;
		}

		/// <summary>
		/// The ActiveX control raises these events only as the connection to the server advances.
		/// This stub sets Connected to 1 at once, whatever Server holds, and raises all three
		/// events together in one later pass of the message loop.
		/// </summary>
		public void Connect()
		{
			Connected = 1;
			BeginInvoke(new MethodInvoker(delegate
			{
				OnConnecting?.Invoke(this, EventArgs.Empty);
				OnConnected?.Invoke(this, EventArgs.Empty);
				OnLoginComplete?.Invoke(this, EventArgs.Empty);
				btnCerrarSesion.Visible = true;
				Invalidate();
			}));
		}

		public void Disconnect()
		{
			Connected = 0;
			btnCerrarSesion.Visible = false;
			Invalidate();
			OnDisconnected?.Invoke(this, new IMsTscAxEvents_OnDisconnectedEvent(1));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			string sTexto = Connected == 1
				? "Escritorio remoto " + Server + ":" + ocx.RDPPort + "\nUsuario: " + UserName
				: "Sin sesión";
			e.Graphics.DrawString(sTexto, Font, Brushes.White, 20, 60);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
