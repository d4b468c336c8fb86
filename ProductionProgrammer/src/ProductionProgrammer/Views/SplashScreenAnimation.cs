/*
 * Plays a looping cross-fade over a list of frames on the WPF dispatcher thread. Start hooks
 * Timer_Tick to the timer, and each tick advances a shared counter that shows one frame fully
 * while fading in the next. Stop halts the timer and unhooks the handler, but the counter is not
 * reset, so a restart resumes the cycle where it stopped.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace ProductionProgrammer.Views
{
    class SplashScreenAnimation
    {
        double TickDuration = 0.01f;

        List<FrameworkElement> Frames;
        DispatcherTimer Timer = new DispatcherTimer();
        int TicksSinceStart = 0;

        internal SplashScreenAnimation(List<FrameworkElement> frames)
        {
            Frames = frames;
        }

        internal void Start()
        {
            Timer.Interval = TimeSpan.FromSeconds(TickDuration);
            Timer.Tick += Timer_Tick;
            Timer.Start();
        }

        internal void Stop()
        {
            Timer.Stop();
            Timer.Tick -= Timer_Tick;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            TicksSinceStart++;
            // Every ten ticks move on one frame; e.g. tick 23 gives tenths 2 and percentDone 0.3,
            // so frame 2 is opaque, frame 3 is at 30% opacity and the rest are hidden.
            var tenths = (int)(TicksSinceStart * 0.1f); // throws away everything after the first comma
            var percentDone = (TicksSinceStart - (tenths * 10)) * 0.1f;
            tenths = tenths % 8; // only display 8 frames in a loop until the animation stops

            // Index 0 is never changed by this loop.
            for (int f = 1; f < Frames.Count; f++)
            {
                if (f == tenths)
                {
                    Frames[f].Visibility = Visibility.Visible;
                    Frames[f].Opacity = 1;
                }
                else if (f == tenths + 1)
                {
                    Frames[f].Visibility = Visibility.Visible;
                    Frames[f].Opacity = percentDone;
                }
                else // sonst verstecken
                {
                    Frames[f].Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
