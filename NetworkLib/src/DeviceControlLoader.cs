/*
 * Walks a WinForms control tree and passes a device to each child control that implements
 * IDeviceGraphicControl, then optionally enables or shows that child depending on whether its load
 * succeeded. Panels, group boxes, tab pages and both panels of split containers are searched
 * recursively, but an IDeviceGraphicControl child is not descended into here.
 */
using System;
using System.Windows.Forms;

namespace NetworkLib
{
    public static class DeviceControlLoader
    {
        public static void Load(Control Parent, GenericDevice Device, LoadAction Action = LoadAction.None)
        {
            for (int i = 0; i < Parent.Controls.Count; i++)
            {
                if (Parent.Controls[i] is IDeviceGraphicControl)
                {
                    // Stays false when loadDevice throws, so under Disable or MakeDisapear a
                    // failing child ends up disabled or hidden.
                    bool ActionState = false;
                    IDeviceGraphicControl ChildControl = (IDeviceGraphicControl)Parent.Controls[i];
                    try
                    {
                        ActionState = ChildControl.loadDevice(Device);
                    }
                    catch (Exception exc)
                    {
                        // The exception is reported and swallowed so the remaining siblings are
                        // still loaded.
                        AppMessage.Reporter.Report(exc, "Error Loading Device In:" + ChildControl.ToString(), MessageType.InternalError);
                    }
                    // If the interface is implemented by something that is not a Control, no
                    // action is applied to it.
                    Control AsControl = ChildControl as Control;
                    if (AsControl != null)
                    {
                        switch (Action)
                        {
                            case LoadAction.None:
                                break;
                            case LoadAction.Disable:
                                // Example: loadDevice returns true gives Enabled true; a false
                                // result or an exception gives Enabled false.
                                AsControl.Enabled = ActionState;
                                break;

                            case LoadAction.MakeDisapear:
                                AsControl.Visible = ActionState;
                                break;
                        }
                    }
                }
                else if (Parent.Controls[i] is Panel || Parent.Controls[i] is GroupBox)
                {
                    Load(Parent.Controls[i], Device, Action);
                }
                else if (Parent.Controls[i] is TabControl)
                {
                    TabControl SubControl = (TabControl)Parent.Controls[i];
                    TabControl.TabPageCollection SubControlPages = SubControl.TabPages;
                    foreach (TabPage Page in SubControlPages)
                    {
                        Load(Page, Device,Action);
                    }
                }
                else if (Parent.Controls[i] is SplitContainer)
                {
                    SplitContainer Con = Parent.Controls[i] as SplitContainer;
                    Load(Con.Panel1, Device,Action);
                    Load(Con.Panel2, Device,Action);
                }
            }
        }
    }
}
