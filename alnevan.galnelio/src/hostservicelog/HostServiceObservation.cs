using alnevan.galnelio.property;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hostservicelog
{
	/// <summary>
	/// Encapsulate instances of request observations in a property collection for
	/// serialization to the server.
	/// </summary>
	public class HostServiceObservation : Propertied
	{
		#region Constructors
		/// <summary>
		/// Creates an instance of HostServiceObservation with no observations.
		/// </summary>
		public HostServiceObservation()
			: base(Names.Observation)
		{
		}

		/// <summary>
		/// Create an instance of HostServiceObservation based on the input propertycollection.
		/// </summary>
		/// <param name="properties">Properties used as observation data.</param>
		public HostServiceObservation(PropertyCollection properties)
			: base(properties)
		{
		}
		#endregion Constructors

		/// <summary>
		/// Gets the observation number.
		/// </summary>
		/// <returns>The observation number.</returns>
		public int Number()
		{
			// An observation with no stored number reads back as 0, so a missing value cannot be
			// told apart from an explicit zero.
			return Properties.IntOrDefault(Names.Number).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the observation number.
		/// </summary>
		/// <param name="number">The observation number.</param>
		public HostServiceObservation Number(int number)
		{
			// Each setter returns this so that calls can be chained while an observation is built.
			Properties.Int(Names.Number, number);
			return this;
		}

		/// <summary>
		/// Gets the observation label.
		/// </summary>
		/// <returns>The observation label.</returns>
		public string Label()
		{
			// Unlike the numeric getters, this passes through whatever the property collection
			// returns for an absent key rather than substituting a default.
			return Properties.String(Names.Label);
		}

		/// <summary>
		/// Sets the observation label.
		/// </summary>
		/// <param name="label">The observatino label.</param>
		public HostServiceObservation Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}
		
		
		/// <summary>
		/// Gets the name of the application to which this observation applies.
		/// </summary>
		/// <returns>The name of the application to which this observation applies.</returns>
		public string AppName()
		{
			return Properties.String(Names.AppName);
		}

		/// <summary>
		/// Sets the name of the application to which this observation applies.
		/// </summary>
		/// <param name="appName">The name of the application to which this observation applies.</param>
		public HostServiceObservation AppName(string appName)
		{
			Properties.String(Names.AppName, appName);
			return this;
		}
		

		/// <summary>
		/// Gets the execution time.
		/// </summary>
		/// <returns>The execution time.</returns>
		public long ExecutionTime()
		{
			// The four timing getters (execution, duration, network, UI) all read back as 0 when
			// unset, so a sum over observations counts missing timings as zero.
			return Properties.LongOrDefault(Names.ExecutionTime).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the execution time.
		/// </summary>
		/// <param name="executionTime">The execution time.</param>
		public HostServiceObservation ExecutionTime(long executionTime)
		{
			Properties.Long(Names.ExecutionTime, executionTime);
			return this;
		}

		/// <summary>
		/// Gets the duration.
		/// </summary>
		/// <returns>The duration.</returns>
		public long Duration()
		{
			return Properties.LongOrDefault(Names.Duration).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the duration.
		/// </summary>
		/// <param name="duration">The duration.</param>
		public HostServiceObservation Duration(long duration)
		{
			Properties.Long(Names.Duration, duration);
			return this;
		}

		/// <summary>
		/// Gets the network time.
		/// </summary>
		/// <returns>The network time.</returns>
		public long NetworkTime()
		{
			return Properties.LongOrDefault(Names.NetworkTime).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the network time.
		/// </summary>
		/// <param name="networkTime">The network time.</param>
		public HostServiceObservation NetworkTime(long networkTime)
		{
			Properties.Long(Names.NetworkTime, networkTime);
			return this;
		}

		/// <summary>
		/// Gets the timestamp.
		/// </summary>
		/// <returns>The timestamp.</returns>
		public DateTime Timestamp()
		{
			// An unset timestamp reads back as default(DateTime), the minimum date, not as the
			// current time.
			return Properties.DateTimeOrDefault(Names.Timestamp).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the timestamp.
		/// </summary>
		/// <param name="timestamp">The timestamp.</param>
		public HostServiceObservation Timestamp(DateTime timestamp)
		{
			Properties.DateTime(Names.Timestamp, timestamp);
			return this;
		}	

		/// <summary>
		/// Gets the UI time.
		/// </summary>
		/// <returns>The UI time.</returns>
		public long UITime()
		{
			return Properties.LongOrDefault(Names.UITime).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the UI time.
		/// </summary>
		/// <param name="uiTime">The UI time.</param>
		public HostServiceObservation UITime(long uiTime)
		{
			Properties.Long(Names.UITime, uiTime);
			return this;
		}

		/// <summary>
		/// Gets the domain key.
		/// </summary>
		/// <returns>The domain key.</returns>
		public string DomainKey()
		{
			return Properties.String(Names.DomainKey);
		}

		/// <summary>
		/// Sets the domain key.
		/// </summary>
		/// <param name="domainKey">The domain key.</param>
		public HostServiceObservation DomainKey(string domainKey)
		{
			Properties.String(Names.DomainKey, domainKey);
			return this;
		}

		/// <summary>
		/// Gets the partition ID.
		/// </summary>
		/// <returns>The partition ID.</returns>
		public long PartitionId()
		{
			// Reads back as 0 when no partition was set.
			return Properties.LongOrDefault(Names.PartitionId).GetValueOrDefault();
		}

		/// <summary>
		/// Sets the partition ID.
		/// </summary>
		/// <param name="partitionId">The partition ID.</param>
		public HostServiceObservation PartitionId(long partitionId)
		{
			Properties.Long(Names.PartitionId, partitionId);
			return this;
		}	
		
		#region Private Support

		/// <summary>
		/// These strings are the property keys written to the server payload, so renaming one
		/// changes the wire format and stops older data from being read.
		/// </summary>
		private static class Names
		{
			/// <summary>
			/// Type name given to a new observation by the parameterless constructor.
			/// </summary>
			public const string Observation = "Observation";
			public const string Number = "Number";
			public const string Label = "Label";
			public const string AppName = "AppName";
			public const string DomainKey = "DomainKey";
			public const string PartitionId = "PartitionId";
			public const string ExecutionTime = "ExecutionTime";
			public const string Duration = "Duration";
			public const string NetworkTime = "NetworkTime";
			public const string Timestamp = "Timestamp";
			public const string UITime = "UITime";
		}
		#endregion Private Support


	}
}
