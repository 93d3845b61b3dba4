using SERP.ProductTraceability.Business.Models;
using System;
using System.Threading.Tasks;

namespace SERP.ProductTraceability.Business
{
    /// <summary>
    /// Truy xuất nguồn gốc sản phẩm
    /// </summary>
    public interface IProductTraceabilityService
    {
        /// <summary>
        /// Truy xuất theo mã truy xuất
        /// </summary>
        /// <param name="traceCode"></param>
        /// <returns></returns>
        Task<ProductTraceabilityResponseModel> TraceInfoByCodeAsync(string traceCode);

        /// <summary>
        /// Truy xuất theo mã lô sản xuất
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="productionCode"></param>
        /// <returns></returns>
        Task<ProductTraceabilityResponseModel> TraceInfoByProductionCodeAsync(Guid applicationId, string productionCode);
    }
}
