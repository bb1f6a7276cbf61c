/*
 * Builds enemies with Scene's helpers, steps frames and checks how Status and StatusMoving die.
 * Health falls by the damage, and the killing blow plays one die sound, turns off the AI, hides
 * the gun and mesh, zeroes the collider, shows the ragdoll and destroys the enemy about a second
 * later. Only a Status death counts in Status.died and adds 10 to the score, and later damage
 * changes nothing. CopyTransformsRecurse, on both scripts, copies positions and rotations onto
 * children whose names match along the same path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Enemy health, death and the ragdoll's pose copy.
public class DeathTests : Scene
{
	static Status Standing (GameObject player)
	{
		// Body's number is the z place, so this soldier starts at z = -100; the frame lets its
		// scripts' Start run before any damage.
		GameObject e = Body(-100);
		Status s = e.AddComponent<Status>();
		s.AI = Soldier(e, player);
		Dies(s, e);
		Run(0.02f);
		return s;
	}

	public static StatusMoving Patroller (GameObject player)
	{
		GameObject e = Body(30, 10);
		activation2 wake = Waker<activation2>(e, player, Soldier(e, player));
		PatrolBehavior patrol = e.AddComponent<PatrolBehavior>();
		patrol.waypoints = new[] { Make("A", 30, null, 10).transform, Make("B", 30, null, -10).transform };
		patrol.speed = 10;
		StatusMoving s = e.AddComponent<StatusMoving>();
		s.AI = wake.ai;
		s.activation2 = wake;
		s.patrolling = wake.patrolling = patrol;
		Dies(s, e);
		return s;
	}

	/// <summary>
	/// Must follow the killing blow with no frames between, since it checks that the enemy is still
	/// there after 0.9 s and gone by 1.1 s.
	/// </summary>
	static void AssertDead (MonoBehaviour s, MonoBehaviour ai)
	{
		GameObject e = s.gameObject;
		Assert.Equal(1, Heard(e, "die"));
		Assert.False(ai.enabled);
		Assert.False(Part(e, "gun").activeSelf);
		Assert.Equal(0, e.GetComponent<CapsuleCollider>().radius);
		Assert.Equal(0, e.GetComponent<CapsuleCollider>().height);
		Assert.False(e.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.True(Part(e, "ragdoll").activeSelf);
		Run(0.9f);
		Assert.True(e);
		Run(0.2f);
		Assert.False(e);
	}

	[Fact]
	public void EnemyDiesAtZeroHealthAndScores ()
	{
		Status s = Standing(Player());
		s.ApplyDamage(60, new Vector3(0, 0, 1));
		Assert.Equal(40, s.hp);
		Assert.False(Part(s.gameObject, "ragdoll").activeSelf);
		// 40 - 60 goes below zero, so this shot kills.
		s.ApplyDamage(60, new Vector3(0, 0, 1));
		Assert.Equal(1, Status.died);
		Assert.Equal(10, GamePlay.score);
		AssertDead(s, s.AI);
	}

	[Fact]
	public void MovingEnemyDiesWithItsWakersAndPatrolOffAndNoScore ()
	{
		GameObject player = Player();
		StatusMoving s = Patroller(player);
		s.activation = Waker<matchDistancel1>(s.gameObject, player, s.AI);
		Run(0.02f);
		// died is static; it is zeroed so the check below sees only this death.
		Status.died = 0;
		s.ApplyDamage(100, new Vector3(0, 0, 1), 0);
		Assert.False(s.activation.enabled);
		Assert.False(s.activation2.enabled);
		Assert.False(s.patrolling.enabled);
		Assert.Equal(0, Status.died);
		Assert.Equal(0, GamePlay.score);
		AssertDead(s, s.AI);
	}

	[Fact]
	public void DamageAfterDeathChangesNothing ()
	{
		GameObject player = Player();
		Status s = Standing(player);
		StatusMoving m = Patroller(player);
		m.activation = Waker<matchDistancel1>(m.gameObject, player, m.AI);
		s.ApplyDamage(100, new Vector3(0, 0, 1));
		m.ApplyDamage(100, new Vector3(0, 0, 1));
		// Both overloads are tried on both dead enemies.
		s.ApplyDamage(10, new Vector3(0, 0, 1));
		s.ApplyDamage(10, new Vector3(0, 0, 1), 0);
		m.ApplyDamage(10, new Vector3(0, 0, 1));
		m.ApplyDamage(10, new Vector3(0, 0, 1), 0);
		Assert.Equal(0, s.hp);
		Assert.Equal(0, m.hp);
		Assert.Equal(1, Status.died);
		Assert.Equal(10, GamePlay.score);
		Assert.Equal(1, Heard(s.gameObject, "die"));
		Assert.Equal(1, Heard(m.gameObject, "die"));
	}

	[Fact]
	public void PoseCopyMatchesChildrenByName ()
	{
		GameObject src = Make("root", 1), hip = Make("hip", 2, src);
		Make("knee", 3, hip);
		src.transform.rotation = hip.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		foreach (System.Action<Transform, GameObject> copy in new System.Action<Transform, GameObject>[] {
			Make("s").AddComponent<Status>().CopyTransformsRecurse, Make("m").AddComponent<StatusMoving>().CopyTransformsRecurse })
		{
			// The target holds a second hip under cape, which has no source; both it and cape keep
			// z = 0 and no turn, so matching follows the path, not the name alone.
			GameObject dst = Make("root"), dstHip = Make("hip", 0, dst), knee = Make("knee", 0, dstHip), cape = Make("cape", 0, dst), tassel = Make("hip", 0, cape);
			copy(src.transform, dst);
			Assert.Equal(new[] { 1f, 2, 3, 0, 0 }, new[] { dst, dstHip, knee, cape, tassel }.Select(o => o.transform.position.z));
			Assert.Equal(90, dstHip.transform.eulerAngles.y, 3);
			Assert.Equal(0, cape.transform.eulerAngles.y, 3);
		}
	}
}
