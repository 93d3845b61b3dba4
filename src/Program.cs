// Stand-in for the S-ERP portal host that loads this module: it builds a web app
// that serves the traceability module's controller, views and services, and none of the portal's other parts.
using SERP.BaseContact.Business.ResPartners;
using SERP.Framework.ApiUtils.Utils;
using SERP.ProductTraceability.Business;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace SERP.Portal
{
    /// <summary>
    /// Khởi động portal
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Entry point
        /// </summary>
        /// <param name="args"></param>
        public static void Main(string[] args)
        {
            // The tests' WebApplicationFactory<Program> builds on this builder, so settings it
            // applies, such as ApiSettings:ApplicationId, override this app's configuration.
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Services.AddControllersWithViews();
            builder.Services.AddRazorPages();
            // Scoped services give each request its own instance. The traceability service keeps
            // no state between calls.
            builder.Services.AddScoped<IProductTraceabilityService, ProductTraceabilityService>();
            builder.Services.AddScoped<IResPartnerService, ResPartnerService>();
            builder.Services.AddScoped<IHttpRequestHelper, HttpRequestHelper>();

            WebApplication app = builder.Build();
            // {controller=Home}/{action=Index}/{id?}: / goes to Home's Index, and the tests' POST
            // to /TraceabilityProduct/TraceProduct resolves through this pattern.
            app.MapDefaultControllerRoute();
            app.MapRazorPages();
            app.Run();
        }
    }
}
