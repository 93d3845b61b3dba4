using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace SERP.Portal.Tests
{
    /// <summary>
    /// Tra cứu nguồn gốc xuất xứ, qua HTTP với tệp dữ liệu đi kèm
    /// </summary>
    public class TraceabilityProductTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// Must match the not-found text in the rendered result word for word. The body is compared
        /// after HTML decoding.
        /// </summary>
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

        /// <summary>
        /// A non-success status fails the test before the body is checked, so not-found and error
        /// pages must still return 2xx. Decoding lets the assertions use plain Vietnamese text
        /// instead of HTML entities.
        /// </summary>
        private static async Task<string> ReadAsync(Task<HttpResponseMessage> request)
        {
            HttpResponseMessage response = await request;
            response.EnsureSuccessStatusCode();
            return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
        }

        private static Task<string> TraceAsync(WebApplicationFactory<Program> factory, Dictionary<string, string> form)
        {
            // Each call uses a new client and sends the fields URL-encoded, as a browser form post
            // would.
            return ReadAsync(factory.CreateClient().PostAsync("/TraceabilityProduct/TraceProduct", new FormUrlEncodedContent(form)));
        }

        /// <summary>
        /// Mã truy xuất trả về đúng sản phẩm của nó
        /// </summary>
        [Fact]
        public async Task TraceCodeReturnsItsProduct()
        {
            string html = await TraceAsync(_factory, new Dictionary<string, string> { ["TraceCode"] = "TR-CF-0002" });
            Assert.Contains("8936012340024", html);
            // The other product's GTIN must be absent, so a lookup that ignored the code and
            // returned the first record would fail.
            Assert.DoesNotContain("8936012340017", html);
            // A trace-code result links to the diary with the code in the path and an empty
            // lotNumber.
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

        /// <summary>
        /// GTIN và số lô trả về sản phẩm của lô, chỉ trong ApplicationId đã cấu hình
        /// </summary>
        [Fact]
        public async Task LotIsFoundOnlyUnderConfiguredApplication()
        {
            Dictionary<string, string> form = new Dictionary<string, string> { ["GTINCode"] = "8936012340017", ["LotNumber"] = "LOT-ST25-2401" };
            string html = await TraceAsync(_factory, form);
            Assert.Contains("Gạo ST25", html);
            // A lot result leaves the path segment empty and carries the lot number in the query
            // string.
            Assert.Contains("href=\"/chi-tiet-nhat-ki/?lotNumber=LOT-ST25-2401\"", html);

            // A random ApplicationId overrides the configured one for this factory only, so the
            // same GTIN and lot must not be found.
            WebApplicationFactory<Program> otherApplication = _factory.WithWebHostBuilder(builder => builder.UseSetting("ApiSettings:ApplicationId", Guid.NewGuid().ToString()));
            Assert.Contains(NotFound, await TraceAsync(otherApplication, form));
        }

        /// <summary>
        /// Nhật ký theo mã truy xuất: công việc, thông tin mở rộng, lô và dòng thời gian theo thứ tự ngày
        /// </summary>
        [Fact]
        public async Task DiaryByTraceCodeShowsWorksLotAndOrderedTimeLine()
        {
            string html = await ReadAsync(_factory.CreateClient().GetAsync("/chi-tiet-nhat-ki/TR-ST25-0001"));
            Assert.Contains("10/01/2026: Bón phân", html);
            Assert.Contains("Loại phân: Phân hữu cơ vi sinh", html);
            Assert.Contains("Số lô: LOT-ST25-2401", html);
            Assert.Contains("Khối lượng: 5 kg", html);
            // Dates are dd/MM/yyyy and must appear in ascending date order, e.g. 05/12/2025 before
            // 10/01/2026.
            int[] positions = { html.IndexOf("05/12/2025"), html.IndexOf("10/01/2026"), html.IndexOf("15/03/2026"), html.IndexOf("20/03/2026") };
            Assert.Equal(positions, positions.OrderBy(position => position));
            // IndexOf gives -1 for a missing date, which would still sort first, so presence is
            // checked separately.
            Assert.DoesNotContain(-1, positions);
        }

        /// <summary>
        /// Nhật ký theo số lô
        /// </summary>
        [Fact]
        public async Task DiaryByLotNumberShowsThatLot()
        {
            string html = await ReadAsync(_factory.CreateClient().GetAsync("/chi-tiet-nhat-ki?lotNumber=LOT-CF-2402"));
            Assert.Contains("Công ty TNHH Cà phê Cầu Đất", html);
            Assert.Contains("30/03/2026: Rang xay", html);
        }

        /// <summary>
        /// Mã không có, hoặc không có mã, hiển thị trang lỗi
        /// </summary>
        [Theory]
        [InlineData("/chi-tiet-nhat-ki/TR-UNKNOWN")]
        [InlineData("/chi-tiet-nhat-ki")]
        public async Task DiaryWithoutKnownCodeShowsErrorView(string url)
        {
            // An unknown code and no code at all must both render the error view with a success
            // status.
            string html = await ReadAsync(_factory.CreateClient().GetAsync(url));
            Assert.Contains("Không tìm thấy nhật ký sản xuất.", html);
        }

        /// <summary>
        /// Trang tra cứu hiển thị hai biểu mẫu và khung kết quả
        /// </summary>
        [Fact]
        public async Task SearchPageShowsFormsAndResultBox()
        {
            string html = await ReadAsync(_factory.CreateClient().GetAsync("/"));
            Assert.Contains("name=\"TraceCode\"", html);
            Assert.Contains("name=\"GTINCode\"", html);
            Assert.Contains("name=\"LotNumber\"", html);
            Assert.Contains("id=\"traceability-result\"", html);
        }
    }
}
