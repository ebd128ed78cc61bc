using System;

namespace NetworkLib
{
    [Flags]
    public enum RegisterDetail
    {
        None = 0,
        RequiresPhase = 1 << 0,
        ElementSizeInBits = 1 << 1,
        BitMode = ElementSizeInBits,
        SingleRegister = 1 << 2
    }

    /// <summary>
    /// READ_WRITE is the contiguous mask of access bits; RegisterRegistry gives each register
    /// number one slot per bit. The device codes map onto read, write or both.
    /// </summary>
    [Flags]
    public enum AccessRights : int
    {
        None = 0,
        READ = 1 << 0,
        WRITE = 1 << 1,
        READ_WRITE = READ | WRITE,
        All = READ_WRITE,
        cCr = READ,
        cCpCv = READ,
        cAe = WRITE,
        cCV = WRITE,
        cmBr = READ_WRITE,
        Reserved = READ_WRITE
    }

    public static class RegisterAccess
    {
        public const AccessRights Read = AccessRights.READ;
        public const AccessRights Write = AccessRights.WRITE;
    }

    /// <summary>
    /// The three phase blocks of a phase-dependent list are 0 to 2; Z stands for all phases.
    /// </summary>
    public enum PhaseEnum : byte
    {
        A = 0,
        B = 1,
        C = 2,
        Z = 3
    }
}
