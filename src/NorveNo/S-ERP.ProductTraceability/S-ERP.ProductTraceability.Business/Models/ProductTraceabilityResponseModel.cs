using System;
using System.Collections.Generic;

namespace SERP.ProductTraceability.Business.Models
{
    /// <summary>
    /// Kết quả truy xuất nguồn gốc sản phẩm
    /// ProductTraceabilityResponseModel
    /// </summary>
    public class ProductTraceabilityResponseModel
    {
        /// <summary>
        /// Mã truy xuất
        /// TraceCode
        /// </summary>
        public string TraceCode { get; set; }
        /// <summary>
        /// ApplicationId
        /// </summary>
        public Guid ApplicationId { get; set; }
        /// <summary>
        /// Thông tin sản phẩm
        /// </summary>
        public ProductEntityTraceInfo ProductEntityTraceInfo { get; set; }
        /// <summary>
        /// Nhật ký sản xuất
        /// </summary>
        public List<DiaryTraceInfo> DiaryTraceInfos { get; set; }
    }
}
