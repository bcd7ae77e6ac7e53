/*
 * Lists project names as an untyped ArrayList and stores a Project.
 */
using System.Collections;
using JobData;

namespace ProjectLibrary
{
	public interface ITemplateProjectDataSource
	{
		ArrayList ListProjectNames();
		void StoreProject(Project project);
	}
}
