/*
 * Reads and writes entity history entries: the entry's own values plus an optional
 * EntityHistoryEntryDetails block with one EntityHistoryEntryDetail element per change. On read,
 * createFromXml fills the scalar values and passes the block to getEntryDetails, which runs
 * parseDetail on each detail element. On write, createXml emits the scalars and calls
 * createEntryDetailXml once per detail. After a read, Details is never null; it is an empty list
 * when the block is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Xml.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.utility;

using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.common;
using alnevan.galnelio.threading;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.loader {
    public class EntityHistoryLoader : LoaderBase<EntityHistoryEntry> {
        /// <summary>
        /// This is protected, so subclasses can reach it, and it is created from the session passed
        /// to the constructor.
        /// </summary>
        protected DataHelper _dataHelper;

        public EntityHistoryLoader(SessionInstance session)
            : base("EntityHistoryEntry", "EntityHistory", session) {
                _dataHelper = new DataHelper(session);
        }

        protected override void createFromXml(XElement entityHistoryEntryXml, EntityHistoryEntry entityHistoryEntry) {
            entityHistoryEntry.Action = entityHistoryEntryXml.GetString("Action");
            entityHistoryEntry.ActionDetails = entityHistoryEntryXml.GetString("ActionDetails");
            DateTime createdDateTime = entityHistoryEntryXml.GetDateTime("CreatedDateTime");
            if (Session != null) {
                entityHistoryEntry.CreatedDateTime = createdDateTime;
            } else {
                entityHistoryEntry.CreatedDateTime = createdDateTime;
            }
            entityHistoryEntry.CreatedDomainUserId = entityHistoryEntryXml.GetLong("CreatedDomainUserId");
            entityHistoryEntry.CreatedDomainUserLabel = entityHistoryEntryXml.GetString("CreatedDomainUserLabel");
            entityHistoryEntry.Instance = entityHistoryEntryXml.GetLong("Instance");
            entityHistoryEntry.InstanceId = entityHistoryEntryXml.GetLong("InstanceId");
			// Descendants searches the whole subtree, not just direct children, and only the first
			// EntityHistoryEntryDetails found is used. For example, with two sibling blocks only
			// the first block's details are loaded.
			XElement entryDetailsElement = entityHistoryEntryXml.Descendants("EntityHistoryEntryDetails").FirstOrDefault();
			if (entryDetailsElement != null) {
				entityHistoryEntry.Details = getEntryDetails(entryDetailsElement);
			} else {
				entityHistoryEntry.Details = new List<EntityHistoryEntryDetail>();
			}
        }

        protected override void createXml(EntityHistoryEntry entityHistoryEntry, XElement entityHistoryEntryXml) {
            entityHistoryEntryXml.SetValue("Action", entityHistoryEntry.Action);
            entityHistoryEntryXml.SetValue("ActionDetails", entityHistoryEntry.ActionDetails);
            entityHistoryEntryXml.SetValue("CreatedDateTime", entityHistoryEntry.CreatedDateTime);
            entityHistoryEntryXml.SetValue("CreatedDomainUserId", entityHistoryEntry.CreatedDomainUserId);
            entityHistoryEntryXml.SetValue("CreatedDomainUserLabel", entityHistoryEntry.CreatedDomainUserLabel);
            entityHistoryEntryXml.SetValue("Instance", entityHistoryEntry.Instance);
            entityHistoryEntryXml.SetValue("InstanceId", entityHistoryEntry.InstanceId);

            // The details block is left out when there are no details. Reading such an entry still
            // yields an empty list, so empty and missing details both come back as an empty list.
            if (entityHistoryEntry.Details != null && entityHistoryEntry.Details.Count > 0) {
                XElement entryDetailsElement = new XElement("EntityHistoryEntryDetails");
                foreach (EntityHistoryEntryDetail entryDetail in entityHistoryEntry.Details) {
                    entryDetailsElement.Add(createEntryDetailXml(entryDetail));
                }
                entityHistoryEntryXml.Add(entryDetailsElement);
            }
        }

        /// <summary>
        /// String fields are written only when they are non-empty. The two instance numbers, IsLink
        /// and the two linked ids are always written, even when they are zero or false.
        /// </summary>
        private XElement createEntryDetailXml(EntityHistoryEntryDetail detail) {
            XElement detailElement = new XElement("EntityHistoryEntryDetail");
            if (!string.IsNullOrEmpty(detail.Attribute)) {
                detailElement.SetValue("Attribute", detail.Attribute);
            }
            if (!string.IsNullOrEmpty(detail.AttributeLabel)) {
                detailElement.SetValue("AttributeLabel", detail.AttributeLabel);
            }
            if (!string.IsNullOrEmpty(detail.DataType)) {
                detailElement.SetValue("DataType", detail.DataType);
            }
            detailElement.SetValue("LatestEntityInstance", detail.LatestEntityInstance);
            detailElement.SetValue("PreviousEntityInstance", detail.PreviousEntityInstance);
            detailElement.SetValue("IsLink", detail.IsLink);
            detailElement.SetValue("LinkedEntityId", detail.LinkedEntityId);
            detailElement.SetValue("LinkedEntityInstanceId", detail.LinkedEntityInstanceId);
            if (!string.IsNullOrEmpty(detail.Operation)) {
                detailElement.SetValue("Operation", detail.Operation);
            }
            if (!string.IsNullOrEmpty(detail.NewValue)) {
                detailElement.SetValue("NewValue", detail.NewValue);
            }
            if (!string.IsNullOrEmpty(detail.PreviousValue)) {
                detailElement.SetValue("PreviousValue", detail.PreviousValue);
            }
            return detailElement;
        }

		/// <summary>
		/// Descendants again matches detail elements at any depth below the block, and any null
		/// returned by parseDetail is skipped rather than added.
		/// </summary>
		private List<EntityHistoryEntryDetail> getEntryDetails(XElement entryDetailsElement) {
			IEnumerable<XElement> entryDetailsXml = entryDetailsElement.Descendants("EntityHistoryEntryDetail");
			List<EntityHistoryEntryDetail> entryDetails = new List<EntityHistoryEntryDetail>();
			foreach (XElement detailXml in entryDetailsXml) {
				EntityHistoryEntryDetail detail = parseDetail(detailXml);
				if (detail != null) {
					entryDetails.Add(detail);
				}
			}
			return entryDetails;
		}

		/// <summary>
		/// Returns null only for a null element. Otherwise every field, including
		/// LinkedEntityShortLabel, is read from the element by name in a single initializer.
		/// </summary>
		private EntityHistoryEntryDetail parseDetail(XElement detailXml) {
			if (detailXml == null) {
				return null;
			}
			EntityHistoryEntryDetail detail = new EntityHistoryEntryDetail() {
				Attribute = detailXml.GetString("Attribute"),
				AttributeLabel = detailXml.GetString("AttributeLabel"),
				DataType = detailXml.GetString("DataType"),
				LatestEntityInstance = detailXml.GetLong("LatestEntityInstance"),
				NewValue = detailXml.GetString("NewValue"),
				Operation = detailXml.GetString("Operation"),
				PreviousEntityInstance = detailXml.GetLong("PreviousEntityInstance"),
				PreviousValue = detailXml.GetString("PreviousValue"),
				IsLink = detailXml.GetBool("IsLink"),
				LinkedEntityId = detailXml.GetLong("LinkedEntityId"),
				LinkedEntityInstanceId = detailXml.GetLong("LinkedEntityInstanceId"),
				LinkedEntityShortLabel = detailXml.GetString("LinkedEntityShortLabel")
			};
			return detail;
		}
    }
}
