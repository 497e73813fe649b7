/*
 * Gives a single instance, created on first read, that reports whether the current Windows
 * identity is in the built-in Administrators role. Each AmIAnAdmin read takes a fresh identity and
 * disposes it, so the answer follows the current token.
 */
using System.Security.Principal;

namespace Ralrilor.Common
{
    public class SystemTools
    {
        #region Singleton 
        static SystemTools _systemTools = null;
        public static SystemTools Instance
        {
            get
            {
                if (_systemTools == null)
                {
                    _systemTools = new SystemTools(); 
                }
                return _systemTools;
            }
        }

        SystemTools()
        {
        }
        #endregion

        public bool AmIAnAdmin
        {
            get
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal wp = new WindowsPrincipal(identity);
                    return wp.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }
    }
}
