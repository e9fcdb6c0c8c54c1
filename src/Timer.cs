using UnityEngine;

/// <summary>
/// Stopwatch on Time.timeSinceLevelLoad. Elapsed time is now minus start minus paused_seconds.
/// </summary>
public class Timer : MonoBehaviour {

	public bool isStarted = false;		// determines if the timer is started
	public bool isPaused = false;		// determines if the timer is paused
	
	// start time of the timer, 
	// when this timer is started - it will be the time passed in from  Time.timeSinceLevelLoad
	double start = -1;	
	
	// amount that startTime gets increment by from a "toggle start". 
	// It is used to keep track of progress for having the timer "do stuff"
	double startTime = -1;	
	// elapsed time, in seconds of the timer
	double seconds = -1;	
	
	// tracks the time when the timer is paused
	double start_paused_seconds = -1;
	// total amount of paused time to remove from the elapsed time
	double paused_seconds = -1;
	
	// used for toggling based on the elapsed time
	private float timeDelay = 0f;
	
	// resets and stops this timer
	public void reset()
	{
		isStarted = false;
		// StartTimer calls reset first, so paused totals begin at 0 rather than the -1 initial
		// value.
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	// Stops this timer
	public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;
	}
	
	// Starts this timer
	public void StartTimer()
	{
		// Starting a running timer does nothing; call Stop first to restart it.
		if(isStarted)
			return;
		
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	// pauses the timer
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	// resumes the time
	public void resume()
	{
		isPaused = false;
		// Adds this pause's length. For example, pausing at 10 s and resuming at 13 s adds 3.
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	// sets the time duration for toggling
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	
	// increments the time by t
	public void Increment(float t)
	{
		start += t;
		
		// A start later than now would make the elapsed time negative, so the timer resets
		// instead.
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	
	// decrements the time by t
	public void Decrement(float t)
	{
		start -= t;
		if(start < 0)
		{
			reset();
		}
	}

/* all of the timers available */
	public int GetElapsedTime()
	{
		if(!isPaused && isStarted)
		{
			// Example: start 5, now 20 and paused 3 give 12 seconds.
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		// When paused or stopped, the last computed value is returned, or -1 if none has been
		// computed yet.
		return (int)seconds;
	}

	public float GetElapsedSeconds()
	{
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}
	

	public bool Toggle()
	{
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// startTime moves up to the current elapsed time on each hit. With a delay of 2, this
			// returns true on the first call after about 2, 4 and 6 s.
			if((seconds - startTime) >= timeDelay)
			{
				startTime = seconds;
				return true;
			}
			else return false;
		}
		return false;
	}
}
