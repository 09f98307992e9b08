/*
 * Tests the admin side of the site over HTTP against the real database. xUnit builds a new
 * AdminTests for each test, so each test gets its own cookie-keeping browser and its own admin
 * row. InitializeAsync inserts that row before the test and DisposeAsync deletes it afterwards.
 * Tests sign in through login_admin.php and then check where redirects end, what the page says and
 * which rows are in gry; rows a test adds are deleted in finally.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace GamersStore.Tests
{
	public class AdminTests : IClassFixture<Site>, IAsyncLifetime
	{
		readonly HttpClient _browser;
		/// <summary>
		/// Site.Unique adds eight hex digits, as in "admin 1a2b3c4d", so this test's row cannot
		/// clash with another admin row.
		/// </summary>
		readonly string _login = Site.Unique("admin");

		public AdminTests(Site site) { _browser = site.Browser(); }

		public Task InitializeAsync() => Site.Sql("admini", "INSERT INTO admini (login, haslo) VALUES (@p0, 'tajne')", _login);

		public Task DisposeAsync() => Site.Sql("admini", "DELETE FROM admini WHERE login = @p0", _login);

		/// <summary>
		/// With no argument this posts the password that InitializeAsync stored, so the sign-in
		/// succeeds.
		/// </summary>
		Task<HttpResponseMessage> SignIn(string haslo = "tajne") => Site.Post(_browser, "/login_admin.php", ("login", _login), ("haslo", haslo));

		[Fact]
		public async Task AWrongPasswordLeadsBackToPanelWithTheError()
		{
			// "Tajne" differs from the stored "tajne" only in case, and the test expects this
			// sign-in to be refused.
			var response = await SignIn("Tajne");
			Assert.Equal("/panel.php", Site.PathOf(response));
			Assert.Contains("Nieprawidłowy login lub hasło!", await response.Content.ReadAsStringAsync());
		}

		[Fact]
		public async Task SigningInLeadsToThePlatformChoiceAndPanelSendsThereToo()
		{
			var response = await SignIn();
			Assert.Equal("/index_admin.php", Site.PathOf(response));
			var page = await response.Content.ReadAsStringAsync();
			Assert.Contains("Wybierz platformę", page);
			Assert.Contains("href=\"ps4_admin.php\"", page);
			Assert.Contains("href=\"ps5_admin.php\"", page);
			// The session cookie kept by _browser from the sign-in makes panel.php redirect onward
			// instead of showing the login form.
			Assert.Equal("/index_admin.php", Site.PathOf(await _browser.GetAsync("/panel.php")));
		}

		[Theory]
		[InlineData("/index_admin.php")]
		[InlineData("/ps4_admin.php")]
		[InlineData("/ps5_admin.php")]
		[InlineData("/ps4_dodaj.php")]
		[InlineData("/ps5_dodaj.php")]
		public async Task AdminPagesSendAVisitorWithoutASessionToPanel(string page)
		{
			// This browser has never signed in, so it carries no session cookie.
			var response = await _browser.GetAsync(page);
			Assert.Equal("/panel.php", Site.PathOf(response));
			Assert.Contains("action=\"login_admin.php\"", await response.Content.ReadAsStringAsync());
		}

		[Theory]
		[InlineData("ps4")]
		[InlineData("ps5")]
		public async Task AnAddedGameIsConfirmedOnceAndListed(string table)
		{
			var title = Site.Unique("Gra");
			await SignIn();
			try
			{
				var response = await Site.Post(_browser, $"/{table}_dodaj.php", ("tytuł", title), ("wydawca", "Wydawca"), ("rok", "2024"));
				Assert.Equal("/pododaniu.php", Site.PathOf(response));
				Assert.Contains("Dodano grę!", await response.Content.ReadAsStringAsync());
				// A second visit no longer shows the confirmation. For both tables it redirects to
				// ps5_dodaj.php.
				Assert.Equal("/ps5_dodaj.php", Site.PathOf(await _browser.GetAsync("/pododaniu.php")));
				// The doubled spaces after "Wydawca:" and "Rok premiery:" are part of the line the
				// pages print.
				var row = $"Tytuł gry: {title} || Wydawca:  Wydawca || Rok premiery:  2024<br>";
				Assert.Contains(row, await _browser.GetStringAsync($"/{table}.php"));
				var list = await _browser.GetStringAsync($"/{table}_admin.php");
				Assert.Contains(row, list);
				Assert.Contains($"href=\"{table}_dodaj.php\">Dodaj grę do oferty!", list);
			}
			finally
			{
				// This deletes the row even when an assertion above fails, so later runs start
				// without it.
				await Site.Sql("gry", $"DELETE FROM {table} WHERE tytuł = @p0", title);
			}
		}

		[Theory]
		[InlineData("ps4")]
		[InlineData("ps5")]
		public async Task AnEmptyFieldOrAYearNotOfFourCharactersIsShownAndNothingIsAdded(string table)
		{
			var publisher = Site.Unique("Wydawca");
			await SignIn();
			// The title is empty and the year "202" has three characters, so both fields are
			// invalid; the publisher is filled in.
			var response = await Site.Post(_browser, $"/{table}_dodaj.php", ("tytuł", ""), ("wydawca", publisher), ("rok", "202"));
			Assert.Equal($"/{table}_dodaj.php", Site.PathOf(response));
			var page = await response.Content.ReadAsStringAsync();
			Assert.Matches("name=\"tytuł\"/></center><br/>\\s*<div class=\"error\">Pole nie może być puste!</div>", page);
			Assert.Matches("name=\"rok\"/></center><br/>\\s*<div class=\"error\">Pole nie może być puste!</div>", page);
			// Exactly two messages are expected, one under the title and one under the year; the
			// filled-in publisher gets none.
			Assert.Equal(2, Regex.Matches(page, "Pole nie może być puste!").Count);
			// The unique publisher limits the count to rows this post could have added; the value
			// is converted because Sql returns an object.
			Assert.Equal(0L, Convert.ToInt64(await Site.Sql("gry", $"SELECT COUNT(*) FROM {table} WHERE wydawca = @p0", publisher)));
		}
	}
}
