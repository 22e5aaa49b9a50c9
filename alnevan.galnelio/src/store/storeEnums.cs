/*
 * Publish state and unpublished reason. VersionConflict is set to 3, so 2 names no member.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store {

	[DataContract]
	public enum PublishStatus {
		[EnumMember]
		Unpublished,
		[EnumMember]
		Published
	}

	[DataContract]
	public enum UnpublishedReason {
		[EnumMember]
		Unknown,
		[EnumMember]
		Error,
		[EnumMember]
		VersionConflict = 3
	}
}
