/*
 * Looks up product trace records from a JSON file instead of a database. Both public lookups call
 * ReadTracesAsync, which reads and deserializes the whole file on every call, so no state is kept
 * between calls and edits to the file show on the next request. Each lookup returns the first
 * match in file order and throws KeyNotFoundException when nothing matches.
 */
using SERP.ProductTraceability.Business.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;

namespace SERP.ProductTraceability.Business
{
    /// <summary>
    /// Truy xuất nguồn gốc sản phẩm từ tệp dữ liệu ProductTraceability:DataFile
    /// </summary>
    public class ProductTraceabilityService : IProductTraceabilityService
    {
        private readonly IConfiguration _configuration;
        private readonly IHostEnvironment _environment;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="environment"></param>
        public ProductTraceabilityService(IConfiguration configuration, IHostEnvironment environment)
        {
            _configuration = configuration;
            _environment = environment;
        }

        /// <summary>
        /// Truy xuất theo mã truy xuất
        /// </summary>
        /// <param name="traceCode"></param>
        /// <returns></returns>
        public async Task<ProductTraceabilityResponseModel> TraceInfoByCodeAsync(string traceCode)
        {
            List<ProductTraceabilityResponseModel> traces = await ReadTracesAsync();
            // Exact, case-sensitive match; if codes repeat, the first record wins.
            return traces.FirstOrDefault(trace => trace.TraceCode == traceCode)
                ?? throw new KeyNotFoundException("Trace code not found: " + traceCode);
        }

        /// <summary>
        /// Truy xuất theo mã lô sản xuất
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="productionCode"></param>
        /// <returns></returns>
        public async Task<ProductTraceabilityResponseModel> TraceInfoByProductionCodeAsync(Guid applicationId, string productionCode)
        {
            List<ProductTraceabilityResponseModel> traces = await ReadTracesAsync();
            // Matches only within the given application; a null diary list is skipped, and a diary
            // without lot info gives a null lot number rather than an exception.
            return traces.FirstOrDefault(trace => trace.ApplicationId == applicationId && trace.DiaryTraceInfos != null
                    && trace.DiaryTraceInfos.Any(diary => diary.PackagingLotDiaryTraceInfo?.LotNumber == productionCode))
                ?? throw new KeyNotFoundException("Lot number not found: " + productionCode);
        }

        private async Task<List<ProductTraceabilityResponseModel>> ReadTracesAsync()
        {
            // The file path is relative to ContentRootPath, but Path.Combine returns the
            // configured value unchanged if it is already rooted.
            string path = Path.Combine(_environment.ContentRootPath, _configuration["ProductTraceability:DataFile"]);
            return JsonConvert.DeserializeObject<List<ProductTraceabilityResponseModel>>(await File.ReadAllTextAsync(path));
        }
    }
}
