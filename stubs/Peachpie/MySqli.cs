// Stand-in for the PeachPie runtime (Peachpie.Library.MySql.MySqli), which no registry here serves:
// PHP's mysqli over MySqlConnector, with only the members that the site calls.
using System.Collections.Generic;
using System.Globalization;
using MySqlConnector;
using Pchp.Core;

namespace Peachpie.Library.MySql.MySqli
{
	public class mysqli
	{
		readonly MySqlConnection _connection;

		/// <summary>Connects at once; a failure is left in <see cref="connect_error"/>.</summary>
		public mysqli(Context ctx, string host, string username, string passwd, string dbname, int port, string socket, int flags)
		{
			var settings = new MySqlConnectionStringBuilder
			{
				Server = host,
				UserID = username,
				Password = passwd,
				Database = dbname,
				Port = port > 0 ? (uint)port : 3306,
			};
			_connection = new MySqlConnection(settings.ConnectionString);
			try
			{
				_connection.Open();
			}
			catch (MySqlException e)
			{
				connect_error = e.Message;
			}
		}

		public string connect_error { get; }

		public string error { get; internal set; } = "";

		/// <summary>A mysqli_result for a statement that gives rows, else true; false on an error.</summary>
		public PhpValue query(string query) => Run(new MySqlCommand(query, _connection));

		/// <summary>A statement whose values stand as ? and are bound by <see cref="mysqli_stmt.bind_param"/>.</summary>
		public mysqli_stmt prepare(string query) => new mysqli_stmt(this, new MySqlCommand(query, _connection));

		public string real_escape_string(string str) => MySqlHelper.EscapeString(str);

		public bool close()
		{
			_connection.Close();
			return true;
		}

		internal PhpValue Run(MySqlCommand command)
		{
			try
			{
				using var reader = command.ExecuteReader();
				error = "";
				return reader.FieldCount == 0 ? PhpValue.True : PhpValue.FromClass(new mysqli_result(reader));
			}
			catch (MySqlException e)
			{
				error = e.Message;
				return false;
			}
		}
	}

	public class mysqli_stmt
	{
		readonly mysqli _mysqli;
		readonly MySqlCommand _command;
		PhpValue _result;

		internal mysqli_stmt(mysqli mysqli, MySqlCommand command) { _mysqli = mysqli; _command = command; }

		/// <summary>Binds the values to the ? in their order; each is sent as a string, as the type letters "s" say.</summary>
		public bool bind_param(string types, params PhpValue[] vars)
		{
			foreach (var value in vars) _command.Parameters.Add(new MySqlParameter { Value = value.ToString() });
			return true;
		}

		public bool execute()
		{
			_result = _mysqli.Run(_command);
			return _result.ToBoolean();
		}

		public mysqli_result get_result() => _result.Object as mysqli_result;
	}

	public class mysqli_result
	{
		readonly List<PhpArray> _rows = new List<PhpArray>();
		int _next;

		internal mysqli_result(MySqlDataReader reader)
		{
			while (reader.Read())
			{
				var row = new PhpArray();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					row.SetItemValue(new IntStringKey(reader.GetName(i)), reader.IsDBNull(i) ? PhpValue.Null : (PhpValue)System.Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
				}
				_rows.Add(row);
			}
		}

		public int num_rows => _rows.Count;

		/// <summary>The next row keyed by column name, then null.</summary>
		public PhpArray fetch_assoc() => _next < _rows.Count ? _rows[_next++] : null;
	}
}
