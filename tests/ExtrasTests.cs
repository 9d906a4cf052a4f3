/*
 * Checks smaller level 2 scripts one at a time: the boat's wobble, arrow-key camera moves, the
 * mouse-look gun with pooled bullets, a sprite fade, a stepwise mover and a cached collider size.
 * Each test starts the level with Play(2) and advances game time with Wait or single frames before
 * reading named objects.
 */
using Example;
using UnityEngine;
using Xunit;

public class ExtrasTests : GameTest
{
	[Fact]
	public void TheBoatWobblesToFifteenDegreesAndBackOverItsStability()
	{
		Play(2);
		Spawner.killSpawning();
		Wait(4);
		Assert.InRange(Find("Boat").transform.eulerAngles.z, 7, 8);
		Wait(4);
		Assert.Equal(15, Find("Boat").transform.eulerAngles.z, 0);
		Wait(8);
		// eulerAngles.z comes back in 0..360, so a tilt just under level, such as 359.8, is mapped
		// by DeltaAngle to -0.2, which rounds to 0 at precision 0.
		Assert.Equal(0, Mathf.DeltaAngle(0, Find("Boat").transform.eulerAngles.z), 0);
	}

	[Fact]
	public void ArrowKeysMoveTheCamera()
	{
		Play(2);
		Engine.SetKey(KeyCode.LeftArrow, true);
		Wait(1);
		Engine.SetKey(KeyCode.LeftArrow, false);
		Engine.SetKey(KeyCode.UpArrow, true);
		Wait(0.5f);
		Engine.SetKey(KeyCode.UpArrow, false);
		Vector3 position = Find("MainCamera").transform.position;
		Assert.Equal(-10, position.x, 1);
		Assert.Equal(6, position.y, 1);
		Assert.Equal(10, position.z, 1);
	}

	[Fact]
	public void TheMouseLookCameraTurnsWithTheMouseAndFiresPooledBullets()
	{
		Play(2);
		Engine.SetMouse(true, 0, 0);
		Engine.Frame(Program.FRAME);
		Engine.SetMouse(false, 0, 0);
		GameObject bullet = Object.FindObjectOfType<Bullet>().gameObject;
		Vector3 start = bullet.transform.position;
		Wait(1);
		// Precision 0 rounds both sides to whole units, so the bullet must cover about 60 units
		// along z in one second.
		Assert.Equal(start.z + 60, bullet.transform.position.z, 0);
		Wait(2.1f);
		// By 3.1 s the bullet is inactive, and the next click must reuse that same object.
		Assert.False(bullet.activeSelf);
		Engine.SetMouse(true, 0, 0);
		Engine.Frame(Program.FRAME);
		Assert.True(bullet.activeSelf);
		Engine.SetMouse(false, 2, 0);
		Wait(0.5f);
		Assert.NotEqual(0, Find("MouseLookCamera").transform.eulerAngles.y);
	}

	[Fact]
	public void TheSpriteFadesItsAlphaOverItsTime()
	{
		Play(2);
		Send("FadeSprite", "startFade");
		Assert.Equal(0, Find("FadeSprite").GetComponent<SpriteRenderer>().color.a);
		Wait(0.5f);
		Assert.Equal(0.5f, Find("FadeSprite").GetComponent<SpriteRenderer>().color.a, 1);
		Wait(0.6f);
		Assert.Equal(1, Find("FadeSprite").GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void TheWaveMoverStepsEachFrameUntilNearItsTarget()
	{
		Play(2);
		float x = Find("WaveMover").transform.position.x;
		Wait(1);
		Assert.Equal(x + 30, Find("WaveMover").transform.position.x, 0);
		Wait(7);
		x = Find("WaveMover").transform.position.x;
		Assert.InRange(x, 200, 202);
		Wait(1);
		Assert.Equal(x, Find("WaveMover").transform.position.x);
	}

	[Fact]
	public void TheRayTestBoxCachesItsColliderSize()
	{
		Play(2);
		RayTestScript box = Find("RayTestBox").GetComponent<RayTestScript>();
		System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
		// The fields are read by reflection and compared as boxed objects, so they must be floats:
		// a boxed int 2 would not equal 2f.
		Assert.Equal(2f, typeof(RayTestScript).GetField("colliderWidth", field).GetValue(box));
		Assert.Equal(3f, typeof(RayTestScript).GetField("colliderHeight", field).GetValue(box));
	}
}
