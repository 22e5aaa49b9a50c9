using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store
{
	/// <summary>
	/// PublishResult
	/// </summary>
	[DataContract]
    public class PublishResult
    {
		/// <summary>
		/// Status
		/// </summary>
		[DataMember]
		public PublishStatus Status { get; set; }

		/// <summary>
		/// UnpublishedReason
		/// </summary>
		[DataMember]
		public UnpublishedReason UnpublishedReason { get; set; }

		/// <summary>
		/// PreviouslyPublishedVersion
		/// </summary>
		[DataMember]
		public long PreviouslyPublishedVersion { get; set; }

		/// <summary>
		/// ErrorMessage
		/// </summary>
		[DataMember]
		public string ErrorMessage { get; set; }

		/// <summary>
		/// ErrorMessages
		/// </summary>
		[DataMember]
		public List<string> ErrorMessages { get; set; }

		/// <summary>
		/// WarningMessages
		/// </summary>
		[DataMember]
		public List<string> WarningMessages { get; set; }
	}
}
