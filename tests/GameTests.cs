/*
 * xUnit tests that drive Program like its console loop: the helper Play resets prefs and time
 * scale, loads a level, runs ';'-separated commands and returns the last report. They cover hangar
 * swipes and prefs, the flight buttons and the crash timer.
 */
using UnityEngine;
using Xunit;

public class GameTests {

	/// <summary>
	/// One swipe toward +x: began at 0, moved to 20 with delta 14, ended at 20.
	/// </summary>
	const string Right = "began 0 0;moved 20 0 14 0;ended 20 0;";

	string Play(string level, string lines){
		// Prefs and timeScale are static and Load does not reset them, so without this one test
		// leaks into the next.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Program.Load(level);
		string shown = "";
		foreach(string line in lines.Split(';'))
			shown = Program.Play(line);
		return shown;
	}

	[Fact]
	public void HangarSlidesHeaderAndFooterIn(){
		Assert.Contains("header 0, footer 0,", Play("hangar", "wait 1"));
	}

	[Fact]
	public void SwipesTurnTheCarouselOneSlot(){
		Assert.Contains("target1 100, target2 -100, target3 0, header 0, footer 0, selection 0, Vehicle 2 limit 1", Play("hangar", Right + Right + "wait 1.5"));
		Assert.Equal(Play("hangar", "wait 1.5"), Play("hangar", Right + "wait 2;began 0 0;moved -20 0 -14 0;ended 0 0;wait 1.5"));
	}

	[Fact]
	public void SwipesThatChangeNothing(){
		string start = Play("hangar", "wait 1.5");
		// A leftward delta, a delta of only 9 or a trailing stationary step each leave the hangar
		// unchanged.
		foreach(string moved in new[] { "moved -20 0 -14 0", "moved 20 0 9 0", "moved 20 0 14 0;stationary 20 0" })
			Assert.Equal(start, Play("hangar", "began 0 0;" + moved + ";ended 20 0;wait 1.5"));
		Assert.Contains("Vehicle 3 limit 2", Play("hangar", string.Join("wait 2;", Right, Right, Right, "wait 1.5")));
	}

	[Fact]
	public void PressedButtonDimsUntilReleased(){
		Assert.Contains("cam 300 alpha 0.3,", Play("flight", "began 300 0"));
		// Calling Program.Play directly continues the same scene, without the helper's reset.
		Assert.Contains("cam 300 alpha 1,", Program.Play("ended 300 0"));
	}

	[Fact]
	public void PauseStopsTime(){
		Assert.Contains("timeScale 0", Play("flight", "began -300 0"));
	}

	[Fact]
	public void GearPressesRetractThenLowerTheChosenAircraftsGear(){
		string shown = Play("flight", "pref Vehicle 2;began 0 0");
		Assert.Contains("wheelsdown 0 hidden, wheelsup 0,", shown);
		Assert.Contains("Fighter1 0 played frontwheelin,", shown);
		Program.Play("ended 0 0");
		shown = Program.Play("began 0 0");
		Assert.Contains("wheelsdown 0, wheelsup 0 hidden,", shown);
		Assert.Contains("Fighter1 0 played frontwheelout,", shown);
	}

	[Fact]
	public void CamSwitchesTheChosenAircraftsCamera(){
		Assert.Contains("FlightCamera1 0 camera off camera on,", Play("flight", "pref Vehicle 2;began 300 0;ended 300 0"));
	}

	[Fact]
	public void CrashLoadsGameOverAfterThreeSeconds(){
		// 2.9 s is 174 frames, short of three seconds; 0.2 s more adds 12 frames and crosses it.
		Assert.EndsWith("level flight", Play("flight", "pref GameOver Crash;wait 2.9"));
		Assert.EndsWith("level Game Over", Program.Play("wait 0.2"));
	}
}
