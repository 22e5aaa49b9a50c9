/*
 * Declares one notification command, Check, and a result status of None (0), Notified (1) or
 * Cancel (2); an unset status holds None.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.domain;
using alnevan.galnelio.domain.loader;
using alnevan.galnelio.domainnotification.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.message;
using alnevan.galnelio.option;
using alnevan.galnelio.service;

namespace alnevan.galnelio.domainnotification
{
	public enum DomainNotificationCommand
	{
		Check
	}

	public enum NotificationResultStatus
	{
		None = 0,
		Notified = 1,
		Cancel = 2
	}

}
