/*
 * Describes an outgoing primitive that carries a command, baud rate, target groups and caster
 * value, and picks its log comment from the command unless a comment was set explicitly.
 */
using System.Linq;
using System.Text;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// Base Class for a Generic primitive sent by the system
    /// </summary>
    public class SYRITIAPrimitiveSent : BasePrimitiveSent
    {
        public byte BaudRate
        {
            get; set;
        }

        public ushort TargetGroups
        {
            get; set;
        }

        public ushort Caster
        {
            get;
            set;
        }

        /// <summary>
        /// Command to send
        /// </summary>
        public SYRITIACommands Command
        {
            get;
            set;
        }

        public override string Comment
        {
            get
            {
                // An explicitly set comment always wins; setting it to null returns to the text
                // derived from the command.
                if (NonDefaultComment != null)
                    return NonDefaultComment;

                StringBuilder Res = new StringBuilder();

                // ReadPLRXBuffer gets a fixed label, the passthrough, broadcast and multicast
                // commands get an empty string, and every other command falls back to the base
                // class comment.
                switch (Command)
                {
                    case SYRITIACommands.ReadPLRXBuffer:
                        Res.Append("READ PLRX BUFFER");
                        break;
                    case SYRITIACommands.Passthrough:
                    case SYRITIACommands.Broadcast_Passthrough:
                    case SYRITIACommands.Broadcast_WriteRemote:
                    case SYRITIACommands.Multicast_Passthrough:
                    case SYRITIACommands.Multicast_Write:
                        return Res.ToString();
                    default:
                        return base.Comment;

                }
                return Res.ToString();
            }
            set
            {
                NonDefaultComment = value;
            }
        }


    }
}
