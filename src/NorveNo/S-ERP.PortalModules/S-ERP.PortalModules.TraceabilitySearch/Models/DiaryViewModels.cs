using SERP.Framework.Entities.Metadata;
using SERP.ProductTraceability.Business.Models;
using System;
using System.Collections.Generic;

namespace SERP.PortalModules.TraceabilitySearch.Models
{
    /// <summary>
    /// Nhat ky san xuat view model
    /// DiaryViewModel
    /// </summary>
    public class DiaryViewModel
    {
        /// <summary>
        /// TimeLines
        /// </summary>
        public Dictionary<string, DateTime> TimeLines { get; set; }
        /// <summary>
        /// Thông tin doanh nghiệp
        /// </summary>
        public EnterpriseTraceInfo EnterpriseTraceInfo { get; set; }
        /// <summary>
        /// ExecutionWorkDiaryTraceInfos
        /// </summary>
        public List<ExecutionWorkDiaries> ExecutionWorkDiaryTraceInfos { get; set; }
        /// <summary>
        /// Thông tin lô
        /// </summary>
        public PackingLotDiaries PackagingLotDiaryTraceInfo { get; set; }
    }

    /// <summary>
    /// Nhật ki công việc
    /// ExecutionWorkDiaries
    /// </summary>
    public class ExecutionWorkDiaries
    {
        /// <summary>
        /// ExecutionWork
        /// </summary>
        public ExecutionWorkDiaryTraceInfo ExecutionWork { get; set; }
        /// <summary>
        /// GtinCode
        /// </summary>
        public string GtinCode { get; set; }
        /// <summary>
        /// ProductId
        /// </summary>
        public Guid ProductId { get; set; }
        /// <summary>
        /// EnterpriseId
        /// </summary>
        public Guid EnterpriseId { get; set; }
        /// <summary>
        /// ExpandedInformation
        /// </summary>
        public List<MetadataValue> ExpandedInformation { get; set; }
    }
    /// <summary>
    /// Nhật ki đóng gói
    /// PackingLotDiaries
    /// </summary>
    public class PackingLotDiaries
    {
        /// <summary>
        /// ProductId
        /// </summary>
        public Guid ProductId { get; set; }
        /// <summary>
        /// GtinCode
        /// </summary>
        public string GtinCode { get; set; }
        /// <summary>
        /// EnterpriseId
        /// </summary>
        public Guid EnterpriseId { get; set; }
        /// <summary>
        /// Thông tin lô
        /// </summary>
        public PackagingLotDiaryTraceInfo PackingLots { get; set; }
        /// <summary>
        /// Thông tin mở rộng chuỗi cung ứng
        /// </summary>
        public List<MetadataValue> ExpandedInformation { get; set; }
    }
} 
