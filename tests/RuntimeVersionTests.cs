/*
 * Pins the exact text that RuntimeVersion.GetVersion returns.
 */
namespace EasyMotion2D.Tests
{
	using Xunit;

	public class RuntimeVersionTests
	{
		[Fact]
		public void GetVersionGivesTheVersionText()
		{
			Assert.Equal("0.48.r529", RuntimeVersion.GetVersion());
		}
	}
}
