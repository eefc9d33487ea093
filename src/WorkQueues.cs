using System.Runtime.CompilerServices;

namespace DataPopulation
{
	internal class WorkQueues
	{
		/// <summary>
		/// One shared instance per job kind, created before first use. Queue members are not
		/// synchronized, so callers on several threads must lock around them.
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
}
