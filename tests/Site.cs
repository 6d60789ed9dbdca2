/*
 * Holds the helpers every test class uses: HTTP clients that keep cookies and do not follow
 * redirects, blocking GET and POST calls, sign-in, and one-shot SQL. Parallel runs are switched
 * off for the whole assembly because the classes reset the same tables. Redirects are left for
 * tests to inspect through the 302 Location header.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsoleTests
{
    /// <summary>The started console over HTTP, and its MariaDB database.</summary>
    public static class Site
    {
        /// <summary>
        /// CONSOLE_URL, when set, replaces the default base address.
        /// </summary>
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("CONSOLE_URL") ?? "http://127.0.0.1:8080/";

        public static HttpClient Client()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false };
            return new HttpClient(handler) { BaseAddress = new Uri(BaseUrl) };
        }

        /// <summary>
        /// fields is flat name, value pairs kept in order, so a name may repeat; an odd count
        /// throws on fields[i + 1].
        /// </summary>
        public static HttpResponseMessage Post(HttpClient client, string path, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }
            // Blocking on the task keeps tests synchronous, and GetResult throws the request's own
            // exception rather than an AggregateException.
            return client.PostAsync(path, new FormUrlEncodedContent(form)).GetAwaiter().GetResult();
        }

        public static HttpResponseMessage Send(HttpClient client, string path)
        {
            return client.GetAsync(path).GetAwaiter().GetResult();
        }

        public static string Body(this HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }

        /// <summary>A client signed in as the user; the administrator holds every right.</summary>
        public static HttpClient SignIn(string userName = "admin", string passWord = "admin123")
        {
            var client = Client();
            var response = Post(client, "Pass.aspx", "UserName", userName, "PassWord", passWord);
            // Success is recognised only by the redirect to Welcome; any other answer fails the
            // calling test here.
            Assert.Equal("/Welcome.aspx", response.Headers.Location.OriginalString);
            return client;
        }

        /// <summary>A client signed in as a user that holds no right at all.</summary>
        public static HttpClient SignInWithoutRights()
        {
            // INSERT IGNORE makes repeat calls harmless once the user exists, and no right row is
            // written for it.
            Sql("INSERT IGNORE INTO SysUser (UserName, PassWord) VALUES ('norights', MD5('norights'))");
            return SignIn("norights", "norights");
        }

        public static string Get(HttpClient client, string path)
        {
            var response = Send(client, path);
            // Get insists on 200; use Send to look at redirects or other statuses.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Body();
        }

        /// <summary>Runs SQL with @p0, @p1, … and returns the first value of the first row.</summary>
        public static object Sql(string sql, params object[] args)
        {
            // AllowUserVariables lets the SQL text use @ names beyond the @p parameters.
            using var connection = new MySqlConnection("Server=127.0.0.1;Database=smsgw;User ID=smsgw;Password=smsgw;AllowUserVariables=true");
            connection.Open();
            using var command = new MySqlCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return command.ExecuteScalar();
        }
    }
}
