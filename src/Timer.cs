using UnityEngine;

/// <summary>
/// Measures seconds since StartTimer on Time.timeSinceLevelLoad, minus paused time. Toggle reports
/// each timeDelay interval once.
/// </summary>
public class Timer : MonoBehaviour {
	public bool isStarted;
	public bool isPaused;
	private float timeDelay;
	
	private double start= -1.0;
	private double startTime = -1.0;
	private double seconds = -1.0;
	
	private double start_paused_seconds = -1.0;
	private double paused_seconds = -1.0;

	/// <summary>
	/// Leaves isStarted false. Until a read while running, GetElapsed methods return the cached
	/// seconds, which start at -1.
	/// </summary>
	public void reset() //start timer or reset if timer is already started.
	{
		this.isStarted = false;
		this.start_paused_seconds = 0;
		this.paused_seconds = 0;
		this.isPaused = false;
		this.start = Time.timeSinceLevelLoad;
		this.startTime = 0;
	}
	
	public void Stop() //same just setting bools to false. Use this to stop a timer already
	{
		this.reset();
		this.isPaused = false;
		this.isStarted = false;
	}
	
	/// <summary>
	/// Repeated calls while running are ignored.
	/// </summary>
	public void StartTimer() //start the timer only if its not started
	{
		if(isStarted)
		{
			return;
		}
		this.reset();
		this.startTime = 0;
		this.start= Time.timeSinceLevelLoad;
		this.isStarted = true;
		this.isPaused = false;
	}
	
	public void pause() //set pause to true to pass time
	{
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}
	
	public void resume()
	{
		this.isPaused = false;
		// Example: paused at 10 seconds and resumed at 14 adds 4 to paused_seconds.
		this.paused_seconds += Time.timeSinceLevelLoad - this.start_paused_seconds; //now the pause time is added to paused seconds so it can be calculated later
	}
	
	public void SetTimeDuration(float t)
	{
		this.timeDelay = t;
	}
	
	public void Increment(float t)
	{
		// Moving start later shortens the elapsed time. Going past the current time resets and
		// stops the timer.
		this.start += t;
		if(this.start > Time.timeSinceLevelLoad)
		{
			this.reset();
		}
	}
	
	public void Decrement(float t)
	{
		 // Moving start earlier lengthens the elapsed time. A start below 0 resets the timer.
		 this.start-=t;
		 if(this.start < 0)
		 {
			this.reset();
		 }
	}
	
	public int GetElapsedTime()
	{
		if(!this.isPaused && this.isStarted)
		{
			// Example: start 2, now 20 and 3 paused seconds give 15.
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			return (int)(this.seconds);
		}
		return (int) (this.seconds);
	}
	
	public float GetElapsedSeconds()
	{
		if(!this.isPaused && this.isStarted)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			return (float) (this.seconds);
		}
		return (float) (this.seconds);
	}
	
	public bool Toggle()
	{
		if(!this.isPaused && this.isStarted)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			// With timeDelay 5, returns true near 5, 10, 15 and so on. Each interval counts from
			// the last true, which startTime holds.
			if(this.seconds - this.startTime >= this.timeDelay)
			{
				this.startTime = this.seconds;
				return true;
			}
			return false;
		}
		return false;
	}

}
