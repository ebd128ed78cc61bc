using System.Configuration;
using LocationStub;
using NetworkLib;
using Xunit;

namespace NetworkLibTests
{
    public class LocationTests
    {
        static GetLocationInformation Run(string key)
        {
            var stub = new LocationServiceStandIn();
            int port = stub.Start(0);
            try
            {
                // NetworkLib's settings class is internal; the program would set it in its .config.
                var settings = (ApplicationSettingsBase)typeof(BaseProgressCommand).Assembly
                    .GetType("NetworkLib.Properties.Settings").GetProperty("Default").GetValue(null);
                settings["LocationServiceAddress"] = "http://127.0.0.1:" + port + "/v3/ip-city/?key=" + key;
                var cmd = new GetLocationInformation();
                cmd.Do();
                return cmd;
            }
            finally
            {
                stub.Stop();
            }
        }

        [Fact]
        public void FillsLocationFromTheService()
        {
            var cmd = Run("YOUR_API_KEY");

            Assert.False(cmd.state.HasFlag(ProgressCommandState.Error));
            // 127.0.0.1 picks the stand-in's row 128 % 5 = 3.
            var i = cmd.Info;
            Assert.Equal(new[] { "France", "Ile-de-France", "Paris", "48.8534", "2.3488", "+01:00" },
                new[] { i.Country, i.Province, i.City, i.Lat, i.Long, i.TimeZone });
        }

        [Fact]
        public void ShortReplyEndsInCommandError()
        {
            var cmd = Run("");

            Assert.True(cmd.state.HasFlag(ProgressCommandState.Error));
            Assert.Null(cmd.Info.Country);
        }
    }
}
