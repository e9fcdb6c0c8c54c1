/*
 * Checks the library pieces the game uses: touch-driven movers in a level and in the store, the
 * samples scene, the screen-scaling and input helpers in Utils, and the Timer component. Each
 * piece runs against game time that moves only through wait commands.
 */
using UnityEngine;
using Xunit;

public class LibraryTests : HostTest
{
	[Fact]
	public void TouchMoversFollowDragsButNotWhilePaused()
	{
		Play(1);
		// A drag of 100 by 40 leaves the mover at 50, 20; a drag made while paused moves it no
		// further.
		Run("drag 100 40", "wait 2");
		Assert.Equal("(50, 20, -30)", Find("SmoothTouchMovement").transform.position.ToString("F0"));
		Run("click PauseButton", "drag 100 0", "click ResumeButton", "wait 2");
		Assert.Equal("(50, 20, -30)", Find("SmoothTouchMovement").transform.position.ToString("F0"));
		// In the store, a drag of 100 moves the description bar to x 50, and a drag of 10 on gun1
		// turns it to 40 degrees.
		Run("click PauseButton", "click HomeButton", "click StoreButton", "drag 100 0 BottomDescriptionBar", "wait 2");
		Assert.Equal(50f, Find("BottomDescriptionBar").transform.position.x, 0);
		Run("click GunsButton_StoreMenu", "drag 10 0 gun1", "wait 2");
		Assert.Equal(40f, Find("gun1").transform.eulerAngles.y, 0);
	}

	[Fact]
	public void SamplesMoveRotateFollowWalkAndOpenTheLink()
	{
		Engine.LoadScene("Samples");
		Run("wait 0.6");
		Assert.Equal(-4.5f, Find("MoveSample").transform.position.x, 1);
		Assert.InRange(Find("RotateSample").transform.eulerAngles.x, 10f, 90f);
		Assert.True(Find("Bullet").transform.position.z > 1f);
		Assert.Contains("[http://itween.pixelplacement.com]", Engine.Gui);
		Run("wait 0.5");
		Assert.Equal(-5f, Find("MoveSample").transform.position.x, 1);
		Run("gui http://itween.pixelplacement.com", "wait 1");
		Assert.Contains("OpenURL http://itween.pixelplacement.com", Output);
		Assert.Equal(-4f, Find("MoveSample").transform.position.x, 1);
		Run("wait 1.5");
		Assert.Equal("(5.0, 0.0, 0.0)", Find("SampleNavMesh").transform.position.ToString());
		Assert.Contains("agent destination (5.0, 0.0, 0.0)", Output);
		Assert.Equal(3f, Find("TestRotation").transform.position.y, 1);
		Assert.False(Active("Bullet"));
	}

	[Fact]
	public void UtilsScaleToTheScreenAndReadNetworkAndBackKey()
	{
		// The expected values map 480 to 960 and 320 to 540, and percX agrees with getX.
		Assert.Equal(960f, Utils.getX(480f));
		Assert.Equal(540f, Utils.getY(320f));
		Assert.Equal(Utils.getX(100f), Utils.percX(100f));
		Assert.Equal(1920f / 1080f * 2f / 3f, Utils.getVector3(new Vector3(1f, 5f, 0f)).x, 4);
		Transform t = new GameObject("multires").transform;
		t.localScale = new Vector3(3f, 2f, 1f);
		Assert.Equal(3f * 2f / 3f * 1920f / 1080f, Utils.getMultiObjectX(t), 4);
		Assert.Equal(2f * 1.5f * 1920f / 1080f, Utils.getMultiObjectY(t), 4);
		Utils.makeMultiresObject(t);
		Assert.Equal(new Vector3(Utils.getMultiObjPosX(3f), 2f, 1f).ToString("F4"), t.localScale.ToString("F4"));
		Assert.True(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Utils.isInternetConnected());
		// The back key reads as pressed only on the frame it was set.
		Engine.Key = KeyCode.Escape;
		Assert.True(new Utils().isBackKeyPressed());
		Run("wait 0.02");
		Assert.False(new Utils().isBackKeyPressed());
	}

	[Fact]
	public void TimerMeasuresGameTimeTogglesAndPauses()
	{
		Engine.LoadScene("Stats");
		Run("wait 1");
		Timer timer = new GameObject("timer").AddComponent<Timer>();
		timer.SetTimeDuration(0.5f);
		timer.StartTimer();
		Run("wait 0.3");
		// With a 0.5 s duration, Toggle is false at 0.3 s, true once at 0.6 s and false right
		// after, and the elapsed time stays 0.6.
		Assert.False(timer.Toggle());
		Run("wait 0.3");
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		Assert.Equal(0.6f, timer.GetElapsedSeconds(), 3);
		// A paused timer holds its time through a second of waiting; 0.5 s after resuming, the
		// whole seconds read 1.
		timer.pause();
		Run("wait 1");
		Assert.Equal(0.6f, timer.GetElapsedSeconds(), 3);
		timer.resume();
		Run("wait 0.5");
		Assert.Equal(1, timer.GetElapsedTime());
		timer.Increment(0.5f);
		timer.Decrement(0.2f);
		Assert.Equal(0.8f, timer.GetElapsedSeconds(), 3);
		// A large increment stops the timer, and Stop ends one that was just started.
		timer.Increment(5f);
		Assert.False(timer.isStarted || timer.Toggle());
		timer.StartTimer();
		timer.Stop();
		Assert.False(timer.isStarted);
	}
}
