/*
 * Drives the example program through its text commands and checks the panels, the shared static
 * state, the stored preferences and the console log. The constructor points console output at a
 * fresh writer and then calls Load, so each test gets a rebuilt scene and sees only its own log
 * lines. Send fails a test whenever Run answers with the help text. Load clears neither
 * PlayerPrefs nor the take-off and landing flags, so those values can carry from one test into the
 * next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

// One class: the scripts share static state, so the tests run one after another.
public class GameTests {
  /// <summary>
  /// Debug.Log writes to the console, so lines such as Play reduceSpeed and the stub's Destroy
  /// notices collect here.
  /// </summary>
  StringWriter log = new StringWriter();

  public GameTests() {
    Console.SetOut(log);
    Load();
  }

  static void Send(params string[] lines) {
    foreach (var line in lines) Assert.NotEqual(Help, Run(line));
  }

  /// <summary>
  /// Takes off first, since trigger commands are dropped while the plane is inactive; the tests
  /// below expect four checkpoints to win and three not to.
  /// </summary>
  static void Finish(int checkPoints) {
    Send("takeoff");
    for (int i = 0; i < checkPoints; i++) Send("enter CheckPoints");
    Send("enter FinishPoint");
  }

  [Fact]
  public void HudShowsThePlanesReadings() {
    Send("takeoff", "fly 150 42.5 0.45 800", "enter CheckPoints");
    // Throttle 0.45 is expected to show as 45.0%, and one checkpoint out of the level's five as
    // 1/5.
    Assert.StartsWith("42.5meters 150.0knots 800.0kg 45.0% tasks 1/5 |", Run("tick 0.02"));
    Assert.Equal(150f, StaticVariables.planeSpeed);
  }

  [Fact]
  public void TakeOffCutSceneHandsControlOver() {
    Send("takeoff");
    Assert.True(plane.activeSelf && inGamePan.activeSelf && StaticVariables.isStartEngine);
  }

  [Fact]
  public void LandingCutSceneCompletesTheLevel() {
    Send("landing");
    Assert.True(completePan.activeSelf);
  }

  [Fact]
  public void CheckPointCountsOnceAndSpawnsAnEffect() {
    Send("takeoff", "enter CheckPoints");
    Assert.Equal(1, StaticVariables.taskCount);
    Assert.False(scene.Find(go => go.CompareTag("CheckPoints")).activeSelf);
    Assert.Contains("Destroy colPart(Clone) after 2 s", log.ToString());
  }

  [Fact]
  public void FinishWinsAndRecordsTheTakeOffLicence() {
    Send("pref Liecence1 TakeOff", "pref PlayerSelect Player2", "pref UnlockLevels 3");
    Finish(4);
    Assert.True(StaticVariables.isWin && completePan.activeSelf && !inGamePan.activeSelf);
    Assert.Equal(4, PlayerPrefs.GetInt("UnlockLevels"));
    Assert.Equal(1, PlayerPrefs.GetInt("Liecense"));
    Assert.Equal("Completed", PlayerPrefs.GetString("TakeOffLic4P2"));
  }

  [Fact]
  public void FinishWithTooFewTasksDoesNothing() {
    Send("pref UnlockLevels 3");
    Finish(3);
    Assert.False(StaticVariables.isWin || completePan.activeSelf);
    Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
  }

  [Fact]
  public void UnlockStopsPastTen() {
    // Level 10 is expected to unlock 11, and 11 to stay at 11.
    foreach (var (before, after) in new[] { (10, 11), (11, 11) }) {
      // Rebuilds the scene on each pass, since the first win spends the checkpoints and sets
      // isWin, which GameManager.Awake clears.
      Load();
      Send("pref UnlockLevels " + before);
      Finish(4);
      Assert.Equal(after, PlayerPrefs.GetInt("UnlockLevels"));
    }
  }

  [Fact]
  public void LandingLicenceForAnUnknownPilotIsStoredForNone() {
    Send("pref Liecence2 Landing", "pref PlayerSelect Player4");
    Finish(4);
    Assert.Equal(2, PlayerPrefs.GetInt("Liecense"));
    foreach (var pilot in new[] { "P1", "P2", "P3" }) Assert.Equal("", PlayerPrefs.GetString("LandingLic4" + pilot));
  }

  [Fact]
  public void DangerEndsTheRound() {
    Send("takeoff", "enter Danger");
    Assert.True(overPan.activeSelf && !inGamePan.activeSelf);
  }

  [Fact]
  public void NoCrashOnTheAirportOrAfterWinning() {
    // On the airport, Danger and Untagged hits are expected to leave the round running; after exit
    // Airport an Untagged hit ends it.
    Send("takeoff", "enter Airport", "enter Danger", "enter Untagged");
    Assert.False(overPan.activeSelf);
    Send("exit Airport", "enter Untagged");
    Assert.True(overPan.activeSelf);
    Load();
    Finish(4);
    Send("enter Danger");
    Assert.False(overPan.activeSelf);
  }

  [Fact]
  public void CautionZoneWarnsWhenFastOrHigh() {
    Send("takeoff", "enter Cuation");
    Assert.Contains("Play reduceSpeed", log.ToString());
    Send("fly 100 10 0.5 500", "tick 0.02", "stay Cuation");
    Assert.True(dangerPan.activeSelf);
    Assert.Equal("Please Reduce your speed and Land to Airport", UIManager.um.cautionText.text);
    // 99 knots at 39 clears the warning and 99 at 40 raises it again, so the altitude bound lies
    // between 39 and 40.
    Send("fly 99 39 0.5 500", "tick 0.02", "stay Cuation");
    Assert.False(dangerPan.activeSelf);
    Send("fly 99 40 0.5 500", "tick 0.02", "stay Cuation");
    Assert.True(dangerPan.activeSelf);
  }

  [Fact]
  public void LandingApproachShowsTheFlareOnlyWhenLowAndSlow() {
    Send("takeoff", "fly 100 31 0.5 500", "enter Landing");
    Assert.Contains("Play landing", log.ToString());
    Assert.False(flare.activeSelf);
    Send("fly 100 30 0.5 500", "enter Landing");
    Assert.True(flare.activeSelf);
  }

  [Fact]
  public void FlareTurnsItselfOffAfterThreeSecondsEachTime() {
    Send("takeoff", "fly 50 10 0.5 500");
    for (int i = 0; i < 2; i++) {
      Send("enter Landing", "tick 2.5");
      Assert.True(flare.activeSelf);
      Send("tick 0.5");
      Assert.False(flare.activeSelf);
    }
  }

  [Fact]
  public void PanelAnimatorFollowsThePanel() {
    var animator = overPan.GetComponent<Animator>();
    Send("takeoff", "enter Danger");
    Assert.True(animator.GetBool("isActive"));
    overPan.SetActive(false);
    Assert.False(animator.GetBool("isActive"));
  }
}
