using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The engine stand-in keeps one scene, one clock and one set of paths: tests run one at a time,
// and in one order, by class name (xunit's own order changes from run to run), so that every run
// meets the game's statics as the last one did.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Game.Tests.ByNameOrder", "Game.Tests")]

namespace Game.Tests
{
    public class ByNameOrder : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }
}
