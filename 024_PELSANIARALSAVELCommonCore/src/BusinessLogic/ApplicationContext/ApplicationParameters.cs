/*
 * Closes the generic parameter base over itself and Parameters, giving the concrete type that the
 * shared XML serializer and singleton instance work with.
 */
namespace PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext
{
	using Base;

	[System.Serializable()]
	public class ApplicationParameters : ApplicationParametersBase<ApplicationParameters, DependentClasses.Parameters>
	{
		public ApplicationParameters() : base() { }
	}
}
