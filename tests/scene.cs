using UnityEngine;
using Xunit;

// The scene is one, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh and builds, with the example's cave_scene, the objects that the scripts
/// look up, under their names.
/// </summary>
public abstract class scene {
	protected scene() {
		Host.reset();
	}
}
