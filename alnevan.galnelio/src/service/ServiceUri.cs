/*
 * Pairs a service name with its URI; the default constructor uses empty strings, not nulls.
 */
using System;
using System.Xml.Serialization;
using alnevan.galnelio.context;
using alnevan.galnelio.error;

namespace alnevan.galnelio.service {
	public class ServiceUri {
		public string Name { get; set; }
		public string Uri { get; set; }

		public ServiceUri() {
			Name = string.Empty;
			Uri = string.Empty;
		}

		public ServiceUri(string name, string uri) {
			Name = name;
			Uri = uri;
		}
	}
}
