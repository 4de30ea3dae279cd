using UnityEngine;
using Xunit;

// The stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world on the Unity stand-in, with the log off.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        Debug.enabled = false;
    }
}
