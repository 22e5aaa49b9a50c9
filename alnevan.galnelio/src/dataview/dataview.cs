/*
 * Enumerates the data view commands and the two view types, Detail and Summary.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.option;
using alnevan.galnelio.permission;
using alnevan.galnelio.service;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.utility;
using System.ServiceModel;

namespace alnevan.galnelio.dataview
{
	public enum DataViewCommand
	{
		None,
		Save,
		SetDefault,
		GetViewsAndDefinitions,
		DeleteDefinition,
		GetChartViews
	}

	/// <summary>
	/// Summary has no explicit value, so it is 1, after Detail at 0.
	/// </summary>
	public enum DataViewType
	{
		Detail = 0,
		Summary
	}
}
