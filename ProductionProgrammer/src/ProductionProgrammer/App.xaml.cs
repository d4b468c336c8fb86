/*
 * Starts the program by showing a borderless splash window with a running animation, then queues
 * the rest of the start-up on the dispatcher so the splash can appear first. StartProgram asks
 * DaliBusServerVerificator to make sure the DALI bus server runs and ends the program if the user
 * aborts there. Otherwise it loads the hotkeys, opens the main window and only then stops the
 * animation and closes the splash.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DaliBusServerVerification;
using ProductionProgrammer.ViewModels;
using ProductionProgrammer.Views;

namespace ProductionProgrammer
{
    /// <summary>
    /// The program's start: the splash screen, the DALI bus server (Cancel ends the program), the
    /// hotkeys, then the main window on Home, script selection.
    /// </summary>
    public partial class App : Application
    {
        private Window _splashScreen;
        private SplashScreenAnimation _splashScreenAnimation;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ShowSplashScreen();
            // Background priority lets the dispatcher show the splash window before the server
            // check starts.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, StartProgram);
        }

        private void StartProgram()
        {
            bool isAborted = false;
            // isAborted is read right after this call returns, so only an abort reported through
            // the callback before then ends the program.
            DaliBusServerVerificator.MakeSure_DaliBusServer_IsRunning(() => isAborted = true);
            if (isAborted)
            {
                Shutdown();
                return;
            }

            HotkeyHandler.LoadHotkeysFromSettings();

            // The main window opens before the splash closes, so a window stays open throughout;
            // under WPF's default shutdown mode, closing the last window would end the program.
            MainWindow = new MainWindow();
            MainWindow.Show();

            _splashScreenAnimation.Stop();
            _splashScreen.Close();
        }

        /// <summary>
        /// The frames are blank placeholders until the splash screen's art exists.
        /// </summary>
        private void ShowSplashScreen()
        {
            // Nine frames share the grid's single cell, and the title is added last, so it is
            // drawn on top of them.
            List<FrameworkElement> frames = Enumerable.Range(0, 9).Select(i => (FrameworkElement)new Border()).ToList();
            Grid content = new Grid();
            frames.ForEach(frame => content.Children.Add(frame));
            content.Children.Add(new TextBlock { Text = "Branelor Production Programmer", FontSize = 24, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center });

            _splashScreen = new Window { Width = 480, Height = 270, WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize, WindowStartupLocation = WindowStartupLocation.CenterScreen, Content = content };
            _splashScreen.Show();
            _splashScreenAnimation = new SplashScreenAnimation(frames);
            _splashScreenAnimation.Start();
        }
    }
}
