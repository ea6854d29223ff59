using System.Timers;

namespace PELSANIA.RALSAVEL.Common.UI.Base
{
    /// <summary>
    /// ActivitiesTimer depends on this interface rather than on TimerEx, so any implementation can
    /// be passed in.
    /// </summary>
    public interface ITimerEx
    {
        /// <summary>
        /// Czas bieżącego odliczania
        /// </summary>
        double Interval { get; set; }

        /// <summary>
        /// Zdarzenie wywoływane po upływie okresu.
        /// </summary>
        event ElapsedEventHandler Elapsed;

        /// <summary>
        /// Uruchamia.
        /// </summary>
        void Start();
        /// <summary>
        /// Zatrzymuje.
        /// </summary>
        void Stop();
        /// <summary>
        /// Uruchamia timer z pierwszym i kolejnym intervalem.
        /// </summary>
        void Start(double beginInterval, double continueInterval);
        
        /// <summary>
        /// Informuje czy pierwszy cykl timera został już wykonany
        /// </summary>
        bool FirstSeriesRun { get; set; }
        /// <summary>
        /// Pierwszy interval
        /// </summary>
        double BeginInterval { get; set; }
        /// <summary>
        /// Kolejny interval wynikający z procesu biznesowego
        /// </summary>
        double ContinueInterval { get; set; }
    }
    /// <summary>
    /// Klasa pozwalająca właściwie uruchomić timer
    /// </summary>
    public class TimerEx : Timer, ITimerEx
    {
        /// <summary>
        /// Stays false until ActivitiesTimer switches the timer over to ContinueInterval after the
        /// first elapse.
        /// </summary>
        public bool FirstSeriesRun { get; set; }

        public TimerEx()
        {
            FirstSeriesRun = false;

        }
        /// <summary>
        /// Uruchamia Timer z intervalem
        /// </summary>
        /// <param name="beginInterval">Przypisuje wartość interval Timera który określa rodzaj cykl rozpoczynający aktywność np 1 min</param>
        /// <param name="continueInterval">przypisuje wartość periodu w którym aktywność będzie uruchomiona np. 15 min.</param>
        public void Start(double beginInterval, double continueInterval)
        {
            // Both intervals are stored so the elapsed handler can switch between them, but only
            // beginInterval is applied now. For example, Start(60000, 900000) first elapses after
            // one minute, and then the interval becomes 900000 ms. Intervals are in milliseconds
            // and must be greater than zero.
            BeginInterval = beginInterval;
            ContinueInterval = continueInterval;
            Interval = beginInterval;
            Start();
        }

        public double BeginInterval { get; set; }

        public double ContinueInterval { get; set; }
    }
    /// <summary>
    /// Klasa implementuje właściowy cykl pierwszy i kolejne 
    /// </summary>
    public class ActivitiesTimer : IActivitiesTimer
    {
        public ITimerEx Timer { get; set; }

        /// <summary>
        /// Uruchamia Timer z właściwym metodą cyklami wstępnym, cyklami kolejnymi.
        /// </summary>
        /// <param name="timer">Klasa implementująca timer</param>
        public ActivitiesTimer(ITimerEx timer)
        {
            Timer = timer;
            Timer.Elapsed += Timer_Elapsed;
        }
        /// <summary>
        /// Metoda uruchamia timer
        /// </summary>
        public void Start(double beginInterval, double continueInterval)
        {
            Timer.Start(beginInterval, continueInterval);
        }

        /// <summary>
        /// Metoda implementuje właściwy cykl dla wstępny i kolejny
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(!Timer.FirstSeriesRun)
            {
                // Stopping, changing Interval and starting again makes the next elapse count from
                // now using ContinueInterval.
                Timer.Stop();
                Timer.Interval = Timer.ContinueInterval;
                // Set before the restart so that any later elapse takes the other branch.
                Timer.FirstSeriesRun = true;
                Timer.Start();
            }
            else
                throw new System.Exception("Kolejny cykl 15 min");
        }
    }

    public interface IActivitiesTimer
    {
        void Start(double beginInterval, double continueInterval);

    }
}
