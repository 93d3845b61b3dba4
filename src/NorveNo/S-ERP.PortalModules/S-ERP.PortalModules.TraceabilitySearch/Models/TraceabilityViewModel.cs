namespace SERP.PortalModules.TraceabilitySearch.Models
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ  
    /// View model
    /// </summary>
    public class TraceabilityViewModel
    {
        /// <summary>
        /// View path
        /// </summary>
        public string ViewPath { get; set; }
        /// <summary>
        /// Input search text
        /// </summary>
        public string TextSearch { get; set; }

        #region Passing parametter

        /// <summary>
        /// Model binding for TraceProduct needs this parameterless constructor.
        /// </summary>
        public TraceabilityViewModel()
        {
            
        }
        /// <summary>
        /// All three arguments are strings in trace, GTIN, lot order, so a swapped call still
        /// compiles.
        /// </summary>
        public TraceabilityViewModel(string traceCode, string gtinCode, string lotNumber)
        {
            TraceCode = traceCode;
            GTINCode = gtinCode;
            LotNumber = lotNumber;
        }

        /// <summary>
        /// Ma trac cứu 
        /// TraceCode
        /// </summary>
        public string TraceCode { get; set; }
        /// <summary>
        /// Ma barcode dùng tra cứu
        /// GTINCode
        /// </summary>
        public string GTINCode { get; set; }
        /// <summary>
        /// Ma lô hàng
        /// LotNumber
        /// </summary>
        public string LotNumber { get; set; }
        #endregion
    }
}
