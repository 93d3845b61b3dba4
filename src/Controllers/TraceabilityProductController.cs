/*
 * Serves the public traceability lookup: TraceProduct returns a popover partial with a summary
 * result, and Diary renders the full production diary page. Both actions fetch a
 * ProductTraceabilityResponseModel either by trace code or by lot number. The lot lookup is scoped
 * by the application id read from ApiSettings:ApplicationId. The lot lookup runs second, so its
 * result replaces a code result when both inputs are supplied. Lookup exceptions are caught and
 * turned into an empty popover or the error view. Diary merges every diary entry's work records
 * and packing dates into one timeline, with extra fields parsed from JSON metadata.
 */
using SERP.BaseContact.Business.ResPartners;
using SERP.Framework.ApiUtils.Utils;
using SERP.Framework.Entities.Metadata;
using SERP.Framework.Entities.Metadata.Extensions;
using SERP.PortalModules.TraceabilitySearch;
using SERP.PortalModules.TraceabilitySearch.Models;
using SERP.ProductTraceability.Business;
using SERP.ProductTraceability.Business.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace SERP.PortalModules.TraceabilitySearch.Controllers
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ
    /// </summary>
    public class TraceabilityProductController : Controller
    {
        /// <summary>
        /// The configuration supplies the application id for lot lookups, and the traceability
        /// service does every lookup in both actions.
        /// </summary>
        private readonly IConfiguration _configuration;
        private readonly IProductTraceabilityService _traceabilityService;
        private readonly ILogger<TraceabilityProductController> _logger;
        private readonly IResPartnerService _resPartnerService;
        private readonly IHttpRequestHelper _httpRequestHelper;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="httpRequestHelper"></param>
        /// <param name="logger"></param>
        /// <param name="configuration"></param>
        /// <param name="traceabilityService"></param>
        /// <param name="resPartnerService"></param>
        public TraceabilityProductController(IHttpRequestHelper httpRequestHelper, ILogger<TraceabilityProductController> logger, IConfiguration configuration, IProductTraceabilityService traceabilityService, IResPartnerService resPartnerService)
        {
            // Each dependency is stored exactly as injected, with no null checks.
            _configuration = configuration;
            _traceabilityService = traceabilityService;
            _httpRequestHelper = httpRequestHelper;
            _logger = logger;
            _resPartnerService = resPartnerService;
        }

        /// <summary>
        /// Tra cứu thông tin trace
        /// </summary>
        /// <param name="model">Mã TRACE</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<IActionResult> TraceProduct(TraceabilityViewModel model)
        {
            // The id is parsed before any lookup, so a missing or malformed
            // ApiSettings:ApplicationId makes Guid.Parse throw even for a trace-code search that
            // never uses it.
            Guid appId = Guid.Parse(_configuration["ApiSettings:ApplicationId"]);
            TraceabilityResultModel traceResult = new TraceabilityResultModel();
            ProductTraceabilityResponseModel ProTraceResponse = new ProductTraceabilityResponseModel();
            if (!string.IsNullOrEmpty(model.TraceCode))
            {
                try
                {
                    //Get trace info by code
                    ProTraceResponse = await _traceabilityService.TraceInfoByCodeAsync(model.TraceCode);
                }
                catch (Exception)
                {
                    // A failed lookup returns the popover with an empty result model instead of
                    // propagating the exception.
                    return PartialView("~/Views/PortalModules/TraceabilitySearch/PopoverResult.cshtml", new TraceabilityResultModel());
                }
            }

            //Tra code by lot
            if (!string.IsNullOrEmpty(model.LotNumber) && !string.IsNullOrEmpty(model.GTINCode))
            {
                // This lookup runs only when both the lot number and the GTIN are present, but it
                // sends just the lot number and the application id. Because it runs after the code
                // lookup, its response overwrites the code result when all inputs are given.
                try
                {
                    //Get trace info by lot
                    ProTraceResponse = await _traceabilityService.TraceInfoByProductionCodeAsync(appId, model.LotNumber);
                }
                catch (Exception)
                {
                    return PartialView("~/Views/PortalModules/TraceabilitySearch/PopoverResult.cshtml", new TraceabilityResultModel());
                }
            }

            traceResult.TraceabilityResponseModel = ProTraceResponse;
            // Each pass overwrites EnterpriseTraceInfo, so the enterprise of the last diary entry
            // is kept; with no entries it stays unset.
            foreach (var diaryItem in ProTraceResponse.DiaryTraceInfos)
            {
                traceResult.EnterpriseTraceInfo = diaryItem.EnterpriseTraceInfo;
            }
            traceResult.TraceCode = model.TraceCode;
            traceResult.LotNumber = model.LotNumber;
            return PartialView("~/Views/PortalModules/TraceabilitySearch/PopoverResult.cshtml", traceResult);
        }

        /// <summary>
        /// Chi tiet nhat ki
        /// </summary>
        /// <param name="traceCode"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("chi-tiet-nhat-ki/{traceCode?}")]
        public async Task<IActionResult> Diary(string traceCode, string lotNumber)
        {
            // The same configuration read as in TraceProduct, parsed before either lookup.
            Guid appId = Guid.Parse(_configuration["ApiSettings:ApplicationId"]);
            ProductTraceabilityResponseModel traceResponse = new ProductTraceabilityResponseModel();
            if (!string.IsNullOrEmpty(traceCode))
            {
                try
                {
                    //Get trace info by code
                    traceResponse = await _traceabilityService.TraceInfoByCodeAsync(traceCode);
                }
                catch (Exception)
                {
                    // Here lookup failures render the error page rather than an empty partial.
                    return View("~/Views/PortalModules/TraceabilitySearch/ErrorView.cshtml");
                }
            }
            // Unlike TraceProduct, this lot path needs only the lot number. It again runs after
            // the code lookup, so a lot result wins when both are given.
            if (!string.IsNullOrEmpty(lotNumber))
            {
                try
                {
                    //Get trace info by lot
                    traceResponse = await _traceabilityService.TraceInfoByProductionCodeAsync(appId, lotNumber);
                }
                catch (Exception)
                {
                    return View("~/Views/PortalModules/TraceabilitySearch/ErrorView.cshtml");
                }
            }

            DiaryViewModel diaryViewModel = new DiaryViewModel();
            if (traceResponse.DiaryTraceInfos != null)
            {
                // These collections sit outside the loop, so the work records and timeline points
                // of every diary entry end up in one model.
                Dictionary<string, DateTime> timeLines = new Dictionary<string, DateTime>();
                List<ExecutionWorkDiaries> executionWorkDiaries = new List<ExecutionWorkDiaries>();
                PackingLotDiaries packingLotDiary = new PackingLotDiaries();
                foreach (var diaryTraceInfo in traceResponse.DiaryTraceInfos)
                {
                    //Only show records data from "ExecutionWorkDiaryTraceInfos"
                    if (diaryTraceInfo.ExecutionWorkDiaryTraceInfos != null && diaryTraceInfo.ExecutionWorkDiaryTraceInfos.Count > 0)
                    {
                        // The counter restarts for each diary entry. It is appended to the date
                        // key so several works on the same day get distinct timeline keys.
                        int count = 0;
                        foreach (var exeTrace in diaryTraceInfo.ExecutionWorkDiaryTraceInfos)
                        {
                            // For two works on the same day in one entry, the keys are the
                            // formatted date followed by 0 and then by 1. A later entry producing
                            // the same date and index hits an existing key, and TryAdd keeps the
                            // first value instead of throwing.
                            timeLines.TryAdd(exeTrace.ExecutionDate.ToString("dd/MM/yyyy") + count.ToString(), exeTrace.ExecutionDate);
                            // ExpandedInformation holds a JSON array of MetadataValue. An empty
                            // value becomes null, which skips deserialization and leaves the view
                            // an empty list rather than null.
                            string objectData = !string.IsNullOrEmpty(exeTrace.MetadataObj.GetMetadataValue("ExpandedInformation")) ? exeTrace.MetadataObj.GetMetadataValue("ExpandedInformation") : null;
                            List<MetadataValue> metadataValue = new List<MetadataValue>();
                            if (!string.IsNullOrEmpty(objectData))
                            {
                                metadataValue = JsonConvert.DeserializeObject<List<MetadataValue>>(objectData);
                            }
                            // The GTIN and product id come from the response-level product, while
                            // the enterprise id comes from the current diary entry.
                            executionWorkDiaries.Add(new ExecutionWorkDiaries()
                            {
                                ExecutionWork = exeTrace,
                                ExpandedInformation = metadataValue,
                                GtinCode = traceResponse.ProductEntityTraceInfo.GTINCode,
                                ProductId = traceResponse.ProductEntityTraceInfo.Id,
                                EnterpriseId = diaryTraceInfo.EnterpriseTraceInfo.Id,
                            });
                            count++;
                        }
                    }
                    //Get packing lot info
                    var packingDateKey = string.Empty;
                    // The packing key has no index suffix. Without a packing date, the key is the
                    // empty string paired with default(DateTime), and only the first such entry is
                    // kept.
                    if (diaryTraceInfo.PackagingLotDiaryTraceInfo.PackagingDate.HasValue)
                    {
                        packingDateKey = diaryTraceInfo.PackagingLotDiaryTraceInfo.PackagingDate.Value.ToString("dd/MM/yyyy");
                    }
                    //Add time timeLines dictionary
                    timeLines.TryAdd(packingDateKey, diaryTraceInfo.PackagingLotDiaryTraceInfo.PackagingDate.HasValue ? diaryTraceInfo.PackagingLotDiaryTraceInfo.PackagingDate.Value : default);
                    // The packing lot's metadata is parsed the same way as the work records'
                    // metadata.
                    string packingLotData = !string.IsNullOrEmpty(diaryTraceInfo.PackagingLotDiaryTraceInfo.MetadataObj.GetMetadataValue("ExpandedInformation")) ? diaryTraceInfo.PackagingLotDiaryTraceInfo.MetadataObj.GetMetadataValue("ExpandedInformation") : null;
                    List<MetadataValue> packingMetadataValue = new List<MetadataValue>();
                    if (!string.IsNullOrEmpty(packingLotData))
                    {
                        packingMetadataValue = JsonConvert.DeserializeObject<List<MetadataValue>>(packingLotData);
                    }
                    //Add lot info
                    packingLotDiary = new PackingLotDiaries()
                    {
                        PackingLots = diaryTraceInfo.PackagingLotDiaryTraceInfo,
                        ExpandedInformation = packingMetadataValue,
                        GtinCode = traceResponse.ProductEntityTraceInfo.GTINCode,
                        ProductId = traceResponse.ProductEntityTraceInfo.Id,
                        EnterpriseId = diaryTraceInfo.EnterpriseTraceInfo.Id,
                    };
                    //Initialize diary view model
                    diaryViewModel = new DiaryViewModel()
                    {
                        TimeLines = timeLines,
                        PackagingLotDiaryTraceInfo = packingLotDiary,
                        ExecutionWorkDiaryTraceInfos = executionWorkDiaries,
                        EnterpriseTraceInfo = diaryTraceInfo.EnterpriseTraceInfo,
                    };

                }

                // The model is rebuilt on each pass but shares the same dictionary and work list.
                // The rendered model therefore holds all accumulated work records and timeline
                // points, plus the packing lot and enterprise of the last diary entry.
                return View("~/Views/PortalModules/TraceabilitySearch/DiaryDetail/DiaryViews.cshtml", diaryViewModel);
            }
            // This is reached only when the response carries no diary list.
            return View("~/Views/PortalModules/TraceabilitySearch/ErrorView.cshtml");
        }
    }
}
