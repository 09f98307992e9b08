using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GamersStore.Tests
{
	/// <summary>The real Program over HTTP, and the MariaDB that db/start.sh prepared.</summary>
	public class Site : WebApplicationFactory<Program>
	{
		/// <summary>A client that keeps its cookies and, unless told not to, follows redirects, as a browser does.</summary>
		public HttpClient Browser(bool followRedirects = true) => CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = followRedirects });

		public static Task<HttpResponseMessage> Post(HttpClient browser, string page, params (string Name, string Value)[] fields)
			=> browser.PostAsync(page, new FormUrlEncodedContent(fields.Select(field => new KeyValuePair<string, string>(field.Name, field.Value))));

		/// <summary>The page the browser ended on, after redirects.</summary>
		public static string PathOf(HttpResponseMessage response) => response.RequestMessage.RequestUri.AbsolutePath;

		public static string Unique(string prefix) => prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

		/// <summary>Runs one SQL statement with @p0, @p1… as parameters and gives back its first value.</summary>
		public static async Task<object> Sql(string database, string sql, params object[] values)
		{
			await using var connection = new MySqlConnection($"Server=localhost;User ID=root;Password=;Database={database}");
			await connection.OpenAsync();
			await using var command = new MySqlCommand(sql, connection);
			foreach (var (value, i) in values.Select((value, i) => (value, i))) command.Parameters.AddWithValue("@p" + i, value);
			return await command.ExecuteScalarAsync();
		}
	}
}
