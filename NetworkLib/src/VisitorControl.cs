/*
 * Object-based counterpart of the device loading. VisitorHelper walks a control tree and passes an
 * arbitrary object to each IVisitorControl child, then optionally enables or shows that child
 * depending on the result. VisitorControl is a base user control that loads its own nested visitor
 * controls before calling the derived loadVisitor.
 */
using System;
using System.Windows.Forms;

namespace NetworkLib
{
    public static class VisitorHelper
    {
        public static void Load(Control Parent, Object V, LoadAction Action = LoadAction.None)
        {
            for (int i = 0; i < Parent.Controls.Count; i++)
            {
                if (Parent.Controls[i] is IVisitorControl)
                {
                    Boolean ActionState = false;
                    var ChildControl = (IVisitorControl)Parent.Controls[i];
                    try
                    {
                        ActionState = ChildControl.LoadVisitor(V);
                    }
                    catch (Exception exc)
                    {
                        // Unlike the device loader, the exception is wrapped and rethrown, so one
                        // failing child ends the whole walk: later siblings are not loaded and no
                        // action is applied to the failing one.
                        throw new Exception("Error Loading Visitor In:" + ChildControl.ToString(), exc);
                    }
                    Control AsControl=ChildControl as Control;
                    if (AsControl != null)
                    {
                        switch (Action)
                        {
                            case LoadAction.None:
                                break;
                            case LoadAction.Disable:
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
                    // Recurses into the same containers as the device loader: panels, group boxes,
                    // tab pages and split-container panels.
                    Load(Parent.Controls[i], V, Action);
                }
                else if (Parent.Controls[i] is TabControl)
                {
                    TabControl SubControl = (TabControl)Parent.Controls[i];
                    TabControl.TabPageCollection SubControlPages = SubControl.TabPages;
                    foreach (TabPage Page in SubControlPages)
                    {
                        Load(Page, V, Action);
                    }
                }
                else if (Parent.Controls[i] is SplitContainer)
                {
                    SplitContainer Con = Parent.Controls[i] as SplitContainer;
                    Load(Con.Panel1, V, Action);
                    Load(Con.Panel2, V, Action);
                }
            }
        }
    }

    public abstract class VisitorControl : UserControl, IVisitorControl
    {
        public Object Visitor { get; protected set; }
        object LastLoadAttempt;
        protected abstract Boolean loadVisitor(Object V);

        /// <summary>
        /// Nested visitor controls are loaded first and disabled according to their own results,
        /// then this control's loadVisitor decides the return value. The Visitor property is not
        /// assigned here.
        /// </summary>
        public Boolean LoadVisitor(Object V)
        {
            VisitorHelper.Load(this, V, LoadAction.Disable);
            return loadVisitor(V);
        }
        public virtual void OnControlVisibleChanged(bool VisibleState)
        { }
    }

    /// <summary>
    /// Concrete subclass of VisitorControl that overrides its single abstract member.
    /// </summary>
    public class VisitorControlHack : VisitorControl
    {
        protected override Boolean loadVisitor(object V)
        {
            throw new NotImplementedException();
        }
    }

}
