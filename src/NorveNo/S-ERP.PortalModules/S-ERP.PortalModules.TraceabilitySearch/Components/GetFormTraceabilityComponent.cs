/*
 * Renders the traceability search form. InvokeAsync takes the view path from the given model,
 * falls back to the default search form view when none is set, and returns that view. It performs
 * no lookup and awaits nothing.
 */
using SERP.PortalModules.TraceabilitySearch.Models;
using SERP.ProductTraceability.Business;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace SERP.PortalModules.TraceabilitySearch.Components
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ
    /// </summary>
    public class GetFormTraceabilityComponent : ViewComponent
    {
        private readonly IProductTraceabilityService _productTraceabilityService;

        /// <summary>
        /// Constructor of GetFormTraceabilityComponent
        /// </summary>
        /// <param name="productTraceabilityService"></param>
        public GetFormTraceabilityComponent(IProductTraceabilityService productTraceabilityService)
        {
            _productTraceabilityService = productTraceabilityService;
        }

        /// <summary>
        /// Invoke async task
        /// </summary>
        /// <returns></returns>
        public async Task<IViewComponentResult> InvokeAsync(TraceabilityViewModel viewModel)
        {
            // Only null falls back to the default; an empty string is kept and passed on. The
            // default is written into the caller's model object. View receives only the path, so
            // viewModel is not handed to the view as its model.
            if (viewModel.ViewPath == null)
            {
                viewModel.ViewPath = "~/Views/PortalModules/TraceabilitySearch/SearchForm.cshtml";
            }
            return View(viewModel.ViewPath);
        }
    }
}
