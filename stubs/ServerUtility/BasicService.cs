// Replacement of the maker's ServerUtility service host and console control, which can't be had:
// only the members the server calls. On these machines SIGINT (Ctrl-C) reaches the console handler
// as CTRL_C_EVENT and SIGTERM as CTRL_NORMAL; the process lives until Main returns.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace ServerUtility
{
    public class BasicService
    {
        internal volatile bool _stop = false;

        public virtual void InitInstance(string[] args)
        {
        }

        public virtual void ExitInstance()
        {
        }

        /// <summary>
        /// One tick of the service; 0 to go on, 1 once StopService was asked for.
        /// </summary>
        public virtual int Update()
        {
            return _stop ? 1 : 0;
        }
    }

    public class BasicServiceRunner
    {
        private BasicService _service;
        private string[] _args;

        public BasicServiceRunner(BasicService service, string[] args)
        {
            _service = service;
            _args = args;
        }

        /// <summary>
        /// InitInstance, then Update about every millisecond until it asks to stop, then ExitInstance.
        /// </summary>
        public void RunService()
        {
            _service.InitInstance(_args);
            while (_service.Update() == 0)
                Thread.Sleep(1);
            _service.ExitInstance();
        }

        public void StopService()
        {
            _service._stop = true;
        }
    }

    public enum CtrlTypes
    {
        CTRL_C_EVENT = 0,
        CTRL_NORMAL = 100,
    }

    public delegate bool HandlerRoutine(CtrlTypes ctrlType);

    public static class PInvoker
    {
        private static List<PosixSignalRegistration> _registrations = new List<PosixSignalRegistration>();

        /// <summary>
        /// Hands SIGINT and SIGTERM to the handler; when it returns true the signal does not end
        /// the process.
        /// </summary>
        public static bool SetConsoleCtrlHandler(HandlerRoutine handler, bool add)
        {
            if (add)
            {
                _registrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGINT, c => c.Cancel = handler(CtrlTypes.CTRL_C_EVENT)));
                _registrations.Add(PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => c.Cancel = handler(CtrlTypes.CTRL_NORMAL)));
            }
            return true;
        }

        public static bool SetConsoleTitle(string title)
        {
            if (!Console.IsOutputRedirected)
                Console.Title = title;
            return true;
        }
    }
}
