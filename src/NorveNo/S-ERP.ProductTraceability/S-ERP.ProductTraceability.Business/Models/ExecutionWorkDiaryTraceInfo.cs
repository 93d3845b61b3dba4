using SERP.Framework.Entities.Metadata;
using System;
using System.Collections.Generic;

namespace SERP.ProductTraceability.Business.Models
{
    /// <summary>
    /// Nhật ký công việc
    /// ExecutionWorkDiaryTraceInfo
    /// </summary>
    public class ExecutionWorkDiaryTraceInfo
    {
        /// <summary>
        /// Tên công việc
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Ngày thực hiện
        /// </summary>
        public DateTime ExecutionDate { get; set; }
        /// <summary>
        /// Metadata
        /// </summary>
        public List<MetadataValue> MetadataObj { get; set; }
    }
}
