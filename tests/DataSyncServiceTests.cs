using SyroRa.Services.DataSyncService;
using Xunit;

namespace SyroRa.Tests;

public class DataSyncServiceTests
{
    [Fact]
    public void GetSignature_signs_path_and_query_with_hmac_sha1_made_url_safe()
    {
        // Computed apart from the app: HMAC-SHA1 of the path and query with the UTF-8 key, Base64,
        // '+' -> '-', '/' -> '_', '=' -> "%3D".
        var signature = DataSyncService.GetSignature(
            "https://syrora.health.example/syrora/app/v3/distance?client=android.appclient&lat=39.2238&lng=9.1217",
            "YOUR_SIGNING_KEY");

        Assert.Equal("1V_pLomXlONRScvPPcbrsRZcyqo%3D", signature);
    }
}
