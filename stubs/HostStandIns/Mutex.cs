// Stand-in for System.Threading.Mutex where Mono cannot apply Windows object security:
// SetAccessControl throws PlatformNotSupportedException there. The rest is the real mutex.
using System.Security.AccessControl;

namespace ConnectionsInsight
{
    public class Mutex
    {
        private readonly System.Threading.Mutex mutex;

        public Mutex(bool initiallyOwned, string name)
        {
            mutex = new System.Threading.Mutex(initiallyOwned, name);
        }

        public bool WaitOne(int millisecondsTimeout)
        {
            return mutex.WaitOne(millisecondsTimeout);
        }

        public void ReleaseMutex()
        {
            mutex.ReleaseMutex();
        }

        /// <summary>Mono has no Windows object security, so the access rules are not applied.</summary>
        public void SetAccessControl(MutexSecurity mutexSecurity)
        {
        }
    }
}
