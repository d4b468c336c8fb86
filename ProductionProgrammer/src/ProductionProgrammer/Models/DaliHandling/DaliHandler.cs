using LuxConfigScripts;
using De.Rallenia.Dali.DaliBusAccessLibrary;
using DaliBusServerVerification;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Threading;
using ProductionProgrammer.ViewModels;
using ProductionProgrammer.Models.ScriptExecution;

namespace ProductionProgrammer.Models.DaliHandling
{
    /// <summary>
    /// desc:   The 'DaliHandler' always exists. There's one single instance of that class when the application is up and running.
    ///         It is a singleton, used for making the DALI-bus work. 
    ///         
    ///         The DaliHandler should only be used to actually 'operate' the bus.
    ///         
    /// </summary>
    public static class DaliHandler
    {
        /// <summary>
        /// For power settings etc. you want a single DaliInterfaceDevice, now that we can have multiple interfaces at the same time.
        /// </summary>
        public static DaliInterfaceDevice SelectedInterfaceDevice;

        /// <summary>
        /// desc:   The worker does stuff on a parellel thread, so the GUI will not be blocked.
        /// </summary>
        static BackgroundWorker Worker = new BackgroundWorker();

        /// <summary>
        /// The fleeting circumstance of the search being not busy anymore, may have missed by the time you request this property.
        /// </summary>
        public static bool IsBusy { get { return Worker.IsBusy; } }
        public static int DllVersion
        {
            get { return DaliBusAccess.VersionDaliBusAccessDll; }
        }
        public static int BusServerVersion
        {
            get
            {
                return DaliBusAccess.VersionDaliBusServer;
            }
        }


        public static void PowerOff()
        {
            SelectedInterfaceDevice?.IntegratedPower.PowerSupplyOff();
        }




        private static Action<int, int> OnSearchProgress { get; set; }
        private static IScriptOutput SearchOutput { get; set; }

        /// <summary>
        /// asks DaliBusAccess for possible interfaces on a background thread
        /// usually called when the list in Gui is empty
        /// </summary>
        public static void StartSearchingInterfaceDevices(IScriptOutput output, Action<int, int> onSearchProgress)
        {
            DaliBusServerVerificator.MakeSure_DaliBusServer_DidNotDie();

            if (IsBusy)
            {
                output.LogShout("Tried to search for DALI Interfaces, but the worker is already busy (doing exactly that).", LogTopic.DaliInterfaces);
                return;
            }
            else if(AsyncScriptHandler.IsBusy)
            {
                output.LogShout("Tried to search for DALI Interfaces, but AsyncScriptHandler.Worker is currently running the script.", LogTopic.DaliInterfaces);
                return;
            }
            else
            {
                OnSearchProgress = onSearchProgress;
                SearchOutput = output;

                output.LogSay("DaliHandler.StartSearchingInterfaceDevices()...", LogTopic.DaliInterfaces);

                Worker.DoWork -= OnWorkerRun_Search;
                Worker.DoWork += OnWorkerRun_Search;

                Worker.RunWorkerCompleted -= OnWorkerCompleted_Search;
                Worker.RunWorkerCompleted += OnWorkerCompleted_Search;

                Worker.RunWorkerAsync();
            }
        }

        private static void OnWorkerRun_Search(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DaliBusAccess.SearchInterfaceDevices(OnSearchProgress);
            Worker.DoWork -= OnWorkerRun_Search;
        }
        private static void OnWorkerCompleted_Search(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SearchOutput.LogWhisper("DaliHandler: OnWorkerCompleted_Search.", LogTopic.DaliInterfaces);

            if (e.Error != null)
            {
                SearchOutput.LogShout("Searching for DALI Interfaces failed: " + e.Error.Message, LogTopic.DaliInterfaces);
            }

            ViewModel_Interfaces.Instance.OnAvailableInterfaceDevicesChanged(DaliBusAccess.DaliInterfaceDevices);

            if (OnSearchCompleted != null)
            {
                OnSearchCompleted(DaliBusAccess.DaliInterfaceDevices);
            }            

            Worker.RunWorkerCompleted -= OnWorkerCompleted_Search;
        }


        public static Action<IList<DaliInterfaceDevice>> OnSearchCompleted { get; set; }
    }
}
