using System;

namespace NetworkLib
{
    /// <summary>
    /// A control that takes a device. loadDevice returns whether the control accepted it;
    /// DeviceControlLoader disables or hides a control that refuses, as its LoadAction says.
    /// </summary>
    public interface IDeviceGraphicControl
    {
        bool loadDevice(GenericDevice R);
    }

    /// <summary>
    /// How DeviceGraphicControl initializes itself on Load.
    /// </summary>
    [Flags]
    public enum DeviceControlInitParams
    {
        None = 0,
        BindControlsOnLoad = 1
    }

    /// <summary>
    /// What SubscribeToRegisters hooks and fetches for a register group.
    /// </summary>
    [Flags]
    public enum GSubParams
    {
        None = 0,
        SubscribeDataFetch = 1,
        SubscribePropertyChanged = 2,
        FetchOnLoad = 4,
        FetchIfNotLoaded = 8
    }

    /// <summary>
    /// What the loaders do with a control whose load returned false: nothing, Enabled = false,
    /// or Visible = false.
    /// </summary>
    public enum LoadAction
    {
        None,
        Disable,
        MakeDisapear
    }
}
