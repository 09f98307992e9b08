/*
 * Tests the visitor side of the site: registration, sign-in, the pages reserved for signed-in
 * visitors, and logout. Each test gets its own cookie-keeping browser and a unique login
 * containing "&", which is registered during the test where needed. DisposeAsync deletes that
 * login's row afterwards. Most tests first check that a page redirects to logowanie.php without a
 * session, then sign in and check it again.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace GamersStore.Tests
{
	public class VisitorTests : IClassFixture<Site>, IAsyncLifetime
	{
		readonly Site _site;
		readonly HttpClient _browser;
		/// <summary>
		/// The "&amp;" checks that the login is escaped where the site prints it.
		/// </summary>
		readonly string _login = Site.Unique("gracz & syn");

		public VisitorTests(Site site) { _site = site; _browser = site.Browser(); }

		/// <summary>
		/// Nothing is prepared up front; tests that need the account register it themselves.
		/// </summary>
		public Task InitializeAsync() => Task.CompletedTask;

		/// <summary>
		/// The database is named "użytkownicy" and the table "uzytkownicy", exactly as the site
		/// uses them.
		/// </summary>
		public Task DisposeAsync() => Site.Sql("użytkownicy", "DELETE FROM uzytkownicy WHERE login = @p0", _login);

		Task<HttpResponseMessage> Register(string login) => Site.Post(_browser, "/rejestracja.php", ("login", login), ("haslo", "tajne"));

		Task<HttpResponseMessage> SignIn(string haslo) => Site.Post(_browser, "/logowanie.php", ("login", _login), ("haslo", haslo));

		[Fact]
		public async Task RegisteringThanksOnceThenRegisterPageSendsToLogowanie()
		{
			var response = await Register(_login);
			// Posting to rejestracja.php ends on register.php, whose thanks are shown only on this
			// first visit.
			Assert.Equal("/register.php", Site.PathOf(response));
			Assert.Contains("Dziekujemy za rejestracje", await response.Content.ReadAsStringAsync());
			Assert.Equal("/logowanie.php", Site.PathOf(await _browser.GetAsync("/register.php")));
			Assert.Equal("tajne", await Site.Sql("użytkownicy", "SELECT haslo FROM uzytkownicy WHERE login = @p0", _login));
		}

		[Fact]
		public async Task AnEmptyLoginIsShownUnderItsFieldAndNobodyIsRegistered()
		{
			// The password carries the unique login, so the count below finds any row this post
			// could have made.
			var response = await Site.Post(_browser, "/rejestracja.php", ("login", ""), ("haslo", _login));
			Assert.Equal("/rejestracja.php", Site.PathOf(response));
			// The message has to sit between the login field and the "Hasło" label.
			Assert.Matches("name=\"login\"/></center> <br/>\\s*<div class=\"error\">Pole nie może być puste!</div>\\s*<center>Hasło", await response.Content.ReadAsStringAsync());
			Assert.Equal(0L, Convert.ToInt64(await Site.Sql("użytkownicy", "SELECT COUNT(*) FROM uzytkownicy WHERE haslo = @p0", _login)));
		}

		[Fact]
		public async Task SigningInGreetsTheVisitorByLogin()
		{
			await Register(_login);
			var response = await SignIn("tajne");
			Assert.Equal("/index_zalogowany.php", Site.PathOf(response));
			Assert.Contains($"Witaj {_login.Replace("&", "&amp;")}!", await response.Content.ReadAsStringAsync());
			// A visitor session does not open the admin pages, which still redirect to panel.php.
			Assert.Equal("/panel.php", Site.PathOf(await _browser.GetAsync("/index_admin.php")));
		}

		[Fact]
		public async Task AWrongPasswordIsShownOnTheForm()
		{
			await Register(_login);
			var response = await SignIn("Tajne");
			Assert.Equal("/logowanie.php", Site.PathOf(response));
			Assert.Contains("Nieprawidłowy login lub hasło!", await response.Content.ReadAsStringAsync());
			// The refused sign-in left no session, so the signed-in page sends the browser back.
			Assert.Equal("/logowanie.php", Site.PathOf(await _browser.GetAsync("/index_zalogowany.php")));
		}

		[Theory]
		[InlineData("ps4")]
		[InlineData("ps5")]
		public async Task SignedInListsShowTheGamesInGry(string table)
		{
			var title = Site.Unique("Gra & Co");
			await Site.Sql("gry", $"INSERT INTO {table} VALUES (NULL, @p0, 'Wydawca', '2022')", title);
			try
			{
				// This is checked before registering, while the browser has no session.
				Assert.Equal("/logowanie.php", Site.PathOf(await _browser.GetAsync($"/{table}_zalogowany.php")));
				await Register(_login);
				await SignIn("tajne");
				var response = await _browser.GetAsync($"/{table}_zalogowany.php");
				Assert.Equal($"/{table}_zalogowany.php", Site.PathOf(response));
				Assert.Contains($"Tytuł gry: {title.Replace("&", "&amp;")} || Wydawca:  Wydawca || Rok premiery:  2022<br>", await response.Content.ReadAsStringAsync());
			}
			finally
			{
				await Site.Sql("gry", $"DELETE FROM {table} WHERE tytuł = @p0", title);
			}
		}

		[Theory]
		[InlineData("/kontakt_zalogowany.php", "Zapraszamy do kontaktu z nami!")]
		[InlineData("/onas_zalogowany.php", "Dojazd do naszego biura:")]
		public async Task ContactAndAboutPagesAreForASignedInVisitor(string page, string text)
		{
			// Redirects are not followed here, so the Location header and body of the redirect
			// response itself can be read. Location is relative, "logowanie.php", and the body
			// must not leak the page's text.
			var visitor = await _site.Browser(followRedirects: false).GetAsync(page);
			Assert.Equal("logowanie.php", visitor.Headers.Location?.ToString());
			Assert.DoesNotContain(text, await visitor.Content.ReadAsStringAsync());
			await Register(_login);
			await SignIn("tajne");
			var response = await _browser.GetAsync(page);
			Assert.Equal(page, Site.PathOf(response));
			Assert.Contains(text, await response.Content.ReadAsStringAsync());
		}

		[Fact]
		public async Task OfertaPagesLinkToTheListsOfTheirSide()
		{
			var page = await _browser.GetStringAsync("/oferta.php");
			Assert.Contains("href=\"ps4.php\"", page);
			Assert.Contains("href=\"ps5.php\"", page);
			Assert.Equal("/logowanie.php", Site.PathOf(await _browser.GetAsync("/oferta_zalogowany.php")));
			await Register(_login);
			await SignIn("tajne");
			page = await _browser.GetStringAsync("/oferta_zalogowany.php");
			Assert.Contains("href=\"ps4_zalogowany.php\"", page);
			Assert.Contains("href=\"ps5_zalogowany.php\"", page);
		}

		[Fact]
		public async Task AfterLogoutSignedInPagesSendToLogowanie()
		{
			await Register(_login);
			await SignIn("tajne");
			// Logging out ends on logowanie.php, and the next request shows that the session is
			// gone.
			Assert.Equal("/logowanie.php", Site.PathOf(await _browser.GetAsync("/logout.php")));
			Assert.Equal("/logowanie.php", Site.PathOf(await _browser.GetAsync("/kontakt_zalogowany.php")));
		}
	}
}
