using SERP.Framework.Entities.Metadata;
using System;
using System.Collections.Generic;

namespace SERP.ProductTraceability.Business.Models
{
    /// <summary>
    /// Thông tin lô đóng gói
    /// PackagingLotDiaryTraceInfo
    /// </summary>
    public class PackagingLotDiaryTraceInfo
    {
        /// <summary>
        /// Mã lô hàng
        /// </summary>
        public string LotNumber { get; set; }
        /// <summary>
        /// Ngày đóng gói
        /// </summary>
        public DateTime? PackagingDate { get; set; }
        /// <summary>
        /// Metadata
        /// </summary>
        public List<MetadataValue> MetadataObj { get; set; }
    }
}
