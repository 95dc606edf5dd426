using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace XnaUtils {

/// <summary>
/// Runs actions once after a delay measured in total game seconds, but only while Update is being
/// called.
/// </summary>
public static class Invoker {
  struct Task {
    public float time;
    public Action act;
  }

  static List<Task> tasks = new List<Task>();
  static float currentTime = 0;

  public static void Update(GameTime gameTime)
  {
    currentTime = (float)gameTime.TotalGameTime.TotalSeconds;
	// Walking backward lets RemoveAt run without skipping items. A task is removed before its
	// action runs, and the index is checked against the count, so an action may add tasks or Clear.
	for (var i = tasks.Count-1; i>=0 ; i--)
	{
	    if (i < tasks.Count && tasks[i].time <= currentTime)
		{
		  Action act = tasks[i].act;
		  tasks.RemoveAt(i);
		  act();
		}
	}
  }

  public static void Invoke(Action action, float when) {
    // The delay is added to the time of the last Update, so calls made before the first Update
    // count from zero.
    tasks.Add(new Task { act = action, time = currentTime + when });
  }

  public static void Clear() {
    tasks.Clear();
  }
}

}
