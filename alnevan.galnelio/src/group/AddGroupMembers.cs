using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.group
{
	/// <summary>
	/// Request to add a set of contacts to one group within a partition.
	/// </summary>
	public class AddGroupMembers : Propertied
	{
		/// <summary>
		/// Create an instance initializing the type to AddGroupMembers.
		/// </summary>
		public AddGroupMembers() : base(Names.AddGroupMembers) { }

		/// <summary>
		/// Create an instance taking ownership of properties.
		/// </summary>
		public AddGroupMembers(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Gets the group ID.
		/// </summary>
		/// <returns>
		/// The group ID.
		/// </returns>

		public long GroupId()
		{
			// A missing group ID reads back as 0.
			return Properties.LongOrDefault(Names.GroupId).GetValueOrDefault();
		}

		/// <summary>
		/// Set the group ID.
		/// </summary>
		/// <param name="groupId">
		/// The group ID
		/// </param>

		public AddGroupMembers GroupId(long groupId)
		{
			Properties.Long(Names.GroupId, groupId);
			return this;
		}

		/// <summary>
		/// Gets the partition ID.
		/// </summary>
		/// <returns>
		/// The partition ID.
		/// </returns>
		public long PartitionId()
		{
			return Properties.LongOrDefault(Names.PartitionId).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the partition ID.
		/// </summary>
		/// <param name="partitionId">
		/// The partition id.
		/// </param>
		public AddGroupMembers PartitionId(long partitionId)
		{
			Properties.Long(Names.PartitionId, partitionId);
			return this;
		}

		/// <summary>
		/// Gets the IDs of the contact(s)
		/// </summary>
		/// <returns>
		/// IEnumerable of long values containing a list of contact IDs
		/// </returns>
		public IEnumerable<long> ContactIds()
		{
			// The result comes straight from the property collection; when no IDs were set, the
			// shown code does not say whether this is null or empty.
			return Properties.Longs(Names.ContactIds);
		}

		/// <summary>
		/// Sets the IDs of the contact(s).
		/// </summary>
		/// <param name="contactIds">
		/// An IEnumerable of contact IDs.
		/// </param>
		public AddGroupMembers ContactIds(IEnumerable<long> contactIds)
		{
			Properties.Longs(Names.ContactIds, contactIds);
			return this;
		}

		private class Names
		{
			public const string GroupId = "GroupId";
			public const string PartitionId = "PartitionId";
			public const string ContactIds = "ContactIds";
			public const string AddGroupMembers = "AddGroupMembers";
		}
	}
}
