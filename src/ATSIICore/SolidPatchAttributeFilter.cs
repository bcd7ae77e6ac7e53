/*
 * Density needs a solid patch unless the patch is a tint. Dot gain, CTV, print contrast and
 * trapping need one for any patch type, and every other attribute returns false.
 */
namespace ATSIICore
{
	public class SolidPatchAttributeFilter
	{
		public bool DoesAttributeTypeRequireSolidPatch(EAttributeType attributeType, ColorBar.EPatchType patchType)
		{
			bool doesAttributeRequireSolidPatch =	(	(	attributeType == EAttributeType.ATTRIBUTE_DENSITY 
															&& patchType != ColorBar.EPatchType.TINT)	||
														attributeType == EAttributeType.ATTRIBUTE_DOT_GAIN	||
														attributeType == EAttributeType.ATTRIBUTE_CTV	||				
														attributeType == EAttributeType.ATTRIBUTE_PRINT_CONTRAST	||
														attributeType == EAttributeType.ATTRIBUTE_TRAPPING
													);

			return doesAttributeRequireSolidPatch;
		}
	}
}
