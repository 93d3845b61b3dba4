namespace SERP.Framework.ApiUtils.Utils
{
    /// <summary>
    /// Http request helper
    /// </summary>
    public class HttpRequestHelper : IHttpRequestHelper
    {
    }
}
