using SERP.Framework.Entities.Metadata;
using System.Collections.Generic;
using System.Linq;

namespace SERP.Framework.Entities.Metadata.Extensions
{
    /// <summary>
    /// Metadata extensions
    /// </summary>
    public static class MetadataValueExtensions
    {
        /// <summary>
        /// Lấy giá trị của trường metadata theo tên
        /// </summary>
        /// <param name="metadataObj"></param>
        /// <param name="fieldName"></param>
        /// <returns>FieldValue, null nếu không có</returns>
        public static string GetMetadataValue(this List<MetadataValue> metadataObj, string fieldName)
        {
            // Null when the list is null or no item has this name; with duplicate names the first
            // in list order wins.
            return metadataObj?.FirstOrDefault(item => item.FieldName == fieldName)?.FieldValue;
        }
    }
}
