/*
 * Report parameter input kinds; Default is 0, EntitySingle is 8.
 */
namespace alnevan.galnelio.report.enums
{
	public enum ParameterInputType
	{
        Default,
        Text,
        Date,        
        Number,
        Integer,
        Lookup,
        ContactSingle,
        CompanySingle,
        EntitySingle
    }
}
