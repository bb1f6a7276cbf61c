/*
 * Tests the scripts that switch enemies and helicopters on: each test builds a player or
 * stand-alone objects, runs frames, moves the player or destroys objects, and checks which
 * components, muzzles, animations and objects are on by then. Timings are traced in 0.02 s frames,
 * so each Run brackets when a change must not yet, and then must, have happened.
 */
using UnityEngine;
using Xunit;

// What wakes the AI, the crouching shooter and the helicopters.
public class WakeTests : Scene
{
	[Fact]
	public void PatrollerWakesWhenThePlayerComesNear ()
	{
		GameObject player = Player();
		StatusMoving s = DeathTests.Patroller(player);
		GameObject e = s.gameObject, muzzle = Part(e, "muzzle");
		// For 2.5 s with the player at the origin, the patroller stays asleep and does not leave x
		// = -5.
		Run(1.5f);
		Assert.False(s.AI.enabled);
		Assert.False(muzzle.activeSelf);
		Assert.Equal(-5, e.transform.position.x, 0);
		Run(1);
		Assert.Equal(-5, e.transform.position.x, 0);
		// Within one frame of the player stepping near, the AI takes over from patrolling; the
		// muzzle lights only once firing starts, by 0.1 s later.
		player.transform.position = new Vector3(-5, 0, 26);
		Run(0.02f);
		Assert.True(s.AI.enabled);
		Assert.False(s.patrolling.enabled);
		Assert.False(muzzle.activeSelf);
		Run(0.1f);
		Assert.True(e.animation.IsPlaying("Fire_standing"));
		Assert.True(muzzle.activeSelf);
	}

	[Fact]
	public void SoldierWakesWithinDistance ()
	{
		GameObject player = Player();
		// The enemy is 30 units in front of the player, beyond the waker's distance of 20.
		GameObject e = Body(30);
		matchDistancel1 wake = Waker<matchDistancel1>(e, player, Soldier(e, player));
		Run(0.1f);
		Assert.False(wake.ai.enabled);
		Assert.False(wake.muzzle.activeSelf);
		// The two are now exactly 20 apart, which is enough to wake the enemy.
		player.transform.position = new Vector3(0, 0, 10);
		Run(0.02f);
		Assert.True(wake.ai.enabled);
		Assert.True(wake.muzzle.activeSelf);
	}

	[Fact]
	public void ShooterFiresThenCrouchesInTurn ()
	{
		GameObject player = Player();
		GameObject e = Body(-100);
		ac crouch = e.AddComponent<ac>();
		crouch.AI = Soldier(e, player);
		crouch.muzzleFlash = Part(e, "muzzle");
		GameObject sitter = Make("From_squat_to_standing", -100, e);
		sitter.AddComponent<Animation>();
		crouch.stoper = sitter.AddComponent<standToSit>();
		crouch.stoper.sit = Asset<AnimationClip>("sit");
		GameObject o = Make("stopper");
		o.AddComponent<Animation>();
		o.AddComponent<ScriptStoper>().standtosit = crouch.stoper;
		Run(1);
		Assert.True(crouch.AI.enabled && crouch.muzzleFlash.activeSelf);
		Assert.False(sitter.animation.IsPlaying("sit"));
		Assert.True(o.animation.IsPlaying("From_squat_to_standing"));
		// By 3.5 s the shooter has crouched: AI and muzzle are off and the sit animation is
		// playing.
		Run(2.5f);
		Assert.False(crouch.AI.enabled || crouch.muzzleFlash.activeSelf);
		Assert.True(sitter.animation.IsPlaying("sit"));
		// After 2 s crouched it fires for 2.5 s without a flicker, then crouches again.
		Run(1.2f);
		// 110 frames are 2.2 s, checked one by one from 4.7 s to 6.9 s.
		for (int i = 0; i < 110; i++)
		{
			Run(0.02f);
			Assert.True(crouch.AI.enabled && crouch.muzzleFlash.activeSelf);
		}
		Run(0.3f);
		Assert.False(crouch.AI.enabled || crouch.muzzleFlash.activeSelf);
	}

	[Fact]
	public void HelicoptersComeOnceTheThreeAreDestroyed ()
	{
		heliactivator helis = Make("helis").AddComponent<heliactivator>();
		helis.helicopter = Make("heli 1");
		helis.twoHeli = Make("heli 2");
		helis.threeHeli = Make("heli 3");
		helis.one = Make("one");
		helis.two = Make("two");
		helis.three = Make("three");
		Object.Destroy(helis.one);
		Object.Destroy(helis.two);
		Run(1);
		Assert.False(helis.helicopter.activeSelf || helis.twoHeli.activeSelf || helis.threeHeli.activeSelf);
		Object.Destroy(helis.three);
		// Two frames are enough for the first helicopter to appear once the last of the three is
		// gone.
		Run(0.04f);
		Assert.True(helis.helicopter.activeSelf);
		// The other two follow between about 4.74 s and 4.94 s after that.
		Run(4.7f);
		Assert.False(helis.twoHeli.activeSelf || helis.threeHeli.activeSelf);
		Run(0.2f);
		Assert.True(helis.twoHeli.activeSelf && helis.threeHeli.activeSelf);
	}

	[Fact]
	public void HeliIntroHandsOverToThePlayerAfterFourSeconds ()
	{
		HeliActivator1 intro = Make("intro").AddComponent<HeliActivator1>();
		intro.heliCam = Make("heli camera");
		intro.player = Make("Player");
		intro.heliCam.SetActive(false);
		// The intro turns the camera on and the player off, then swaps them back between 3.9 s and
		// 4.1 s.
		Run(3.9f);
		Assert.True(intro.heliCam.activeSelf);
		Assert.False(intro.player.activeSelf);
		Run(0.2f);
		Assert.False(intro.heliCam.activeSelf);
		Assert.True(intro.player.activeSelf);
	}
}
