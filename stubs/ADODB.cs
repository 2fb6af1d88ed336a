// Stand-in for the ADODB COM interop assembly, which is not available: connections, recordsets and
// commands over SQLite (Mono.Data.Sqlite). The connection string's Data Source names the database
// file; Jet's CDbl is added so that both SQL dialects the wizard sends run.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace ADODB
{
	public enum CursorTypeEnum { adOpenDynamic = 2 }
	public enum LockTypeEnum { adLockOptimistic = 3 }
	public enum CommandTypeEnum { adCmdText = 1 }
	public enum DataTypeEnum { adVarWChar = 202 }
	public enum ParameterDirectionEnum { adParamInput = 1 }
	public enum ObjectStateEnum { adStateClosed = 0, adStateOpen = 1 }

	public class Connection
	{
		internal SqliteConnection _Connection;

		/// <summary>
		/// Only Data Source is taken from the connection string; userId, password and options are
		/// ignored, whereas ADO hands them, with the whole string, to its provider.
		/// </summary>
		public void Open(string connectionString, string userId, string password, int options)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			SqliteFunction.RegisterFunction(typeof(CDbl));
			_Connection = new SqliteConnection("Data Source=" + builder["Data Source"]);
			_Connection.Open();
		}

		public void Close()
		{
			_Connection.Dispose();
			_Connection = null;
		}

		public int State
		{
			get { return (int) (_Connection == null ? ObjectStateEnum.adStateClosed : ObjectStateEnum.adStateOpen); }
		}
	}

	public class ConnectionClass : Connection
	{
	}

	/// <summary>
	/// Jet's CDbl: a date becomes its OLE Automation number, anything else a double.
	/// </summary>
	[SqliteFunction(Name = "CDbl", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class CDbl : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			DateTime date;
			if (args[0] is DateTime)
				return ((DateTime) args[0]).ToOADate();
			if (DateTime.TryParse(Convert.ToString(args[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return date.ToOADate();
			return Convert.ToDouble(args[0], CultureInfo.InvariantCulture);
		}
	}

	public class Parameter
	{
		internal object _Value;
	}

	public class Parameters
	{
		internal List<Parameter> _List = new List<Parameter>();

		public void Append(object parameter)
		{
			_List.Add((Parameter) parameter);
		}
	}

	public class Command
	{
		private Parameters _Parameters = new Parameters();

		public Connection ActiveConnection { get; set; }
		public string CommandText { get; set; }
		public CommandTypeEnum CommandType { get; set; }

		public Parameters Parameters
		{
			get { return _Parameters; }
		}

		/// <summary>
		/// Name, type, direction and size are dropped, unlike ADO, which keeps them on the
		/// Parameter; Recordset.Open binds each value as an unnamed string parameter.
		/// </summary>
		public Parameter CreateParameter(string name, DataTypeEnum type, ParameterDirectionEnum direction, int size, object value)
		{
			Parameter parameter = new Parameter();
			parameter._Value = value;
			return parameter;
		}
	}

	public class CommandClass : Command
	{
	}

	public class Field
	{
		internal object _Value;

		public object Value
		{
			get { return _Value; }
		}
	}

	public class Fields
	{
		internal Dictionary<string, object> _Row;

		/// <summary>
		/// Only a string name works here; ADO's Fields also accepts a column number, which this
		/// cast rejects.
		/// </summary>
		public Field this[object name]
		{
			get
			{
				Field field = new Field();
				field._Value = _Row[(string) name];
				return field;
			}
		}
	}

	/// <summary>
	/// Reads the whole result when opened; MoveFirst on an empty result throws, as ADO does.
	/// </summary>
	public class Recordset
	{
		private List<Dictionary<string, object>> _Rows = new List<Dictionary<string, object>>();
		private int _Position;
		private ObjectStateEnum _State = ObjectStateEnum.adStateClosed;

		public void Open(object source, object activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, int options)
		{
			SqliteCommand command = new SqliteCommand();
			Command adoCommand = source as Command;
			if (adoCommand != null)
			{
				command.Connection = adoCommand.ActiveConnection._Connection;
				command.CommandText = adoCommand.CommandText;
				foreach (Parameter parameter in adoCommand.Parameters._List)
					command.Parameters.Add(new SqliteParameter(DbType.String, parameter._Value));
			}
			else
			{
				command.Connection = ((Connection) activeConnection)._Connection;
				command.CommandText = (string) source;
			}
			using (IDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
					for (int i = 0; i < reader.FieldCount; i++)
						row[reader.GetName(i)] = reader.GetValue(i);
					_Rows.Add(row);
				}
			}
			// A command left undisposed keeps its connection's database file open.
			command.Dispose();
			_Position = 0;
			_State = ObjectStateEnum.adStateOpen;
		}

		public int State
		{
			get { return (int) _State; }
		}

		public bool EOF
		{
			get { return _Position >= _Rows.Count; }
		}

		public void MoveFirst()
		{
			if (_Rows.Count == 0)
				throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
			_Position = 0;
		}

		public void MoveNext()
		{
			// ADO raises an error on MoveNext when EOF is already true; this stub just advances.
			_Position++;
		}

		public void Close()
		{
			_Rows.Clear();
			_State = ObjectStateEnum.adStateClosed;
		}

		public Fields Fields
		{
			get
			{
				Fields fields = new Fields();
				fields._Row = _Rows[_Position];
				return fields;
			}
		}
	}

	public class RecordsetClass : Recordset
	{
	}
}
