/*
 * Checks that RandomExtent.Shuffle returns a reordering of the same items, and that
 * ThreadSafeStore keeps one value per key even when many threads ask for it at once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Utilities;
using Xunit;

// RandomExtent.Shuffle and the vendored ThreadSafeStore.
public class UtilityTests
{
	[Fact]
	public void ShuffleKeepsTheItemsAndMovesThem()
	{
		HashSet<string> orders = new HashSet<string>();
		for (int i = 0; i < 50; i++)
		{
			int[] items = Enumerable.Range(0, 10).ToArray();
			RandomExtent.Shuffle(items);
			// Sorted, the array still equals 0 to 9, so nothing is lost or duplicated.
			Assert.Equal(Enumerable.Range(0, 10), items.OrderBy(x => x));
			orders.Add(string.Join(",", items));
		}
		// More than 40 distinct orders out of 50 shuffles; with 10! possible orders, repeats are
		// rare.
		Assert.True(orders.Count > 40);
	}

	[Fact]
	public void ThreadSafeStoreKeepsTheFirstValuePerKey()
	{
		ThreadSafeStore<string, object> store = new ThreadSafeStore<string, object>(k => new object());
		object[] got = new object[16];
		// Sixteen parallel Gets of "a" must all return the same object, even though the factory
		// makes a new one on each call.
		Parallel.For(0, got.Length, i => got[i] = store.Get("a"));
		Assert.All(got, o => Assert.Same(got[0], o));
		Assert.Same(got[0], store.Get("a"));
		Assert.NotSame(got[0], store.Get("b"));
		Assert.Same(store.Get("b"), store.Get("b"));
	}
}
