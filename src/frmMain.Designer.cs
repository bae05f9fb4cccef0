namespace OftaCon
{
	partial class frmMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.panel1 = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.lbCentro = new System.Windows.Forms.Label();
			this.cbPrevio = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
			this.pnServidores = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.listView2 = new System.Windows.Forms.ListView();
			this.panel10 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.button7 = new System.Windows.Forms.Button();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.pnMenuInicio = new System.Windows.Forms.Panel();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.cbOcultar = new System.Windows.Forms.CheckBox();
			this.btnDocumentos = new System.Windows.Forms.Button();
			this.btnMensajes = new System.Windows.Forms.Button();
			this.lbMensaje = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbUserName = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pnInicio = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tmCierraMenuInicio = new System.Windows.Forms.Timer(this.components);
			this.tmControlMenuInicio = new System.Windows.Forms.Timer(this.components);
			this.tmAbreMenuInicio = new System.Windows.Forms.Timer(this.components);
			this.tmIniciaRepliegaMenu = new System.Windows.Forms.Timer(this.components);
			this.tmRepliegaMenu = new System.Windows.Forms.Timer(this.components);
			this.timer4 = new System.Windows.Forms.Timer(this.components);
			this.rdp1 = new AxMSTSCLib.AxMsTscAxNotSafeForScripting();
			this.rdp = new AxMSTSCLib.AxMsTscAxNotSafeForScripting();
			this.panel1.SuspendLayout();
			this.pnServidores.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			this.pnMenuInicio.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnInicio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rdp1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rdp)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.lbCentro);
			this.panel1.Controls.Add(this.cbPrevio);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 662);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 68);
			this.panel1.TabIndex = 10;
			this.panel1.Visible = false;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(295, 17);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 20;
			this.button3.Text = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// lbCentro
			// 
			this.lbCentro.AutoSize = true;
			this.lbCentro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCentro.Location = new System.Drawing.Point(90, 15);
			this.lbCentro.Name = "lbCentro";
			this.lbCentro.Size = new System.Drawing.Size(46, 17);
			this.lbCentro.TabIndex = 18;
			this.lbCentro.Text = "label4";
			// 
			// cbPrevio
			// 
			this.cbPrevio.AutoSize = true;
			this.cbPrevio.Checked = true;
			this.cbPrevio.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPrevio.Location = new System.Drawing.Point(28, 45);
			this.cbPrevio.Name = "cbPrevio";
			this.cbPrevio.Size = new System.Drawing.Size(56, 17);
			this.cbPrevio.TabIndex = 17;
			this.cbPrevio.Text = "Previo";
			this.cbPrevio.UseVisualStyleBackColor = true;
			this.cbPrevio.Visible = false;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(760, 39);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 10;
			this.button2.Text = "Disconnect";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(679, 39);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 9;
			this.button1.Text = "Connect";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 19;
			this.label1.Text = "Conexión:";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Multiselect = true;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// openFileDialog2
			// 
			this.openFileDialog2.DefaultExt = "pdf";
			this.openFileDialog2.Filter = "Archivos PDF|*.pdf";
			// 
			// openFileDialog3
			// 
			this.openFileDialog3.DefaultExt = "pdf";
			this.openFileDialog3.Filter = "Archivos Word|*.doc";
			// 
			// pnServidores
			// 
			this.pnServidores.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnServidores.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnServidores.Controls.Add(this.panel9);
			this.pnServidores.Controls.Add(this.panel10);
			this.pnServidores.Location = new System.Drawing.Point(310, 265);
			this.pnServidores.Name = "pnServidores";
			this.pnServidores.Size = new System.Drawing.Size(371, 245);
			this.pnServidores.TabIndex = 36;
			this.pnServidores.Visible = false;
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.listView2);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel9.Location = new System.Drawing.Point(0, 40);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(369, 203);
			this.panel9.TabIndex = 27;
			// 
			// listView2
			// 
			this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listView2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.listView2.FullRowSelect = true;
			this.listView2.GridLines = true;
			this.listView2.Location = new System.Drawing.Point(0, 0);
			this.listView2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.listView2.MultiSelect = false;
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(369, 203);
			this.listView2.TabIndex = 26;
			this.listView2.UseCompatibleStateImageBehavior = false;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.label2);
			this.panel10.Controls.Add(this.button7);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Location = new System.Drawing.Point(0, 0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(369, 40);
			this.panel10.TabIndex = 26;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(117, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Conexiones disponibles";
			// 
			// button7
			// 
			this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button7.ForeColor = System.Drawing.Color.Gray;
			this.button7.Location = new System.Drawing.Point(337, 8);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(21, 21);
			this.button7.TabIndex = 0;
			this.button7.Text = "x";
			this.button7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// timer2
			// 
			this.timer2.Interval = 1000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// timer3
			// 
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// 
			// pnMenuInicio
			// 
			this.pnMenuInicio.BackColor = System.Drawing.Color.White;
			this.pnMenuInicio.Controls.Add(this.button4);
			this.pnMenuInicio.Controls.Add(this.button5);
			this.pnMenuInicio.Controls.Add(this.cbOcultar);
			this.pnMenuInicio.Controls.Add(this.btnDocumentos);
			this.pnMenuInicio.Controls.Add(this.btnMensajes);
			this.pnMenuInicio.Controls.Add(this.lbMensaje);
			this.pnMenuInicio.Controls.Add(this.panel2);
			this.pnMenuInicio.Controls.Add(this.panel4);
			this.pnMenuInicio.Location = new System.Drawing.Point(0, 0);
			this.pnMenuInicio.Name = "pnMenuInicio";
			this.pnMenuInicio.Size = new System.Drawing.Size(1006, 35);
			this.pnMenuInicio.TabIndex = 39;
			this.pnMenuInicio.Click += new System.EventHandler(this.pnMenuInicio_Click);
			// 
			// button4
			// 
			this.button4.Dock = System.Windows.Forms.DockStyle.Right;
			this.button4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button4.Location = new System.Drawing.Point(720, 0);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(67, 35);
			this.button4.TabIndex = 37;
			this.button4.Text = "1";
			this.button4.UseVisualStyleBackColor = true;
			// 
			// button5
			// 
			this.button5.Dock = System.Windows.Forms.DockStyle.Right;
			this.button5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button5.Location = new System.Drawing.Point(787, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(67, 35);
			this.button5.TabIndex = 36;
			this.button5.Text = "2";
			this.button5.UseVisualStyleBackColor = true;
			// 
			// cbOcultar
			// 
			this.cbOcultar.AutoSize = true;
			this.cbOcultar.Checked = true;
			this.cbOcultar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOcultar.Location = new System.Drawing.Point(268, 12);
			this.cbOcultar.Name = "cbOcultar";
			this.cbOcultar.Size = new System.Drawing.Size(144, 17);
			this.cbOcultar.TabIndex = 35;
			this.cbOcultar.Text = "Ocultar automáticamente";
			this.cbOcultar.UseVisualStyleBackColor = true;
			this.cbOcultar.CheckedChanged += new System.EventHandler(this.cbOcultar_CheckedChanged);
			// 
			// btnDocumentos
			// 
			this.btnDocumentos.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnDocumentos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDocumentos.Location = new System.Drawing.Point(115, 0);
			this.btnDocumentos.Name = "btnDocumentos";
			this.btnDocumentos.Size = new System.Drawing.Size(115, 35);
			this.btnDocumentos.TabIndex = 34;
			this.btnDocumentos.Text = "button4";
			this.btnDocumentos.UseVisualStyleBackColor = true;
			this.btnDocumentos.Click += new System.EventHandler(this.btnDocumentos_Click);
			// 
			// btnMensajes
			// 
			this.btnMensajes.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMensajes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMensajes.Location = new System.Drawing.Point(0, 0);
			this.btnMensajes.Name = "btnMensajes";
			this.btnMensajes.Size = new System.Drawing.Size(115, 35);
			this.btnMensajes.TabIndex = 33;
			this.btnMensajes.Text = "button4";
			this.btnMensajes.UseVisualStyleBackColor = true;
			this.btnMensajes.Click += new System.EventHandler(this.btnMensajes_Click_1);
			// 
			// lbMensaje
			// 
			this.lbMensaje.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbMensaje.Location = new System.Drawing.Point(0, 0);
			this.lbMensaje.Name = "lbMensaje";
			this.lbMensaje.Size = new System.Drawing.Size(854, 35);
			this.lbMensaje.TabIndex = 30;
			this.lbMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbMensaje.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lbUserName);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(854, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(115, 35);
			this.panel2.TabIndex = 27;
			// 
			// lbUserName
			// 
			this.lbUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbUserName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lbUserName.Location = new System.Drawing.Point(0, 0);
			this.lbUserName.Name = "lbUserName";
			this.lbUserName.Size = new System.Drawing.Size(115, 35);
			this.lbUserName.TabIndex = 26;
			this.lbUserName.Text = "label2";
			this.lbUserName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbUserName.Visible = false;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.pictureBox2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel4.Location = new System.Drawing.Point(969, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(37, 35);
			this.panel4.TabIndex = 22;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox2.Image = global::OftaCon.Properties.Resources.cancel;
			this.pictureBox2.Location = new System.Drawing.Point(0, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(29, 35);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pnInicio
			// 
			this.pnInicio.BackColor = System.Drawing.Color.Transparent;
			this.pnInicio.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnInicio.Image = global::OftaCon.Properties.Resources.desplegar;
			this.pnInicio.Location = new System.Drawing.Point(4, 0);
			this.pnInicio.Name = "pnInicio";
			this.pnInicio.Size = new System.Drawing.Size(15, 13);
			this.pnInicio.TabIndex = 38;
			this.pnInicio.TabStop = false;
			this.pnInicio.Click += new System.EventHandler(this.pnInicio_Click);
			this.pnInicio.MouseEnter += new System.EventHandler(this.pnInicio_MouseEnter);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = global::OftaCon.Properties.Resources.oftacon1;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(1008, 730);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// tmCierraMenuInicio
			// 
			this.tmCierraMenuInicio.Interval = 5;
			this.tmCierraMenuInicio.Tick += new System.EventHandler(this.tmCierraMenuInicio_Tick);
			// 
			// tmControlMenuInicio
			// 
			this.tmControlMenuInicio.Interval = 400;
			this.tmControlMenuInicio.Tick += new System.EventHandler(this.tmControlMenuInicio_Tick);
			// 
			// tmAbreMenuInicio
			// 
			this.tmAbreMenuInicio.Interval = 5;
			this.tmAbreMenuInicio.Tick += new System.EventHandler(this.tmAbreMenuInicio_Tick);
			// 
			// tmIniciaRepliegaMenu
			// 
			this.tmIniciaRepliegaMenu.Interval = 1000;
			this.tmIniciaRepliegaMenu.Tick += new System.EventHandler(this.tmIniciaRepliegaMenu_Tick);
			// 
			// tmRepliegaMenu
			// 
			this.tmRepliegaMenu.Interval = 50;
			this.tmRepliegaMenu.Tick += new System.EventHandler(this.tmRepliegaMenu_Tick);
			// 
			// timer4
			// 
			this.timer4.Interval = 3000;
			this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
			// 
			// rdp1
			// 
			this.rdp1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdp1.Enabled = true;
			this.rdp1.Location = new System.Drawing.Point(0, 0);
			this.rdp1.Name = "rdp1";
			this.rdp1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rdp1.OcxState")));
			this.rdp1.Size = new System.Drawing.Size(1008, 730);
			this.rdp1.TabIndex = 37;
			this.rdp1.OnConnecting += new System.EventHandler(this.rdp1_OnConnecting);
			this.rdp1.OnConnected += new System.EventHandler(this.rdp1_OnConnected);
			this.rdp1.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(this.rdp1_OnDisconnected);
			// 
			// rdp
			// 
			this.rdp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdp.Enabled = true;
			this.rdp.Location = new System.Drawing.Point(0, 0);
			this.rdp.Name = "rdp";
			this.rdp.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rdp.OcxState")));
			this.rdp.Size = new System.Drawing.Size(1008, 730);
			this.rdp.TabIndex = 20;
			this.rdp.OnConnecting += new System.EventHandler(this.rdp_OnConnecting);
			this.rdp.OnConnected += new System.EventHandler(this.rdp_OnConnected_1);
			this.rdp.OnLoginComplete += new System.EventHandler(this.rdp_OnLoginComplete);
			this.rdp.OnDisconnected += new AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler(this.rdp_OnDisconnected);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1008, 730);
			this.Controls.Add(this.pnInicio);
			this.Controls.Add(this.pnMenuInicio);
			this.Controls.Add(this.pnServidores);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.rdp);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.rdp1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BeldeRix";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnServidores.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.pnMenuInicio.ResumeLayout(false);
			this.pnMenuInicio.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnInicio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdp1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdp)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox cbPrevio;
		private System.Windows.Forms.Label lbCentro;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Timer timer1;
		private AxMSTSCLib.AxMsTscAxNotSafeForScripting rdp;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.OpenFileDialog openFileDialog3;
		private System.Windows.Forms.Panel pnServidores;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Timer timer3;
		private AxMSTSCLib.AxMsTscAxNotSafeForScripting rdp1;
		private System.Windows.Forms.PictureBox pnInicio;
		private System.Windows.Forms.Panel pnMenuInicio;
		public System.Windows.Forms.Label lbMensaje;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lbUserName;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Timer tmCierraMenuInicio;
		private System.Windows.Forms.Timer tmControlMenuInicio;
		private System.Windows.Forms.Timer tmAbreMenuInicio;
		private System.Windows.Forms.Timer tmIniciaRepliegaMenu;
		private System.Windows.Forms.Timer tmRepliegaMenu;
		private System.Windows.Forms.Button btnDocumentos;
		private System.Windows.Forms.Button btnMensajes;
		private System.Windows.Forms.Timer timer4;
		private System.Windows.Forms.CheckBox cbOcultar;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
	}
}
