/*
 * Validation attribute base whose instances can absorb another instance's settings through
 * CombineWith.
 */
namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public abstract class CollectorAttributeBase: EntityValidationAttributeBase
	{
		public abstract void  CombineWith(CollectorAttributeBase aCopyFromAttribute);
	}
}
