/*
 * Declares one deleted list command, GetDeletedListItemViews, whose implicit value is 0.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.option;
using alnevan.galnelio.permission;
using alnevan.galnelio.service;

namespace alnevan.galnelio.deletedlist
{
	public enum DeletedListCommand
	{
		GetDeletedListItemViews
	}
}
