/*
 * xUnit checks of the menu scene: each test gets a fresh instance whose field builds the scene and
 * whose constructor routes console output into log, then it clicks buttons by message, runs
 * simulated seconds and asserts on component state, object positions and the timing of logged
 * sounds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Jobs {

	StringWriter log = new();
	mainMenuManager menu = Scene.Build();

	public Jobs() => Console.SetOut(log);

	void Click(string button) => menu.gameObject.SendMessage(button);

	/// <summary>
	/// Reads the time of every log line for that sound and returns the gaps between them, with 0
	/// put in front so the first gap is the wait from the start; plays at 2.40 and 3.10 give [2.40,
	/// 0.70], and one play gives a single gap.
	/// </summary>
	double[] Gaps(string sound){
		var times = Regex.Matches(log.ToString(), @"([\d.]+)s: " + sound).Select(m => double.Parse(m.Groups[1].Value)).Prepend(0).ToArray();
		return times.Zip(times.Skip(1), (a, b) => b - a).ToArray();
	}

	static void Near(Vector3 expected, string name, float tolerance) => Assert.InRange(Vector3.Distance(expected, GameObject.Find(name).transform.position), 0, tolerance);

	[Fact]
	public void StartFadesToTheIntroOnlyTheFirstTime(){
		// Removing the PlayerPrefs file makes this a first start; the file survives the rebuild
		// below, so the second start ends in scene_default instead.
		PlayerPrefs.DeleteAll();
		Click("button_start");
		Engine.Run(0.2f);
		Click("button_whatIsThisPlace");
		Engine.Run(1);
		Assert.Equal(1, menu.fadeout.color.a);
		Assert.True(menu.icon_can.enabled);
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.True(staticc_variables.showIntro_pressedStart);
		Assert.Single(Gaps("menu plays"));
		menu = Scene.Build();
		Click("button_start");
		Engine.Run(1);
		Assert.Equal("scene_default", Application.loadedLevelName);
	}

	[Fact]
	public void WhatIsThisPlaceShowsTheIntro(){
		staticc_variables.showIntro_pressedStart = true;
		Click("button_whatIsThisPlace");
		Engine.Run(1);
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.False(staticc_variables.showIntro_pressedStart);
	}

	[Fact]
	public void FullscreenToggles(){
		Screen.fullScreen = false;
		foreach (var label in new[] { "Go Windowed", "Go Fullscreen" }){
			Click("button_fullscreen");
			Engine.Run(0.02f);
			Assert.Equal(label, menu.fullscreenText.text);
		}
	}

	[Fact]
	public void QuitQuitsWithAClick(){
		Click("button_quit");
		Assert.True(Engine.quit);
		Assert.Single(Gaps("menu plays"));
	}

	[Fact]
	public void TheMenuFreesTheCursorAndSprays(){
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		Engine.Run(30);
		Assert.True(Cursor.visible);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Assert.True(Gaps("spray plays").Length > 3);
		Assert.All(Gaps("spray plays"), g => Assert.InRange(g, 1.99, 6.05));
	}

	[Fact]
	public void CansFollowTheNodesInALoop(){
		Engine.Run(2.5f);
		Near(new Vector3(2.48f, 0, 0), "can", 0.01f);
		Assert.InRange(Vector3.Distance(new Vector3(270, 90, 180), GameObject.Find("can").transform.rotation.eulerAngles), 0, 2);
		Engine.Run(6.5f);
		Near(new Vector3(2.12f, 0, 0), "can", 0.05f);
	}

	[Fact]
	public void CanNoiseWaitsThenClinks(){
		Engine.Run(50);
		var gaps = Gaps("cans plays");
		Assert.InRange(gaps[0], 2.39, 5.7);
		Assert.All(gaps[1..25], g => Assert.InRange(g, 0.59, 1.43));
		Assert.InRange(gaps[25], 2.39, 5.7);
		Assert.Contains("clink1", log.ToString());
		Assert.Contains("clink2", log.ToString());
	}

	[Fact]
	public void ConstRotateTurns(){
		Engine.Run(2);
		// At 90° a second, two seconds give 180.
		Assert.Equal(180, GameObject.Find("spinner").transform.rotation.eulerAngles.y, 0.01);
	}

	[Fact]
	public void ThePosterDriftsAndComesBack(){
		GameObject.Find("poster").transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(10);
		// With yaw 90 the stub's Translate maps local +z onto world +x, which is why the expected
		// drift shows up on x.
		Near(new Vector3(15, 1, 0), "poster", 0.01f);
		Engine.Run(23.1f);
		Near(new Vector3(5.08f, 1, 0), "poster", 0.01f);
	}

	[Fact]
	public void TheTextureScrolls(){
		Engine.Run(2);
		// Direction 0.5 times 2 seconds gives the expected offset of 1.
		Assert.Equal(1, GameObject.Find("floor").GetComponent<Renderer>().material.mainTextureOffset.x, 0.01);
	}
}
