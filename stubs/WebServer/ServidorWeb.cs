// Stand-in for the maker's web service (lice28006.php and seleccuser28006.php), on this machine.
// lice28006.php?email=E answers the centre codes that admin E holds in ADMINS of the users database,
// one LICENSE|GABINETE|NOMRED row each, joined by '¶'; seleccuser28006.php?id=DOCTOR&cnx=LICENSE&computer=NAME
// records that doctor, centre code and computer as a line in the log and answers the recorded row.
// Use: mono WebServer.exe <prefix, e.g. http://127.0.0.1:8028/> <users database, host:path> <log file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

static class ServidorWeb
{
	static void Main(string[] args)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(args[0]);
		listener.Start();
		while (true)
		{
			HttpListenerContext contexto = listener.GetContext();
			string sRespuesta;
			try
			{
				sRespuesta = Responde(contexto.Request, args[1], args[2]);
			}
			catch (Exception ex)
			{
				contexto.Response.StatusCode = 500;
				sRespuesta = ex.Message;
			}
			byte[] datos = Encoding.UTF8.GetBytes(sRespuesta);
			contexto.Response.ContentType = "text/plain; charset=utf-8";
			contexto.Response.OutputStream.Write(datos, 0, datos.Length);
			contexto.Response.Close();
		}
	}

	static string Responde(HttpListenerRequest peticion, string sBase, string sLog)
	{
		if (peticion.Url.AbsolutePath.EndsWith("/lice28006.php"))
		{
			List<string> filas = new List<string>();
			using (FbConnection fConnection = new FbConnection("User=SYSDBA;Password=YOUR_DB_PASSWORD;Database=" + sBase + ";Charset=NONE;Pooling=false;"))
			{
				fConnection.Open();
				FbCommand comando = new FbCommand("select a.LICENSE,"
					+ " (select first 1 b.GABINETE from BELDERIX b where b.LICENSE = a.LICENSE order by b.ORDEN) as GABINETE,"
					+ " (select first 1 b.NOMRED from BELDERIX b where b.LICENSE = a.LICENSE order by b.ORDEN) as NOMRED"
					+ " from ADMINS a where a.EMAIL = @EMAIL order by a.LICENSE", fConnection);
				comando.Parameters.Add("@EMAIL", peticion.QueryString["email"]);
				using (FbDataReader dr = comando.ExecuteReader())
				{
					while (dr.Read())
					{
						filas.Add(dr["LICENSE"] + "|" + dr["GABINETE"] + "|" + dr["NOMRED"]);
					}
				}
			}
			return string.Join("¶", filas);
		}
		if (peticion.Url.AbsolutePath.EndsWith("/seleccuser28006.php"))
		{
			string sFila = peticion.QueryString["id"] + "|" + peticion.QueryString["cnx"] + "|" + peticion.QueryString["computer"];
			File.AppendAllText(sLog, sFila + Environment.NewLine);
			return sFila;
		}
		throw new FileNotFoundException(peticion.Url.AbsolutePath);
	}
}
