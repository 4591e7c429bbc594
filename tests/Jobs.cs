/*
 * Runs the example scene under xUnit and checks what Screen, the console and PlayerPrefs hold
 * after scripted commands. Each test gets a scene loaded by its field initializer and its own
 * console writer. PlayerPrefs are not reset by a load, so tests that read the high score set Ghs
 * first.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Jobs
{
	Scene scene = Scene.Load();

	StringWriter output = new();

	/// <summary>
	/// Set after the field initializer has loaded the scene, so output from that first frame is not
	/// captured.
	/// </summary>
	public Jobs() => Console.SetOut(output);

	[Fact]
	public void HomeScreen()
	{
		PlayerPrefs.SetInt("Ghs", 7);
		scene = Scene.Load();
		Assert.Equal("[board tap pause] HighScore: 7 | Score : 0 | x 0 z 0 speed 16 eric MOB1_M1_Crouch_Idle timeScale 1", scene.Screen());
	}

	[Fact]
	public void TapRunsFasterEvery400Units()
	{
		scene.Command("tap");
		Assert.StartsWith("[scoreb tap pause tapper]", scene.Screen());
		Scene.Wait(3f);
		scene.Command("tap");
		Assert.Contains("[scoreb tap pause] HighScore", scene.Screen());
		// One frame after the first tap, 150 frames of waiting and one frame after the second tap
		// make 152 frames of 0.02 s, which is 3.04 seconds at speed 16.
		Assert.Equal(16f * 3.04f, scene.runner.transform.position.z, 0.01f);
		scene.runner.transform.position = new Vector3(0f, 0f, 399.9f);
		Scene.Wait(0.1f);
		Assert.Equal(17, start.speed);
		start.speed = 40;
		scene.runner.transform.position = new Vector3(0f, 0f, 799.9f);
		Scene.Wait(0.1f);
		Assert.Equal(40, start.speed);
	}

	[Fact]
	public void PauseAndPlay()
	{
		scene.Command("tap");
		scene.Command("pause");
		Scene.Wait(1f);
		Assert.Contains("[scoreb tap play tapper]", scene.Screen());
		// Only the frame after tap moved the runner, 16 × 0.02 = 0.32; the paused frames had zero
		// deltaTime.
		Assert.EndsWith("z 0.32 speed 16 eric run timeScale 0", scene.Screen());
		scene.Command("play");
		Assert.EndsWith("z 0.64 speed 16 eric run timeScale 1", scene.Screen());
	}

	[Fact]
	public void RateOpensTheMarket()
	{
		scene.Command("rate");
		Assert.Contains("market://details?id=com.example.runner", output.ToString());
	}

	[Fact]
	public void SwipesChangeLaneJumpAndSlide()
	{
		var eric = scene.start.eric.GetComponent<Animation>();
		scene.Command("tap");
		scene.Command("swipe left");
		scene.Command("swipe left");
		Assert.Equal(-3.5f, scene.runner.transform.position.x);
		// A 40-unit move, shorter than the commands' 100, is expected to leave the lane alone.
		Scene.Swipe(40f, 0f);
		scene.Command("swipe right");
		Assert.Equal(0f, scene.runner.transform.position.x);
		scene.Command("swipe right");
		scene.Command("swipe right");
		Assert.Equal(3.5f, scene.runner.transform.position.x);
		scene.Command("swipe up");
		scene.Command("swipe up");
		Assert.Equal("jump", output.ToString().Trim());
		Assert.Equal("Allosaurus_Jump", eric.playing);
		Scene.Wait(1f);
		Assert.Equal("Allosaurus_Run", eric.playing);
		scene.gesture.bigc.position = new Vector3(1f, 2f, 3f);
		scene.Command("swipe down");
		Assert.EndsWith("slide", output.ToString().Trim());
		Assert.Equal(2f, eric["Allosaurus_Hit02"].speed);
		Assert.Equal("Allosaurus_Hit02", eric.playing);
		Assert.Equal(new Vector3(), scene.gesture.bigc.position);
	}

	[Fact]
	public void CrashEndsTheRunAndKeepsTheHighScore()
	{
		PlayerPrefs.SetInt("Ghs", 20);
		scene.Command("crash");
		Assert.StartsWith("[board tap pause] HighScore", scene.Screen());
		scene.Command("tap");
		Scene.Wait(1f);
		scene.Command("crash");
		Scene.Wait(1f);
		// z 16.32 is 51 frames at speed 16, the tap's frame and the 50 waited; a score of 16 stays
		// below the stored 20.
		Assert.StartsWith("[board home pause tapper]   Score: 16 | Score : 16 | x 0 z 16.32", scene.Screen());
		scene.Command("home");
		scene.Command("tap");
		Scene.Wait(3f);
		scene.Command("crash");
		// 48 beats the stored 20, so nhs shows and Ghs is saved.
		Assert.StartsWith("[board home pause nhs]   Score: 48", scene.Screen());
		Assert.Equal(48, PlayerPrefs.GetInt("Ghs", 0));
	}

	[Fact]
	public void HomeOnlyAfterGameOver()
	{
		PlayerPrefs.SetInt("Ghs", 0);
		scene.Command("tap");
		Scene.Wait(1f);
		scene.Command("home");
		Assert.StartsWith("[scoreb tap pause tapper]", scene.Screen());
		scene.Command("crash");
		scene.Command("home");
		Assert.StartsWith("[board tap pause] HighScore: 16 | Score : 0 | x 0 z 0 speed 16 eric MOB1", scene.Screen());
	}
}
