namespace SERP.Framework.Entities.Metadata
{
    /// <summary>
    /// Giá trị metadata
    /// MetadataValue
    /// </summary>
    public class MetadataValue
    {
        /// <summary>
        /// Tên trường
        /// FieldName
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// Giá trị trường
        /// FieldValue
        /// </summary>
        public string FieldValue { get; set; }
    }
}
