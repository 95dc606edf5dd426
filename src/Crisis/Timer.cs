/*
 * Counts game seconds in one of two modes and reports, through HasCounterHit, each Update on which
 * a run completes. End-timer mode counts from a start value up to an end value and wraps back to
 * the start; interval mode counts from zero past an interval and wraps to zero. Each completed run
 * is counted, and once an optional run limit is reached, Update stops advancing. Update must be
 * called every frame, and the first call after construction only starts the timer without
 * advancing it.
 */
using Microsoft.Xna.Framework;

namespace Crisis
{
    public class Timer
    {
        private enum TimerType
        {
            EndTimer, Interval
        }

        TimerType timermode;

        /// <summary>
        /// Status is the switch set by On and Off; IsTimerRunning is set by Update itself once the
        /// run-limit check passes.
        /// </summary>
        bool Status;
        bool IsTimerRunning;

        public float CurrentTimer;
        float TimerStart;
        float? TimerInterval;
        float TimerEnd;

        int? NoOfRunLimit;
        /// <summary>
        /// Completed runs; nothing in this class resets it, including either Setup.
        /// </summary>
        float RunCounter;
        bool CounterHit;

        public Timer()
        {
            RunCounter = 0;
            CounterHit = false;
            timermode = TimerType.EndTimer;
            NoOfRunLimit = null;
            TimerStart = 0;
            TimerInterval = null;
            TimerEnd = 10f;
            CurrentTimer = TimerStart;
            Status = true;
            IsTimerRunning = false;
        }

        /// <summary>
        /// Advancing happens before the limit check, so a run finishing on this frame is counted
        /// and reported before the timer stops. After Setup(2, 0, 3) and a first Update, time
        /// passing 3 seconds makes RunCounter 1 and wraps CurrentTimer to 0; the next such run
        /// makes RunCounter 2, the check stops the timer, and from then on calls change nothing,
        /// leaving CounterHit true.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (Status)
            {
                if (IsTimerRunning)
                {
                    switch (timermode)
                    {
                        case TimerType.EndTimer:
                            {
                                CurrentTimer += (float)(gameTime.ElapsedGameTime.TotalSeconds);
                                if (CurrentTimer >= TimerEnd)
                                {
                                    RunCounter++;
                                    CounterHit = true;
                                }
                                else
                                    CounterHit = false;
                                break;
                            }
                        case TimerType.Interval:
                            {
                                // With no interval set, every running Update reports a hit without
                                // counting a run, so a run limit never stops this mode.
                                if (TimerInterval == null)
                                    CounterHit = true;
                                else if (TimerInterval != null)
                                {
                                    CurrentTimer += (float)(gameTime.ElapsedGameTime.TotalSeconds);
                                    if (CurrentTimer > (float)TimerInterval && TimerInterval != null)
                                    {
                                        RunCounter++;
                                        CounterHit = true;
                                    }
                                    else
                                        CounterHit = false;
                                }
                                break;
                            }//end of interval
                    }//end of switch
                }

                if (HasTimerEnd())
                {
                    IsTimerRunning = false;
                    return;
                }
                else
                {
                    IsTimerRunning = true;
                    switch (timermode)
                    {
                        case TimerType.EndTimer:
                            {
                                if (CurrentTimer > TimerEnd)
                                    CurrentTimer = TimerStart;
                                break;
                            } //end of endtimer
                        case TimerType.Interval:
                            {
                                if (TimerInterval != null && CurrentTimer > (float)TimerInterval)
                                {
                                    //restart timer
                                    CurrentTimer = 0;
                                }
                                break;
                            }//end of interval
                    }//end of switch

                }
            }

        }

        public bool HasCounterHit()
        {
            return CounterHit;
        }

        /// <summary>
        /// Switches to end-timer mode and rewinds to the start value; RunCounter, CounterHit and
        /// IsTimerRunning keep their current values.
        /// </summary>
        public void Setup(int? inNoOfRunLimit, float inTimerStart, float inTimerEnd)
        {
            NoOfRunLimit = inNoOfRunLimit;
            TimerStart = inTimerStart;
            TimerEnd = inTimerEnd;
            CurrentTimer = TimerStart;
            timermode = TimerType.EndTimer;
        }

        /// <summary>
        /// Switches to interval mode and rewinds to zero; TimerEnd keeps its previous value, which
        /// GetTimeRemaining still subtracts from.
        /// </summary>
        public void Setup(int? inNoOfRunLimit, float? inTimerInterval)
        {
            NoOfRunLimit = inNoOfRunLimit;
            TimerInterval = inTimerInterval;
            //set curr timer to 0
            CurrentTimer = 0;
            timermode = TimerType.Interval;
        }

        public float GetTimeRemaining()
        {
            return TimerEnd - CurrentTimer;
        }

        public float GetTimeElapsed()
        {
            return CurrentTimer;
        }

        public bool IsActive()
        {
            return Status;
        }

        public void On()
        {
            Status = true;
        }

        /// <summary>
        /// Update does nothing while off and CurrentTimer is kept, so On resumes from the same
        /// point.
        /// </summary>
        public void Off()
        {
            Status = false;
        }

        /// <summary>
        /// A null limit means the timer never ends. A limit of zero ends it at once: the check
        /// marks a hit and sets CurrentTimer to TimerEnd, and RunCounter 0 &gt;= 0 then returns
        /// true.
        /// </summary>
        private bool HasTimerEnd()
        {
            //false if there are no run limits
            if (NoOfRunLimit == null)
                return false;
            //if there is a limit but we dont want any runs
            if (NoOfRunLimit == 0 && NoOfRunLimit != null)
            {
                CounterHit = true;
                CurrentTimer = TimerEnd; //done so that time remain is 0//
            }
            //check if run limit is at max
            if (RunCounter >= (int)NoOfRunLimit && NoOfRunLimit != null)
                return true;
            //else
            return false;
        }

    }
}
