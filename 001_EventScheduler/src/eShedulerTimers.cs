/*
 * Runs a repeating Windows Forms timer whose interval is given in minutes, and on each tick raises
 * the timeup event with the index passed at construction, so one handler can tell several timers
 * apart. Callers construct the timer, subscribe to timeup, then call startTimer; stopTimer halts
 * ticking.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.CompilerServices;
namespace EventScheduler
{
    public class eventTimer
    {
        public delegate void timesUP(object source, timerEventArgs arg);
        private int length;
        private int eventIndex;
        private Timer timer = new Timer();
        public bool restart = false;
        public ArrayList options = new ArrayList();
        private timesUP timeupHandlers;
        public event timesUP timeup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add // always synchronized
            {
                this.timeupHandlers += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.timeupHandlers -= value;
            }
        }
        public eventTimer(int Length, int EventIndex)
        {
            length = Length;
            eventIndex = EventIndex;
        }
        public void startTimer()
        {
            // The interval is in milliseconds, so minutes are scaled: a length of 5 gives 5 * 1000
            // * 60 = 300000 ms.
            timer.Interval = length * 1000 * 60;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            timerEventArgs eve = new timerEventArgs();
            // Carries the constructor's index so subscribers know which timer expired.
            eve.timerIndex = this.eventIndex;
            timeupHandlers(this, eve);
        }
        public void stopTimer()
        {
            timer.Stop();
        }

    }
    public class timerEventArgs : EventArgs
    {
        public int timerIndex;
    }
}
