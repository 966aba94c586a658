// Stand-in for System.Data.OleDb with the Jet OLE DB provider and its Access file, which are not on
// these machines (and Mono's OleDb is not implemented). Only the members the program calls are here;
// the SQL is handed on, unchanged, to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Opens the SQLite file named by the connection string's Data Source, looked up by its file
	/// name in the program's folder; a missing file is created from Northwind.sql beside it.
	/// </summary>
	public class OleDbConnection
	{
		internal SqliteConnection connection;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder=new DbConnectionStringBuilder();
			builder.ConnectionString=connectionString;
			string dataSource=(string)builder["Data Source"];
			string folder=AppDomain.CurrentDomain.BaseDirectory;
			string path=Path.Combine(folder,dataSource.Substring(dataSource.LastIndexOfAny(new char[] {'\\','/'})+1));
			bool create=!File.Exists(path);
			connection=new SqliteConnection("Data Source="+path);
			if (create)
			{
				connection.Open();
				new SqliteCommand(File.ReadAllText(Path.Combine(folder,"Northwind.sql")),connection).ExecuteNonQuery();
				connection.Close();
			}
		}

		public ConnectionState State
		{
			get { return connection.State; }
		}

		public void Open()
		{
			connection.Open();
		}

		public void Close()
		{
			connection.Close();
		}
	}

	public class OleDbDataAdapter
	{
		private SqliteCommand selectCommand;

		public OleDbDataAdapter(string sql,OleDbConnection conn)
		{
			selectCommand=new SqliteCommand(sql,conn.connection);
		}

		/// <summary>
		/// Like OLE DB, Mono.Data.Sqlite binds each ? by position, whatever name a parameter has.
		/// </summary>
		public SqliteCommand SelectCommand
		{
			get { return selectCommand; }
		}

		/// <summary>
		/// Opens the connection when it is closed and leaves it as it was found.
		/// </summary>
		public int Fill(DataSet dataSet,string srcTable)
		{
			return new SqliteDataAdapter(selectCommand).Fill(dataSet,srcTable);
		}
	}
}
