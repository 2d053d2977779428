/*
 * Deserializes a sample locations response with Json.NET into RootObject. It then checks that the
 * status code, the estimated total, the formatted address and both point coordinates land in the
 * matching properties.
 */
using Newtonsoft.Json;
using Xunit;

namespace UNOConsole.Tests
{
    public class AddressSearchTests
    {
        [Fact]
        public void LocationsResponseGivesAddressAndLatitudeBeforeLongitude()
        {
            const string document = @"{
                ""statusCode"": 200,
                ""resourceSets"": [ {
                    ""estimatedTotal"": 1,
                    ""resources"": [ {
                        ""address"": { ""formattedAddress"": ""Shinjuku, Tokyo"" },
                        ""point"": { ""type"": ""Point"", ""coordinates"": [ 35.6938, 139.7034 ] }
                    } ]
                } ]
            }";

            RootObject ro = JsonConvert.DeserializeObject<RootObject>(document);

            Assert.Equal(200, ro.statusCode);
            Assert.Equal(1, ro.resourceSets[0].estimatedTotal);
            var resource = ro.resourceSets[0].resources[0];
            Assert.Equal("Shinjuku, Tokyo", resource.address.formattedAddress);
            // The coordinates array holds latitude at index 0 and longitude at index 1.
            Assert.Equal(35.6938, resource.point.coordinates[0]);
            Assert.Equal(139.7034, resource.point.coordinates[1]);
        }
    }
}
