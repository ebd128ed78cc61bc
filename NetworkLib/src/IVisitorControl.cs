namespace NetworkLib
{
    /// <summary>
    /// A control that takes an arbitrary object, loaded by VisitorHelper.Load.
    /// </summary>
    public interface IVisitorControl
    {
        bool LoadVisitor(object V);
    }
}
