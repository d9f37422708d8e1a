/*
 * Checks that a job reading the static LoadSettings.Settings throws PimException "No settings
 * defined." once it is null. The assembly attribute runs tests one at a time, so this null cannot
 * reach another test while it runs.
 */
using Misadex.Navision.PIM.Model.Virtual;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Misadex.Navision.PIM.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void A_job_without_settings_fails_when_none_were_set()
        {
            LoadSettings.Settings = null;
            var e = Assert.Throws<PimException>(() => Catalogue.Get("SHOP"));
            Assert.Equal("No settings defined.", e.Message);
        }
    }
}
