using SERP.ProductTraceability.Business.Models;

namespace SERP.PortalModules.TraceabilitySearch.Models
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ  
    /// Result view model
    /// </summary>
    public class TraceabilityResultModel
    {
        /// <summary>
        /// Kết quả truy xuất thông tin 
        /// TraceResult
        /// </summary>
        public ProductTraceabilityResponseModel TraceabilityResponseModel { get; set; }
        /// <summary>
        /// Enterprise Info
        /// </summary>
        public EnterpriseTraceInfo EnterpriseTraceInfo { get; set; }
        /// <summary>
        /// QR CODE Sản phẩm/Lô hàng  
        /// TraceCode
        /// </summary>
        public string TraceCode { get; set; }
        /// <summary>
        /// LOT: Mã lô hàng 
        /// Lot
        /// </summary>
        public string LotNumber { get; set; }
    }
}
