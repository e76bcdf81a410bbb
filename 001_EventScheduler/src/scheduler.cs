using System;
using System.Collections;
using System.Configuration;
using BelvaVex;
using PluginManager;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EventScheduler
{
    //Struct-like class for containing our event arguments.
    class timerEvent : EventArgs
    {
        public int timerIndex;
    }


    public class scheduler
    {
        eventTimer[] timers;
        Timer dayTimer;
        ArrayList eventList;
        public scheduler()
        {
            

        }

        //Public Start/Stop functions.
        public void dayCycle()
        {
            dayTimer = new Timer();
            // Milliseconds until midnight, counted in whole minutes; seconds are ignored. At
            // 22:30: (1440 - 1350) * 60000 = 5,400,000.
            dayTimer.Interval = ((1440 - (DateTime.Now.Minute + (DateTime.Now.Hour * 60))) * 60000);
            dayTimer.Tick += new EventHandler(dayTimer_Tick);
            dayTimer.Start();
        }

        /// <summary>
        /// At midnight the timers are rebuilt so day matching uses the new date; the next tick is a
        /// day later.
        /// </summary>
        void dayTimer_Tick(object sender, EventArgs e)
        {
            dayTimer.Interval = 1440 * 60000;
            StopCycle();
            StartCycle();
        }

        public void StartCycle()
        {
            // Reloaded each cycle so added or removed job files take effect. The timers array is
            // indexed the same as eventList; non-matching days leave a null slot.
            eventList = tools.loadEvents();
            //No Events? No Timers!
            timers = new eventTimer[eventList.Count];
            //For each event, "turn on its timer"
            for (int i = 0; i < eventList.Count; i++)
            {
                //Load one of the events.
                CriptedLocal.file = eventList[i].ToString();

                //First we check to see if the day matches.

                bool fireType = false;
                if (CriptedLocal.AppSettings["Date"] == "Every Day")
                    fireType = true;
                // Month/day with no leading zeros, as "3/7".
                if (CriptedLocal.AppSettings["Date"] == DateTime.Today.Month + "/" + DateTime.Today.Day)
                    fireType = true;
                // A day name anywhere in the Date text matches today's weekday; with no day name
                // the match is empty and never equals it.
                if (DateTime.Today.DayOfWeek.ToString() == Regex.Match(CriptedLocal.AppSettings["Date"], "Monday|Tuesday|Wednesday|Thursday|Friday|Saturday|Sunday").Value)
                    fireType = true;

                if (fireType)
                {
                    this.startTimer(i);
                }
            }
        }

        /// <summary>
        /// Intervals are in minutes. "every 2 hours" gives 120. A specific time gives minutes from
        /// now: 3:15 PM at 14:00 is (3+12)*60+15-840 = 75.
        /// </summary>
        private void startTimer(int eventIndex)
        {
            //Load the event.
            CriptedLocal.file = eventList[eventIndex].ToString();
            bool restart = false;
            //Depending on the type of event we're dealing with. (Interval timers, or Specific time timers.)
            if (CriptedLocal.AppSettings["Interval"] != "")
            {
                //Initialize to a value so our Scheduler doesnt complain if our XML file is malformed.
                //(its not supposed to be, but ehh.)
                int interval = 0;

                if (CriptedLocal.AppSettings["Interval"].ToLower().Contains("minutes"))
                {
                    interval = int.Parse(Regex.Match(CriptedLocal.AppSettings["Interval"].ToLower(), "every (.*?) minutes").Groups[1].Value);
                    restart = true;
                }
                else if (CriptedLocal.AppSettings["Interval"].ToLower().Contains("hours"))
                {
                    interval = (int)(double.Parse(Regex.Match(CriptedLocal.AppSettings["Interval"].ToLower(), "every (.*?) hours").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) * 60);
                    restart = true;
                }
                else if (CriptedLocal.AppSettings["Interval"].ToLower().Equals("specific time"))
                {
                    //Get the current minute.
                    int currentMinute = DateTime.Now.Minute + (DateTime.Now.Hour * 60);
                    //The desired time is set in the event file.
                    if (CriptedLocal.AppSettings["Hour"] != "" && CriptedLocal.AppSettings["Minutes"] != "")
                    {
                        //Because we're using AM/PM we have to account for those. 12 AM is midnight
                        //and 12 PM is noon, so hour 12 counts as 0.
                        if (CriptedLocal.AppSettings["TimeofDay"] == "AM")
                        {
                            interval = ((int.Parse(CriptedLocal.AppSettings["Hour"]) % 12) * 60) + int.Parse(CriptedLocal.AppSettings["Minutes"]) - currentMinute;
                        }
                        else//PM. Add 12 hours.
                        {
                            interval = ((int.Parse(CriptedLocal.AppSettings["Hour"]) % 12 + 12) * 60) + int.Parse(CriptedLocal.AppSettings["Minutes"]) - currentMinute;
                        }
                    }
                }

                //The timer should not trigger if its in the past.
                if (interval == 0) interval = 1;
                // A specific time already passed today gives a negative value and no timer; 0
                // becomes 1 so a time equal to now still fires. Only the "every" forms restart
                // after running.
                if (interval > 0)
                {
                    //Start the timer.
                    timers[eventIndex] = new eventTimer(interval, eventIndex);
                    timers[eventIndex].timeup += new eventTimer.timesUP(scheduler_Tick);
                    timers[eventIndex].startTimer();
                    timers[eventIndex].restart = restart;
                    // The Filter setting becomes the options list handed to an item export.
                    timers[eventIndex].options.Add(CriptedLocal.AppSettings["Filter"]);
                }
            }
        }

        /// <summary>
        /// The timer is stopped first so it cannot fire again while the modal window runs;
        /// ShowDialog blocks until the job closes its window, then repeating jobs start again.
        /// </summary>
        void scheduler_Tick(object sender, timerEventArgs e)
        {

            //Only allow one at a time.
            timers[e.timerIndex].stopTimer();
            CriptedLocal.file = eventList[e.timerIndex].ToString(); 
            eventWindow e1;
            //Call appropriate based on the schedule.
            if (CriptedLocal.AppSettings["Event Type"] == "Customer Export")
            {
                e1 = new eventWindow(1, new ArrayList());
                e1.ShowDialog();
            }
            if (CriptedLocal.AppSettings["Event Type"] == "Invoice Import")
            {
                e1 = new eventWindow(2, new ArrayList());
                e1.ShowDialog();
            }
            if (CriptedLocal.AppSettings["Event Type"] == "Item Export")
            {
                e1 = new eventWindow(0, timers[e.timerIndex].options);
                e1.ShowDialog();
            }
            
            if(timers[e.timerIndex].restart)
                timers[e.timerIndex].startTimer();
        }

        /// <summary>
        /// Returns false and shows the error instead of throwing if stopping fails.
        /// </summary>
        public bool StopCycle()
        {
            try
            {
                for (int i = 0; i < eventList.Count; i++)
                {
                    if (timers[i] != null)
                    {
                        timers[i].stopTimer();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error Stopping Scheduler: " + e.Message);
                return false;
            }
            return true;
        }

    }
}
