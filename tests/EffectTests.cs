/*
 * Follows pooled visual effects from start to end: a landing splash and a box crumbling when its
 * row drops out. Each plays an animation, deactivates when its end event fires, and goes back to
 * the shared Cache so that a later request reuses the same object.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest {

	[Fact]
	public void EffectsPlayAndGoBackToThePoolAtTheirEndEvent() {
		Run();
		Board(SOLID);
		gc.JumpLeft();
		LightSplashController splash = Assert.Single(Host.FindComponents<LightSplashController>());
		// One of three splash animations is played, and only one, once per landing.
		Assert.Contains(Assert.Single(splash.GetComponent<Animator>().Played), new[] { "LightSplash", "LightSplash2", "LightSplash3" });
		Assert.Equal(Lines.GetBoxAtPlayer().transform.position.x, splash.transform.position.x);
		// The animation's end event, called by hand, puts the splash back in the pool.
		splash.LightSplashTerminated();
		Assert.False(splash.gameObject.activeSelf);
		gc.JumpLeft();
		// The next landing reuses that object, so still only one splash exists.
		Assert.Same(splash, Assert.Single(Host.FindComponents<LightSplashController>()));

		BoxLineController lowest = Lines.GetLineAt(0);
		BoxController box = lowest.GetBoxAt(0);
		// Two more jumps, four in all, drop the lowest row, and each of its boxes gets a crumble
		// effect.
		gc.JumpLeft();
		gc.JumpLeft();
		Assert.False(lowest.gameObject.activeSelf);
		DisintegrateBoxController crumble = Host.FindComponents<DisintegrateBoxController>().Find(effect => effect.box == box);
		Assert.NotEmpty(crumble.anim.Played);
		// Both animation events hide the box and then return the effect itself to the pool.
		crumble.RemoveBox();
		crumble.Disintegrated();
		Assert.False(box.gameObject.activeSelf);
		Assert.False(crumble.gameObject.activeSelf);
	}

	[Fact]
	public void AnObjectPutTwiceIsPooledOnce() {
		Run();
		Cache cache = gc.GetCache();
		GameObject splash = cache.GetObject("LIGHT_SPLASH");
		cache.PutObject(splash);
		cache.PutObject(splash);
		Assert.Same(splash, cache.GetObject("LIGHT_SPLASH"));
		Assert.NotSame(splash, cache.GetObject("LIGHT_SPLASH"));
	}
}
