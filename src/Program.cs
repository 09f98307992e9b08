/*
 * Builds the web host and hands its requests to the PHP scripts through PeachPie's UsePhp
 * middleware.
 */
using Microsoft.AspNetCore.Builder;
using Peachpie.AspNetCore.Web;

var app = WebApplication.CreateBuilder(args).Build();
app.UsePhp();
app.Run();
