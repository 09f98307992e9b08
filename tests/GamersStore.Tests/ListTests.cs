/*
 * Checks that the public ps4 and ps5 lists show a game inserted straight into the gry database.
 * The title contains "&", which the page must print escaped.
 */
using System.Threading.Tasks;
using Xunit;

namespace GamersStore.Tests
{
	public class ListTests : IClassFixture<Site>
	{
		readonly Site _site;

		public ListTests(Site site) { _site = site; }

		[Theory]
		[InlineData("ps4")]
		[InlineData("ps5")]
		public async Task PublicListShowsTheGamesInGry(string table)
		{
			var title = Site.Unique("Wiedźmin & Syn");
			// The row goes in directly with SQL, bypassing the admin form, and is deleted in
			// finally.
			await Site.Sql("gry", $"INSERT INTO {table} VALUES (NULL, @p0, 'CD Projekt', '2015')", title);
			try
			{
				var page = await _site.Browser().GetStringAsync($"/{table}.php");
				// The page is expected to escape "&" as "&amp;", so the raw title would not match.
				Assert.Contains($"Tytuł gry: {title.Replace("&", "&amp;")} || Wydawca:  CD Projekt || Rok premiery:  2015<br>", page);
			}
			finally
			{
				await Site.Sql("gry", $"DELETE FROM {table} WHERE tytuł = @p0", title);
			}
		}
	}
}
