/*
 * Checks the objects beside the car in a freshly started scene: the chase camera's place, aim and
 * field of view, the boosters' state at start, where the two boards are placed, and the rain
 * splashes' spawning and lifetime. Each test drives Scene.Report and Scene.Frame and compares
 * positions within 0.01 per axis.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
	readonly Scene scene = new Scene();
	Transform camera => scene.chase.transform;

	public WorldTests()
	{
		scene.Start();
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(new[] { expected.x, expected.y, expected.z }, new[] { actual.x, actual.y, actual.z }, (a, b) => System.Math.Abs(a - b) < 0.01f);
	}

	[Fact]
	public void ChaseCameraSitsBehindTheCarAndLooksAtIt()
	{
		scene.Report(0, 0, 0);
		scene.Frame(1);
		Near(new Vector3(0, 1.4f, -6.4f), camera.position);
		Near(new Vector3(0, -1.4f, 6.4f) * (1 / new Vector3(0, 1.4f, 6.4f).magnitude), camera.rotation * Vector3.forward);
		scene.Report(0, 0, 90);
		scene.Frame(1);
		// With yaw 90 the car faces +x, so behind it is -x.
		Near(new Vector3(-6.4f, 1.4f, 0), camera.position);
	}

	[Fact]
	public void ChaseCameraSwingsRoundWhenReversingAndWidensWithSpeed()
	{
		scene.Report(0, -20, 0);
		scene.Frame(1);
		Near(new Vector3(0, 1.4f, 6.4f), camera.position);
		Assert.Equal(70, scene.chase.GetComponent<Camera>().fieldOfView, 4);
	}

	[Fact]
	public void BoostersAreHiddenAtStart()
	{
		Assert.False(scene.blur.boosters.active);
	}

	[Fact]
	public void BoardsGoToTheBottomScreenCornersAndOtherTypesStay()
	{
		// For fov 60 on an 800 by 600 screen, depth 8 gives a half-height of 8 times tan 30
		// degrees, about 4.62, and a half-width of 4.62 times 800/600, about 6.16. These are the
		// bottom corners for a camera at the origin facing z.
		Near(new Vector3(-6.16f, -4.62f, 8), scene.leftBoard.transform.position);
		Near(new Vector3(6.16f, -4.62f, 8), scene.rightBoard.transform.position);
		scene.leftBoard.type = 3;
		scene.leftBoard.transform.position = new Vector3(1, 2, 3);
		scene.leftBoard.Start();
		Near(new Vector3(1, 2, 3), scene.leftBoard.transform.position);
	}

	[Fact]
	public void RainSplashesParticlesOverMaxEnergyForHalfASecond()
	{
		scene.emitter.maxEnergy = 5;
		scene.emitter.particles = new[] { new Particle { energy = 3, position = new Vector3(1, 0, 4) }, new Particle { energy = 6, position = new Vector3(2, 0, 5) } };
		scene.Frame(0.25f);
		// Only the particle whose energy 6 is over maxEnergy 5 is zeroed, and it spawns a splash
		// at its position.
		Assert.Equal(new[] { 3f, 0 }, new[] { scene.emitter.particles[0].energy, scene.emitter.particles[1].energy });
		Assert.Equal(new Vector3(2, 0, 5), Assert.Single(GameObject.FindGameObjectsWithTag("splash")).transform.position);
		scene.Frame(0.25f);
		Assert.Single(GameObject.FindGameObjectsWithTag("splash"));
		scene.Frame(0.25f);
		// The splash was spawned at time 0.25, is still there at 0.5 and is gone at 0.75.
		Assert.Empty(GameObject.FindGameObjectsWithTag("splash"));
	}
}
