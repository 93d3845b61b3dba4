/*
 * Renders the traceability result area the same way the search form component renders the form,
 * but defaults to the result view. InvokeAsync does no lookup with the injected service and awaits
 * nothing, so it completes synchronously with whichever view path it settles on.
 */
using SERP.PortalModules.TraceabilitySearch.Models;
using SERP.ProductTraceability.Business;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System.Threading.Tasks;

namespace SERP.PortalModules.TraceabilitySearch.Components
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ
    /// </summary>
    public class TraceabilityComponent : ViewComponent
    {
        readonly IConfiguration _configuration;
        readonly IProductTraceabilityService _traceabilityService;

        /// <summary>
        /// Constructor of TraceabilityComponent
        /// </summary>
        /// <param name="traceabilityService"></param>
        /// <param name="configuration"></param>
        public TraceabilityComponent(IConfiguration configuration, IProductTraceabilityService traceabilityService)
        {
            _configuration = configuration;
            _traceabilityService = traceabilityService;
        }

        /// <summary>
        /// Invoke async task
        /// </summary>
        /// <returns></returns>
        public async Task<IViewComponentResult> InvokeAsync(TraceabilityViewModel viewModel)
        {
            // A null path is replaced by the result view and stored back on the caller's model,
            // while an empty string is used as given. Only the path reaches View, not viewModel
            // itself.
            if (viewModel.ViewPath == null)
            {
                viewModel.ViewPath = "~/Views/PortalModules/TraceabilitySearch/TraceabilityResultView.cshtml";
            }
            return View(viewModel.ViewPath);
        }
    }
}
