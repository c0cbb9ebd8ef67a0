namespace LANDERIO.ValidatoreAuto.Commons.Interfaces;

/// <summary>
/// Interfaccia dei worker.
/// </summary>
public interface IWorker
{
    public string Version { get; set; }
    /// <summary>
    /// Returns an Exit whose Code and Message report the run's outcome.
    /// </summary>
    public Exit Run(string[] args);
}
