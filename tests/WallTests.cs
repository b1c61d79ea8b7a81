/*
 * Drives the wall scripts directly in a bare scene, checking how far a wall slides per physics
 * step and the order of its speed levels. The tests run one at a time, since the scene, clock and
 * preferences are static.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WallTests {
	[Fact]
	public void FastestWallSlidesByPosTimesSpeedEachPhysicsStep () {
		Scene.Clear();
		var wall = new GameObject("wall").AddComponent<MoveWallsFastest>();
		Scene.Frame();
		Scene.Frame();
		// Each frame runs Start and then FixedUpdate, so two frames give two steps: 2 × 0.1 × 200
		// × 0.02 = 0.8.
		Assert.Equal(2 * 0.1f * 200 * 0.02f, wall.transform.position.x, 4);
	}

	[Fact]
	public void FastestWallIsFasterAtEachLevelFrom110On () {
		var wall = new GameObject("wall").AddComponent<MoveWallsFastest>();
		var speeds = new[] { (Action)wall.DoubleSpeed110, wall.DoubleSpeed120, wall.DoubleSpeed125, wall.DoubleSpeed130, wall.DoubleSpeed135, wall.DoubleSpeed140 }
			.Select(level => { level(); return wall.wallSpeed; }).ToList();
		Assert.Equal(speeds.Distinct().OrderBy(s => s), speeds);
	}

	[Fact]
	public void FastWallSlidesAt140AgainAfterADoubleSpeedLevelAndRestSpeed () {
		Scene.Clear();
		var wall = new GameObject("wall").AddComponent<MoveWallsFast>();
		Scene.Frame();
		wall.DoubleSpeed50();
		Scene.Frame();
		wall.RestSpeed();
		Scene.Frame();
		// One step at each speed: 0.1 × 530 × 0.02 = 1.06.
		Assert.Equal(0.1f * (140 + 250 + 140) * 0.02f, wall.transform.position.x, 4);
	}
}
