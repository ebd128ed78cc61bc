/*
 * Event data that carries one GenericDevice, fixed at construction because its setter is private.
 */
using System;
using NetworkLib;

namespace ZenleTia.GraphicalControls
{
    public class DeviceGridEventArgs : EventArgs
    {
        public GenericDevice Device { get; private set; }

        public DeviceGridEventArgs(GenericDevice device)
        {
            Device = device;
        }
    }
}
