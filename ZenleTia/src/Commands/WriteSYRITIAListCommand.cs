using System.Collections.Generic;
using System.Linq;
using NetworkLib;

namespace ZenleTia.Commands
{
    /// <summary>
    /// The write twin of ReadSYRITIAListCommand: the same request sequence, with each run of
    /// elements sent as a local write, or as a remote write answered through the PLRX buffer.
    /// </summary>
    public class WriteSYRITIAListCommand : ReadSYRITIAListCommand
    {
        public WriteSYRITIAListCommand(GenericDevice Target, ICollection<RegisterData> Items, EndsOn EndRule = EndsOn.CollectionEnd, object aditionalParameters = null)
            : base(Target, Items, EndRule, aditionalParameters)
        {
            Write = true;
            if (Items.Count > 0)
                description = "Writing List Of " + Items.First().Description;
        }

        public WriteSYRITIAListCommand(GenericDevice Target, RegisterData Item, EndsOn EndRule = EndsOn.CollectionEnd, object aditionalParameters = null)
            : base(Target, Item, EndRule, aditionalParameters)
        {
            Write = true;
            description = "Writing " + Item.Description;
        }
    }
}
