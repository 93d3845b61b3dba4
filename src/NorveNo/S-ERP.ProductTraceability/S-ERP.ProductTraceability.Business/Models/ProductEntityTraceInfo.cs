using System;

namespace SERP.ProductTraceability.Business.Models
{
    /// <summary>
    /// Thông tin sản phẩm
    /// ProductEntityTraceInfo
    /// </summary>
    public class ProductEntityTraceInfo
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Tên sản phẩm
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Mã barcode
        /// GTINCode
        /// </summary>
        public string GTINCode { get; set; }
    }
}
