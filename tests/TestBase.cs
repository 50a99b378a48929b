using System;
using System.Globalization;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own saved-data folder, as a fresh install, and a fixed random sequence.</summary>
public abstract class TestBase
{
    protected TestBase()
    {
        Environment.SetEnvironmentVariable("BOXING_DATA", Path.Combine(Path.GetTempPath(), "boxing-tests", Guid.NewGuid().ToString("N")));
        UnityEngine.Random.InitState(1);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }
}
