using System.Collections.Generic;

namespace SERP.ProductTraceability.Business.Models
{
    /// <summary>
    /// Nhật ký sản xuất của doanh nghiệp
    /// DiaryTraceInfo
    /// </summary>
    public class DiaryTraceInfo
    {
        /// <summary>
        /// Thông tin doanh nghiệp
        /// </summary>
        public EnterpriseTraceInfo EnterpriseTraceInfo { get; set; }
        /// <summary>
        /// Nhật ký công việc
        /// </summary>
        public List<ExecutionWorkDiaryTraceInfo> ExecutionWorkDiaryTraceInfos { get; set; }
        /// <summary>
        /// Thông tin lô
        /// </summary>
        public PackagingLotDiaryTraceInfo PackagingLotDiaryTraceInfo { get; set; }
    }
}
