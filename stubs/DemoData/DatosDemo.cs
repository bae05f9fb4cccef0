// Demo data, not part of the program: creates on the local Firebird server the central users
// database and two clinic databases from db/*.sql and fills them with one demo centre (1001, two
// desktops on two clinic databases), a second centre (1002) of the same admin, a patient with a
// photo in each clinic database and one pending download.
// Use: mono DemoData.exe <data folder> <db folder of the checkout> <IMAGELINK path> [file prefix]
using System.IO;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;

public static class DatosDemo
{
	public const string Clave = "YOUR_DB_PASSWORD";
	public const string Email = "admin@clinica.test";

	static void Main(string[] args)
	{
		Crea(args[0], args[1], args[2], args.Length > 3 ? args[3] : "");
	}

	public static string Conexion(string sBase)
	{
		return "User=SYSDBA;Password=" + Clave + ";Database=localhost:" + sBase + ";Charset=NONE;";
	}

	public static void Crea(string sCarpeta, string sSql, string sImageLink, string sPrefijo)
	{
		string sUsuarios = Path.Combine(sCarpeta, sPrefijo + "usuarios.fdb");
		string sCliente1 = Path.Combine(sCarpeta, sPrefijo + "cliente1.fdb");
		string sCliente2 = Path.Combine(sCarpeta, sPrefijo + "cliente2.fdb");
		CreaBase(sUsuarios, Path.Combine(sSql, "usuarios.sql"));
		CreaBase(sCliente1, Path.Combine(sSql, "cliente.sql"));
		CreaBase(sCliente2, Path.Combine(sSql, "cliente.sql"));

		string sInsServidor = "insert into SERVIDOR (CDSERVIDOR,BD,SERVER,PUERTO,PASSBD) values (@p0,@p1,@p2,@p3,@p4)";
		Ejecuta(sUsuarios, sInsServidor, 1, sCliente1, "localhost", 3389, Clave);
		Ejecuta(sUsuarios, sInsServidor, 2, sCliente2, "localhost", 3390, Clave);
		string sInsBelderix = "insert into BELDERIX (LICENSE,ORDEN,CDSERVIDOR,IMAGELINK,NOMUSU,PASUSU,SERVIDOR,GABINETE,MULTI,NOMRED) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
		Ejecuta(sUsuarios, sInsBelderix, "1001", 1, 1, sImageLink, "recepcion", "clave-recepcion", "rds1.clinic.example", "Clinica Demo", "T", "Consulta");
		Ejecuta(sUsuarios, sInsBelderix, "1001", 2, 2, sImageLink, "documentos", "clave-documentos", "rds2.clinic.example", "Clinica Demo", "T", "Documentos");
		Ejecuta(sUsuarios, sInsBelderix, "1002", 1, 2, sImageLink, "norte", "clave-norte", "rds3.clinic.example", "Clinica Norte", "F", "Norte");
		Ejecuta(sUsuarios, "insert into ADMINS (EMAIL,LICENSE) values (@p0,@p1)", Email, "1001");
		Ejecuta(sUsuarios, "insert into ADMINS (EMAIL,LICENSE) values (@p0,@p1)", Email, "1002");
		Ejecuta(sUsuarios, "insert into DESCARGAS (CDDESCARGA,ARCHIVO,BINARY) values (@p0,@p1,@p2)", 1, "auxiliar.txt", Encoding.ASCII.GetBytes("Archivo auxiliar del centro"));

		string sInsCliente = "insert into ALMCLIEN (CDCLIENTE,NOMBREPILA,APELLIDOS,FOTO) values (@p0,@p1,@p2,@p3)";
		Ejecuta(sCliente1, sInsCliente, 1, "Ana", "Garcia Lopez", Encoding.ASCII.GetBytes("foto de Ana"));
		Ejecuta(sCliente2, sInsCliente, 1, "Luis", "Martin Ruiz", Encoding.ASCII.GetBytes("foto de Luis"));
		Ejecuta(sCliente1, "insert into DOCUMENTOS (CDDOCUMENTO) values (@p0)", 1);
		Ejecuta(sCliente1, "insert into ELOTE (CDLOTE) values (@p0)", 1);
	}

	static void CreaBase(string sBase, string sScript)
	{
		FbConnection.ClearAllPools();
		FbConnection.CreateDatabase(Conexion(sBase), 8192, true, true);
		FbScript script = new FbScript(File.ReadAllText(sScript));
		script.Parse();
		using (FbConnection fConnection = new FbConnection(Conexion(sBase)))
		{
			FbBatchExecution lote = new FbBatchExecution(fConnection);
			lote.AppendSqlStatements(script);
			lote.Execute();
		}
	}

	public static object Ejecuta(string sBase, string sSql, params object[] valores)
	{
		using (FbConnection fConnection = new FbConnection(Conexion(sBase)))
		{
			fConnection.Open();
			FbCommand comando = new FbCommand(sSql, fConnection);
			for (int i = 0; i < valores.Length; i++)
			{
				comando.Parameters.Add("@p" + i, valores[i]);
			}
			return comando.ExecuteScalar();
		}
	}
}
