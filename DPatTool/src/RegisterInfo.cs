/*
 * Holds the shared register registry and the polling-status register description that
 * PollingStatus returns as its Register.
 */
using NetworkLib;

namespace DPatTool
{
    public static class RegisterInfo
    {
        public static readonly RegisterRegistry RegistersBase = new RegisterRegistry();
        public static readonly RegisterParams PollingStatus = new RegisterParams(
            RegistersBase,
            4,
            "Enable/Disable Pump Polling",
            AccessRights.All,
            1, 2,
            "Enables or Disables Polling");

    }
}
