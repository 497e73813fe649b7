/*
 * Measures the time between Start and Stop through QueryPerformanceCounter and stores it as
 * seconds. The constructor reads the counter frequency once and records whether it is supported.
 * Seconds keeps the last interval until the next Start resets it to zero.
 */
namespace Iveonik.Common
{
    public class HighPerformanceTimer
    {
        private long _startTime;
        private long _stopTime;
        private long _freq;
        private double _seconds;
        private bool _isSupported;

        public bool IsSupported
        {
            get { return _isSupported; }
        }

        public HighPerformanceTimer()
        {
            _startTime = 0;
            _stopTime = 0;

            _isSupported = UnsafeNativeMethods.QueryPerformanceFrequency(out _freq);
        }

        public void Start()
        {
            // lets do the waiting threads their work
            System.Threading.Thread.Sleep(0);
            _seconds = 0;
            UnsafeNativeMethods.QueryPerformanceCounter(out _startTime);
        }

        public void Stop()
        {
            UnsafeNativeMethods.QueryPerformanceCounter(out _stopTime);
            // The tick difference is divided by ticks per second. For example, 3,000,000 ticks at
            // a frequency of 10,000,000 gives 0.3 seconds. When the counter is unsupported, the
            // result is zero.
            _seconds = _isSupported ? (double)(_stopTime - _startTime) / (double)_freq : 0;
        }

        public double Seconds
        {
            get { return _seconds; }
        }

    }
}
