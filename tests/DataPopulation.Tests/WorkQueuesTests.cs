/*
 * Checks that the shared qCreateResources queue hands items back first in, first out, stamps
 * status and creation time on enqueue, and returns null when empty.
 */
using System;
using Xunit;

namespace DataPopulation.Tests
{
	public class WorkQueuesTests
	{
		[Fact]
		public void ItemsComeOutInEnqueueOrderStampedReady()
		{
			CreateResourcesQueue	q = WorkQueues.qCreateResources;
			CreateResourcesItem		first = q.NewItem();
			CreateResourcesItem		second = q.NewItem();
			DateTime				before = DateTime.Now;

			// The queue is static, so this assumes nothing else has left items in it.
			Assert.Null(q.PeekItem());
			Assert.Null(q.DequeueItem());
			q.EnqueueItem(first);
			q.EnqueueItem(second);
			Assert.Equal(ItemStatus.Ready, first.status);
			Assert.InRange(first.createdDate, before, DateTime.Now);
			Assert.Same(first, q.PeekItem());
			Assert.Same(first, q.DequeueItem());
			Assert.Same(second, q.DequeueItem());
			Assert.Null(q.PeekItem());
			Assert.Null(q.DequeueItem());
		}
	}
}
