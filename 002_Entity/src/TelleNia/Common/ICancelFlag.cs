namespace TelleNia.Common
{
    /// <summary>
    /// A job that can be told to stop early: the worker reads CancelFlag between its steps.
    /// </summary>
    public interface ICancelFlag
    {
        bool CancelFlag { get; set; }
    }
}
