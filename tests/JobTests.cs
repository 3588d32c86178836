using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, started as its row says.</summary>
public class JobTests
{
	[Fact]
	public void TrackTheTarget()
	{
		var game = new Game().Do("found");
		var handler = Game.Get<CustomEventHandeler>("Target");
		Renderer[] renderers = Game.Find("Target").GetComponentsInChildren<Renderer>();
		Assert.True(handler.isRendered);
		Assert.NotEmpty(renderers);
		Assert.All(renderers, r => Assert.True(r.enabled));
		game.Do("lost");
		Assert.False(handler.isRendered);
		Assert.All(renderers, r => Assert.False(r.enabled));
		game.Clean();
	}
}
