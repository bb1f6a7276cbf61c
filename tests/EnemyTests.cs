/*
 * Steps frames on one or two enemies built with Scene's helpers and checks how
 * MarineTroopHitDownToRun and runningEnemyAI chase, stop and attack. It looks at where they stand
 * and face, which clip plays, which sounds are heard, whether the rigidbody is frozen once stopped
 * and how the player's health falls. The soldier drains health by the second while in range and
 * not paused, plus 0.5 a hit; the running enemy takes only the 0.5 a hit.
 */
using UnityEngine;
using Xunit;

// The soldier's and the running enemy's chase, first stop and attack.
public class EnemyTests : Scene
{
	/// <summary>
	/// Gives the cosine between the enemy's forward and the line to the player, which is 1 when
	/// facing it exactly.
	/// </summary>
	static float Facing (GameObject e, GameObject player)
	{
		Vector3 forward = e.transform.TransformDirection(0, 0, 1), to = player.transform.position - e.transform.position;
		return (forward.x * to.x + forward.y * to.y + forward.z * to.z) / Vector3.Distance(player.transform.position, e.transform.position);
	}

	static runningEnemyAI Shooter (GameObject e, GameObject player)
	{
		runningEnemyAI ai = Enemy<runningEnemyAI>(e, player);
		ai.muzzleFlash = Part(e, "muzzle");
		ai.muzzleFlash.SetActive(false);
		return ai;
	}

	[Fact]
	public void SoldierChasesThenAttacks ()
	{
		GameObject player = Player();
		GameObject e = Body(-20);
		// Turned to face +x, so the first second must also turn it toward the player.
		e.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		MarineTroopHitDownToRun ai = Soldier(e, player);
		Run(1);
		Assert.True(Facing(e, player) > 0.999f);
		Assert.InRange(Vector3.Distance(e.transform.position, player.transform.position), 15, 16);
		Assert.True(e.animation.IsPlaying("run"));
		Assert.Equal(0, Heard(e, "step"));
		Run(1.1f);
		Assert.Equal(1, Heard(e, "step"));
		Vector3 reached = e.transform.position;
		// The player is put 4 units ahead in z of where the soldier has got to.
		player.transform.position = reached + new Vector3(0, 0, 4);
		Run(3);
		Assert.True(e.animation.IsPlaying("Fire_standing"));
		Assert.Equal(0, ai.localSpeed);
		Assert.Equal(RigidbodyConstraints.FreezeAll, e.GetComponent<Rigidbody>().constraints);
		Assert.Equal(0, Vector3.Distance(reached, e.transform.position), 3);
		Assert.Equal(2, Heard(e, "attack"));
		int hits = Heard(e, "hit1", "hit2");
		// Over 149 frames the drain is 149 × 0.02 × 9.6 = 28.608, so two hits would leave 70.392.
		Assert.True(hits > 0);
		// The first frame in range is the first stop; the 149 frames of 0.02 s after it drain 9.6 a second.
		Assert.Equal(100 - 149 * 0.02f * 9.6f - hits * 0.5f, GamePlay.playerHealth, 2);
	}

	[Fact]
	public void SoldierWaitsTwoSecondsAfterFirstContact ()
	{
		GameObject player = Player();
		GameObject e = Body(-4);
		Soldier(e, player);
		Run(0.02f);
		// This puts the player 14 units from the soldier at z = -4.
		player.transform.position = new Vector3(0, 0, 10);
		Run(1.9f);
		Assert.Equal(-4, e.transform.position.z, 3);
		Run(0.5f);
		Assert.True(e.transform.position.z > -3);
	}

	[Fact]
	public void HealthDrainsBySecondsButNotWhilePaused ()
	{
		GameObject player = Player();
		GameObject e = Body(-4);
		Soldier(e, player);
		Run(0.02f);
		GamePlay.isPause = true;
		Run(2);
		Assert.Equal(100, GamePlay.playerHealth);
		Assert.Equal(0, Heard(e, "attack"));
		// At 100 frames a second, as at 50, a second in range takes 9.6; no hit lands before 1.3 s.
		GamePlay.isPause = false;
		// 100 steps of 0.01 s make one second.
		for (int i = 0; i < 100; i++) Host.Step(0.01f);
		Assert.Equal(100 - 9.6f, GamePlay.playerHealth, 2);
	}

	[Fact]
	public void RunningEnemyChasesThenShoots ()
	{
		GameObject player = Player();
		GameObject e = Body(-20);
		Shooter(e, player);
		// A second shooter, coming from the other side, is not held up by the first one's stop.
		GameObject other = Body(30);
		Shooter(other, player);
		Run(1);
		Assert.Equal(15, Vector3.Distance(e.transform.position, player.transform.position), 2);
		Run(1.1f);
		Assert.Equal(1, Heard(e, "step"));
		Assert.False(Part(e, "muzzle").activeSelf);
		Run(4);
		// The second shooter still closes to 4.8 to 5 units.
		Assert.InRange(Vector3.Distance(other.transform.position, player.transform.position), 4.8f, 5);
		Assert.True(Part(e, "muzzle").activeSelf);
		Assert.Equal(RigidbodyConstraints.FreezeAll, e.GetComponent<Rigidbody>().constraints);
		Assert.Equal(2, Heard(e, "attack"));
		int hits = Heard(e, "hit1", "hit2");
		Assert.True(hits > 0);
		// Only the hits take health; this enemy has no drain by the second.
		Assert.Equal(100 - hits * 0.5f, GamePlay.playerHealth, 3);
	}

	[Fact]
	public void RunningEnemyStaysFrozenBeyondActivationDistance ()
	{
		GameObject player = Player();
		// At z = -100 the shooter is beyond the distance that wakes it, and after a second it has
		// not moved at all.
		GameObject e = Body(-100);
		Shooter(e, player);
		Run(1);
		Assert.Equal(-100, e.transform.position.z);
		Assert.Equal(RigidbodyConstraints.FreezeAll, e.GetComponent<Rigidbody>().constraints);
		Assert.Equal(0, Heard(e, "step", "attack"));
	}
}
