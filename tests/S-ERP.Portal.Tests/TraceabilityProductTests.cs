using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace SERP.Portal.Tests
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ, qua HTTP với tệp dữ liệu đi kèm
    /// </summary>
    public class TraceabilityProductTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private const string NotFound = "Không tìm thấy thông tin truy xuất nguồn gốc.";
        private readonly WebApplicationFactory<Program> _factory;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="factory"></param>
        public TraceabilityProductTests(WebApplicationFactory<Program> factory)
        {
            _factory = factory;
        }

        private static async Task<string> TraceAsync(WebApplicationFactory<Program> factory, Dictionary<string, string> form)
        {
            HttpResponseMessage response = await factory.CreateClient().PostAsync("/TraceabilityProduct/TraceProduct", new FormUrlEncodedContent(form));
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Mã truy xuất trả về đúng sản phẩm của nó
        /// </summary>
        [Fact]
        public async Task TraceCodeReturnsItsProduct()
        {
            string html = await TraceAsync(_factory, new Dictionary<string, string> { ["TraceCode"] = "TR-CF-0002" });
            Assert.Contains("8936012340024", html);
            Assert.DoesNotContain("8936012340017", html);
            Assert.Contains("href=\"/chi-tiet-nhat-ki/TR-CF-0002?lotNumber=\"", html);
        }

        /// <summary>
        /// Mã không có trả về thông báo không tìm thấy
        /// </summary>
        [Fact]
        public async Task UnknownTraceCodeReturnsNotFound()
        {
            string html = await TraceAsync(_factory, new Dictionary<string, string> { ["TraceCode"] = "TR-UNKNOWN" });
            Assert.Contains(NotFound, html);
        }
    }
}
