using AlraLio.ColorEnumerations;

namespace ATSIICore
{
	public class ProjectCalSpaceDeterminer
	{
		/// <summary>
		/// Priority: front paper (or back paper when the front paper is not found), then front inks
		/// in order, then back inks. The first specified cal space wins; otherwise
		/// currentSystemCalSpace is returned.
		/// </summary>
		public static ECalSpaceType DetermineCalSpaceTypeFromProjectTargets(JobData.Project project, 
			                                           ColorLibrary.ColorDataSource colorDataSource,
													   ECalSpaceType currentSystemCalSpace)
		{
			ECalSpaceType determineCalSpaceTypeFromProjectPaper = 
				DetermineCalSpaceTypeFromProjectPaper(project.StrPaperReflLibName, 
				project.StrPaperReflColName, project.StrBackPaperReflLibName, 
				project.StrBackPaperReflColName, colorDataSource);

			
			if(CalSpaceTypeUtility.IsCalSpaceSpecified(determineCalSpaceTypeFromProjectPaper))
			{
				return determineCalSpaceTypeFromProjectPaper;
			}
			
			for(int ink = 0; ink < project.ArrStrFrontInkColorNames.Length; ink++)
			{
				// An entry missing its ink name or library is skipped. The library array is
				// indexed in step with the name array, so it must be at least as long.
				if (!string.IsNullOrEmpty(project.ArrStrFrontInkColorNames[ink]) &&
					!string.IsNullOrEmpty(project.ArrStrFrontColorLibraryNames[ink]))
				{
					ECalSpaceType determineCalSpaceTypeFromProjectInk = 
						DetermineCalSpaceTypeFromProjectInk(project.ArrStrFrontColorLibraryNames[ink], 
						project.ArrStrFrontInkColorNames[ink], colorDataSource);
							
					if(CalSpaceTypeUtility.IsCalSpaceSpecified(determineCalSpaceTypeFromProjectInk))
					{
						return determineCalSpaceTypeFromProjectInk;
					}
				}
			}

			for(int ink = 0; ink < project.ArrStrBackInkColorNames.Length; ink++)
			{
				if (!string.IsNullOrEmpty(project.ArrStrBackInkColorNames[ink]) &&
					!string.IsNullOrEmpty(project.ArrStrBackColorLibraryNames[ink]))
				{
					ECalSpaceType determineCalSpaceTypeFromProjectInk = 
						DetermineCalSpaceTypeFromProjectInk(project.ArrStrBackColorLibraryNames[ink], 
						project.ArrStrBackInkColorNames[ink], colorDataSource);
							
					if(CalSpaceTypeUtility.IsCalSpaceSpecified(determineCalSpaceTypeFromProjectInk))
					{
						return determineCalSpaceTypeFromProjectInk;
					}
				}
			}

			return currentSystemCalSpace;
		}
		private static ECalSpaceType DetermineCalSpaceTypeFromProjectPaper(string paperLibraryName, string paperName, 
												string paperLibraryNameBack, string paperNameBack, 
												ColorLibrary.ColorDataSource colorDataSource)
		{
			// An empty front paper name or library returns NoneSpecified without trying the back
			// paper.
			if (string.IsNullOrEmpty(paperName) || string.IsNullOrEmpty(paperLibraryName))
				return ECalSpaceType.NoneSpecified;

			ATSIICore.Targets.TargetColor paperData = colorDataSource.LoadTargetColor(paperName, paperLibraryName);

			// A paper that is found decides the result even when its cal space is unspecified; the
			// back paper is then not consulted.
			if (paperData != null)
			{
				//this will return -1 if no calibration space is set
				return paperData.GetCalibrationSpaceType();
			}
			else
			{
				//if the paper was not found, try the back paper
				if ((paperNameBack != null) && (paperLibraryNameBack != null))
				{
					// The back names are only checked for null, so empty strings still reach
					// LoadTargetColor.
					ATSIICore.Targets.TargetColor paperDataBack = colorDataSource.LoadTargetColor(paperNameBack, paperLibraryNameBack);

					if (paperDataBack != null)
					{
						//this will return -1 if no calibration space is set
						return paperDataBack.GetCalibrationSpaceType();
					}
				}
			}
			return ECalSpaceType.NoneSpecified;
		}
		private static ECalSpaceType DetermineCalSpaceTypeFromProjectInk(string inkLibraryName, string inkName, 
												ColorLibrary.ColorDataSource colorDataSource)
		{
			ATSIICore.Targets.TargetColor inkData = colorDataSource.LoadTargetColor(inkName, inkLibraryName);

			if (inkData != null)
			{
				//this will return -1 if no calibration space is set
				return inkData.GetCalibrationSpaceType();
			}
			return ECalSpaceType.NoneSpecified;
		}
	}
}
