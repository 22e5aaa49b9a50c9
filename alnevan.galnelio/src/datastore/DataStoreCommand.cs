/*
 * Lists the two data store commands; their values are implicit, so GetConfiguration is 0 and
 * SaveConfiguration is 1.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.message;
using alnevan.galnelio.option;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore
{
	public enum DataStoreCommand
	{
		GetConfiguration,
		SaveConfiguration
	}

}
