/*
 * Kinds of share. Default is 0, the value an unset field of this type holds.
 */
namespace alnevan.galnelio.share
{
	public enum ShareType
	{
		Default,
		Workflow,
		Collaborative,
		Replication,
		Hub
	}
}
