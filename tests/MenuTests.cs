using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchWritesTheStartingSave()
	{
		Assert.Equal("1", PlayerPrefs.GetString("score1"));
		Assert.Equal(100, PlayerPrefs.GetInt("blood"));
		Assert.Equal(1, PlayerPrefs.GetInt("gun0"));
	}
}
