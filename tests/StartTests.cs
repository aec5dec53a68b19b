/*
 * Boots the default scene, checks the expiry notice shows without quitting, then clicks its OK
 * button and expects a quit request.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void Start_ShowsTrialExpiredNotice_AndOkQuits()
	{
		Lab.Boot();
		Host.RunFrames(120);
		Assert.Contains("试用时间到期，感谢您的使用。如需了解，请拨打电话: 010-55550100", Host.Dump());
		Assert.False(Host.QuitRequested);
		Lab.Run("click 确定");
		Host.RunFrames(5);
		Assert.True(Host.QuitRequested);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
