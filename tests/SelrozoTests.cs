/*
 * Runs the Selrozo scene through typed commands and checks the player's motion, its jumping, the
 * controller's recorded ground height and how the camera follows. The first test shows that
 * Altitude keeps its old value while the player is in the air. It takes the player's height only
 * after a ground contact. The second test checks that the camera ignores a small sideways shift
 * and vertical jumps. It also checks that the camera trails a running player at a fixed offset.
 * MyMath is checked directly, without a session.
 */
using UnityEngine;
using Xunit;

public class SelrozoTests : Session
{
	[Fact]
	public void TheSelrozoControllerMovesAndJumpsThePlayerAndRecordsItsGroundHeight()
	{
		Run("scene Selrozo", "key RightArrow 60");
		Player player = Get<Player>("Player");
		PlayerControllerSelrozo controller = Get<PlayerControllerSelrozo>("Script");
		Assert.Equal(100f, player.m_rigidbody2D.velocity.x);
		Assert.Equal(0f, controller.Altitude());

		string output = Run("key Space", "wait 1", "key Space");
		Assert.Equal(1, Count(output, "Jump"));
		Assert.True(player.transform.position.y > 0.005f);
		// The player has risen above 0.005, yet Altitude still reads 0 because no ground contact
		// has happened since the scene started.
		Assert.Equal(0f, controller.Altitude());

		Run("touch Player Ground", "wait 0.1");
		Assert.Equal(player.transform.position.y, controller.Altitude());
	}

	[Fact]
	public void TheSelrozoCameraHasADeadZoneAndIgnoresJumps()
	{
		Run("scene Selrozo", "wait 0.1");
		Transform camera = Named("Camera").transform;
		Assert.Equal(0.1f, camera.position.y, 0.0001);

		// A shift of 0.2 with a key press leaves camera x at 0, so a move this small stays inside
		// the dead zone.
		Named("Player").transform.localPosition = new Vector3(0.2f, 0);
		Run("key LeftArrow");
		Assert.Equal(0f, camera.position.x);

		Run("key RightArrow 60", "key Space", "wait 1");
		// After a run to the right, the camera sits 0.3 behind the player in x, and its y stays at
		// 0.1 through the jump.
		Assert.Equal(Named("Player").transform.position.x - 0.3f, camera.position.x, 0.001);
		Assert.Equal(0.1f, camera.position.y, 0.0001);
	}
}

public class MyMathTests
{
	[Fact]
	public void DigitsDistancesAndAngles()
	{
		Assert.Equal(1, MyMath.Figure(0));
		Assert.Equal(4, MyMath.Figure(4321));
		Assert.Equal(2, MyMath.GetNum(4321, 1));
		Assert.Equal(4, MyMath.GetNum(4321, 3));
		Assert.Equal(5f, MyMath.Distance(new Vector2(3, 4), new Vector2(0, 0)));
		Assert.Equal(Mathf.PI / 2, MyMath.GetAngle(new Vector3(0, 1), new Vector3(0, 0), 0f), 0.0001);
		// The third argument changes the result: the same vertical offset gives PI/2 with PI and
		// -PI/2 with -PI.
		Assert.Equal(Mathf.PI / 2, MyMath.GetAngle(new Vector3(0, -1), new Vector3(0, 0), Mathf.PI), 0.0001);
		Assert.Equal(-Mathf.PI / 2, MyMath.GetAngle(new Vector3(0, 1), new Vector3(0, 0), -Mathf.PI), 0.0001);
	}
}
