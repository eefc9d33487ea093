/*
 * Holds pending work for a data population run as ten typed FIFO queues, one per kind of step,
 * each reached through a static field of WorkQueues. A producer gets a blank item from a queue's
 * NewItem, fills in the fields its step needs, and passes it to EnqueueItem, which marks it Ready
 * and stamps it with the current local time. A consumer then reads the item with PeekItem or takes
 * it with DequeueItem. Every item type extends WorkItem, so the shared settings travel with each
 * item.
 */
using System;
using System.Collections;

namespace DataPopulation
{
	/// <summary>
	/// Static fields are created once, on first use of the class, so every part of the program that
	/// reads WorkQueues sees the same ten queue instances and whatever items remain in them.
	/// </summary>
	internal class WorkQueues
	{
		/// <summary>
		/// The queues inherit System.Collections.Queue, which does no locking of its own, so any
		/// use from several threads depends on locking done by callers.
		/// </summary>
		public static CreateResourcesQueue qCreateResources = new CreateResourcesQueue();
		public static CreateProjectsQueue qCreateProjects = new CreateProjectsQueue();
		public static CreateWinProjQueue qCreateWinProj = new CreateWinProjQueue();
		public static CreateTasksQueue qCreateTasks = new CreateTasksQueue();
		public static CreateCFsQueue qCreateCFs = new CreateCFsQueue();
		public static CreateDependenciesQueue qCreateDependencies = new CreateDependenciesQueue();
		public static BuildTeamQueue qBuildTeam = new BuildTeamQueue();
		public static CreateAssignmentsQueue qCreateAssignments = new CreateAssignmentsQueue();
		public static CreateActualsQueue qCreateActuals = new CreateActualsQueue();
		public static PublishProjectsQueue qPublishProjects = new PublishProjectsQueue();
	}

	/// <summary>
	/// Where a work item stands; EnqueueItem sets Ready.
	/// </summary>
	internal enum ItemStatus
	{
		Ready
	}

	/// <summary>
	/// The queues set only status and createdDate; every other value is whatever the producer
	/// assigned before calling EnqueueItem.
	/// </summary>
	internal class WorkItem
	{
		/// <summary>
		/// Stays at DateTime.MinValue until EnqueueItem stamps it with the local DateTime.Now.
		/// </summary>
		public DateTime createdDate;
		public DateTime startProcessing;
		public DateTime endProcessing;
		public ItemStatus status;
		public string psURL;
		public int entityLimit;
		public string connectionString;
	}

	/// <summary>
	/// The queue copies nothing and checks nothing, so a start above end or a zero numDigits
	/// reaches the consumer exactly as set.
	/// </summary>
	internal class CreateResourcesItem : WorkItem
	{
		public string resPrefix;
		public int start;
		public int end;
		public int numDigits;
		public bool createCFs;
		public bool leafsOnly;
		public bool ntAuth;
		public bool createLogins;
		public string domain;
		public string password;
		/// <summary>
		/// Left null by NewItem, and stays null unless the producer assigns a list before
		/// enqueuing.
		/// </summary>
		public ArrayList securityGroups;
		public ArrayList securityCategories;
	}

	/// <summary>
	/// Carries two independent number ranges, one for projects and one for owners, each with its
	/// own start, end and digit count.
	/// </summary>
	internal class CreateProjectsItem : WorkItem
	{
		public string projectType;
		public string calendarType;
		public Guid template;
		public string projectPrefix;
		public int projectStart;
		public int projectEnd;
		public int projectNumDigits;
		public bool createCFs;
		public bool leafsOnly;
		public string ownerPrefix;
		public int ownerStart;
		public int ownerEnd;
		public int ownerNumDigits;
	}
	
	internal class CreateTasksItem : WorkItem
	{
		public int tasksPerProject;
		public string taskPrefix;
		public int numDigits;
		public int maxDuration;
		public int minDuration;
		public bool createCFs;
		public bool leafsOnly;
		public string projectPrefix;
	}
	
	/// <summary>
	/// Bundles task, dependency-duration, assignment and percent-complete bounds in one item, where
	/// separate item types below each carry one of these groups.
	/// </summary>
	internal class CreateWinProjItem : WorkItem
	{
		public string projectPrefix;
		public int tasksPerProject;
		public string taskPrefix;
		public int numDigits;
		public int maxDuration;
		public int minDuration;
		public int maxDepDuration;
		public int minDepDuration;
		public int maxAssignments;
		public int minAssignments;
		public int maxAssnInProject;
		public bool createTaskCFs;
		public bool taskLeafsOnly;
		public int maxPctComplete;
		public int minPctComplete;
	}

	/// <summary>
	/// Project, task and resource flags are separate, so one item can ask for any mix of the three.
	/// </summary>
	internal class CreateCFsItem : WorkItem
	{
		public string projectPrefix;
		public bool createProjectCFs;
		public bool createTaskCFs;
		public bool projectLeafsOnly;
		public bool taskLeafsOnly;
		public string resPrefix;
		public bool createResCFs;
		public bool resLeafsOnly;
	}

	internal class CreateDependenciesItem : WorkItem
	{
		public string projectPrefix;
		public int maxDuration;
		public int minDuration;
	}

	internal class BuildTeamItem : WorkItem
	{
		public string resPrefix;
		public int resTeamSize;
		public string projectPrefix;
	}

	internal class CreateAssignmentsItem : WorkItem
	{
		public int maxAssignments;
		public int minAssignments;
		public int maxAssignmentsPerProject;
		public string projectPrefix;
	}

	internal class CreateActualsItem : WorkItem
	{
		public int maxPctComplete;
		public int minPctComplete;
		public string projectPrefix;
	}

	internal class PublishProjectsItem : WorkItem
	{
		public string projectPrefix;
	}

	/// <summary>
	/// Each of the nine queue classes that follow repeats this shape exactly, differing only in the
	/// item type it creates and casts to.
	/// </summary>
	internal class CreateResourcesQueue : Queue
	{
		public CreateResourcesQueue()
		{

		}
		/// <summary>
		/// The returned item is not in the queue; it is added only when passed to EnqueueItem.
		/// </summary>
		public CreateResourcesItem NewItem()
		{
			return (new CreateResourcesItem());
		}

		/// <summary>
		/// A null item throws NullReferenceException at the status assignment, before anything is
		/// added. Enqueuing the same item twice puts two references to one object in the queue.
		/// </summary>
		public void EnqueueItem(CreateResourcesItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}

		/// <summary>
		/// Example: after enqueuing A then B, PeekItem returns A on every call until DequeueItem
		/// removes it; successive DequeueItem calls then yield A, B, and null.
		/// </summary>
		public CreateResourcesItem PeekItem()
		{
			// Queue.Peek throws InvalidOperationException on an empty queue, so this Count check
			// turns that case into a null return.
			if (Count == 0)
				return null;
			else
				return (CreateResourcesItem)Peek();
		}
		/// <summary>
		/// The cast throws InvalidCastException if some other object type was added through the
		/// inherited public Enqueue, and by that point the object has already been removed.
		/// </summary>
		public CreateResourcesItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateResourcesItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern as CreateResourcesQueue, for CreateProjectsItem.
	/// </summary>
	internal class CreateProjectsQueue : Queue
	{
		public CreateProjectsQueue()
		{

		}
		public CreateProjectsItem NewItem()
		{
			return (new CreateProjectsItem());
		}
		public void EnqueueItem(CreateProjectsItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateProjectsItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateProjectsItem)Peek();
		}
		public CreateProjectsItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateProjectsItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for CreateWinProjItem.
	/// </summary>
	internal class CreateWinProjQueue : Queue
	{
		public CreateWinProjQueue()
		{

		}
		public CreateWinProjItem NewItem()
		{
			return (new CreateWinProjItem());
		}
		public void EnqueueItem(CreateWinProjItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateWinProjItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateWinProjItem)Peek();
		}
		public CreateWinProjItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateWinProjItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for CreateTasksItem.
	/// </summary>
	internal class CreateTasksQueue : Queue
	{
		public CreateTasksQueue()
		{

		}
		public CreateTasksItem NewItem()
		{
			return (new CreateTasksItem());
		}
		public void EnqueueItem(CreateTasksItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateTasksItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateTasksItem)Peek();
		}
		public CreateTasksItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateTasksItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for CreateCFsItem.
	/// </summary>
	internal class CreateCFsQueue : Queue
	{
		public CreateCFsQueue()
		{

		}
		public CreateCFsItem NewItem()
		{
			return (new CreateCFsItem());
		}
		public void EnqueueItem(CreateCFsItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateCFsItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateCFsItem)Peek();
		}
		public CreateCFsItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateCFsItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for CreateDependenciesItem.
	/// </summary>
	internal class CreateDependenciesQueue : Queue
	{
		public CreateDependenciesQueue()
		{

		}

		public CreateDependenciesItem NewItem()
		{
			return (new CreateDependenciesItem());
		}
		public void EnqueueItem(CreateDependenciesItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateDependenciesItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateDependenciesItem)Peek();
		}
		public CreateDependenciesItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateDependenciesItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for BuildTeamItem.
	/// </summary>
	internal class BuildTeamQueue : Queue
	{
		public BuildTeamQueue()
		{

		}
		public BuildTeamItem NewItem()
		{
			return (new BuildTeamItem());
		}
		public void EnqueueItem(BuildTeamItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public BuildTeamItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (BuildTeamItem)Peek();
		}
		public BuildTeamItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (BuildTeamItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for CreateAssignmentsItem.
	/// </summary>
	internal class CreateAssignmentsQueue : Queue
	{
		public CreateAssignmentsQueue()
		{

		}
		public CreateAssignmentsItem NewItem()
		{
			return (new CreateAssignmentsItem());
		}
		public void EnqueueItem(CreateAssignmentsItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateAssignmentsItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateAssignmentsItem)Peek();
		}
		public CreateAssignmentsItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateAssignmentsItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for CreateActualsItem.
	/// </summary>
	internal class CreateActualsQueue : Queue
	{
		public CreateActualsQueue()
		{

		}
		public CreateActualsItem NewItem()
		{
			return (new CreateActualsItem());
		}
		public void EnqueueItem(CreateActualsItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public CreateActualsItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateActualsItem)Peek();
		}
		public CreateActualsItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (CreateActualsItem)Dequeue();
		}
	}
	/// <summary>
	/// Same pattern, for PublishProjectsItem, whose only step-specific field is projectPrefix.
	/// </summary>
	internal class PublishProjectsQueue : Queue
	{
		public PublishProjectsQueue()
		{

		}
		public PublishProjectsItem NewItem()
		{
			return (new PublishProjectsItem());
		}
		public void EnqueueItem(PublishProjectsItem item)
		{
			item.status = ItemStatus.Ready;
			item.createdDate = DateTime.Now;
			Enqueue(item);
		}
		public PublishProjectsItem PeekItem()
		{
			if (Count == 0)
				return null;
			else
				return (PublishProjectsItem)Peek();
		}
		/// <summary>
		/// As in every queue here, an empty queue yields null rather than an exception, so a
		/// consumer loop can stop on the first null.
		/// </summary>
		public PublishProjectsItem DequeueItem()
		{
			if (Count == 0)
				return null;
			else
				return (PublishProjectsItem)Dequeue();
		}
	}
}
