using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
	[Fact]
	public void TheLevelStartsAndRuns()
	{
		Level.NewGame();
		var l = Level.Start();
		EngineHost.Run(3);
		Assert.NotNull(l.Player);
		Assert.Equal(5, l.Wave.Length);
		Assert.Equal("9/600 : Handgun 9 Cal", l.AmmoText.text);
	}
}
