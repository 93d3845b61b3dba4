using System;

namespace SERP.ProductTraceability.Business.Models
{
    /// <summary>
    /// Thông tin doanh nghiệp
    /// EnterpriseTraceInfo
    /// </summary>
    public class EnterpriseTraceInfo
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Tên doanh nghiệp
        /// </summary>
        public string Name { get; set; }
    }
}
