/*
 * Checks I18nHelper's lookups. A key found in the calling assembly's texts is formatted with the
 * extra arguments. For an unknown key, GetStringIfDefined formats its default instead, while
 * GetString throws a ResourceException with a fixed message.
 */
using WelveRel.SelraZo.I18n;
using Xunit;

namespace WelveRel.SelraZo.Tests.I18n
{
	public class I18nHelperTests
	{
		[Fact]
		public void GetStringFormatsTextOfCallingAssembly()
		{
			I18nHelper helper = new I18nHelper();
			Assert.Equal("Hello Ann, you have 3 shows.", helper.GetString("test.greeting", "Ann", 3));
			Assert.Equal("default 7", helper.GetStringIfDefined("no.such.key", "default {0}", 7));
		}

		[Fact]
		public void GetStringIfDefinedAsFirstLookupReadsTheCallersTexts()
		{
			I18nHelper helper = new I18nHelper();
			// The first lookup on a fresh helper, so this call alone has to find the test
			// assembly's texts.
			Assert.Equal("Hello Ann, you have 3 shows.", helper.GetStringIfDefined("test.greeting", "default", "Ann", 3));
		}

		[Fact]
		public void UnknownKeyThrowsWithLookedUpMessage()
		{
			I18nHelper helper = new I18nHelper();
			ResourceException e = Assert.Throws<ResourceException>(() => helper.GetString("no.such.key"));
			Assert.Equal("The message text was not found.", e.Message);
		}
	}
}
