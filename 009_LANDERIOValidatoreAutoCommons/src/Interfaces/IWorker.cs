/*
 * Runnable unit: takes string arguments and returns an Exit result.
 */
using System;

namespace LANDERIO.ValidatoreAuto.Commons.Interfaces
{
    public interface IWorker
    {
        string Version { get; set; }

        Exit Run(String[] args);
    }
}
