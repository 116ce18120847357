using System.Collections.Generic;
using AbLog.Commons.Interfaces;
using Controller.SmartData;

namespace Controller
{
    public delegate void ControlEventHandler();

    /// <summary>
    /// Finds the machine's physical disks and keeps their data current.
    /// </summary>
    public class Control
    {
        private IAbLog _log;

        public List<Drive> Drives { get; private set; } = new List<Drive>();

        public event ControlEventHandler InitializationFinished;
        public event ControlEventHandler DrivesUpdated;

        public void Initialize(IAbLog log)
        {
            _log = log;
            InitializationFinished?.Invoke();
        }

        public void UpdateDrives()
        {
            DrivesUpdated?.Invoke();
        }

        public void Stop()
        {
        }
    }
}
