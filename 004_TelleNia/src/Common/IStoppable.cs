namespace TelleNia.Common
{
    /// <summary>
    /// A piece of background work that ThreadOperations can register and stop.
    /// </summary>
    public interface IStoppable
    {
        bool IsStopped { get; }

        void Stop();
    }
}
