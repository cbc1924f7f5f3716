/*
 * Checks that MaxConsCOMTries resets to 15 and that Reload brings back the saved 42 over an
 * unsaved 7; finally saves back the value found.
 */
using Welvidor.AutoCADUtilsImpl.Properties;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void MaxConsComTriesDefaultsTo15AndSavedValueIsReloaded()
	{
		Settings settings = Settings.Default;
		int found = settings.MaxConsCOMTries;
		try
		{
			settings.Reset();
			Assert.Equal(15, settings.MaxConsCOMTries);
			settings.MaxConsCOMTries = 42;
			settings.Save();
			settings.MaxConsCOMTries = 7;
			settings.Reload();
			Assert.Equal(42, settings.MaxConsCOMTries);
		}
		finally
		{
			settings.MaxConsCOMTries = found;
			settings.Save();
		}
	}
}
