/*
 * Converts a SaveToListConflictResult to and from XML: a flag for an existing destination file,
 * the destination partition, the file name and an optional lock state. The lock state is stored as
 * a text value holding XML produced by StateLoader, so the read side parses it again with
 * XElement.Parse. Value names come from the nested Xml class, which both methods share.
 */
using System;
using System.Text;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.loader
{
	public class SaveToListConflictResultLoader : LoaderBase<SaveToListConflictResult>
	{


		public static class Xml
		{
			public const string DestinationFileExists = "DestinationFileExists";
			public const string DestinationPartition = "DestinationPartition";
			public const string FileName = "FileName";
			public const string LockState = "LockState";
		}

		#region ctor
		public SaveToListConflictResultLoader(SessionInstance session)
			: base("SaveToListConflictResult", "SaveToListConflictResults", session)
		{
		}

		/// <summary>
		/// This overload sets no session, unlike the other two constructors.
		/// </summary>
		public SaveToListConflictResultLoader(string singularXmlName, string pluralXmlName)
			: base(singularXmlName, pluralXmlName)
		{

		}

		public SaveToListConflictResultLoader(string singularXmlName, string pluralXmlName, SessionInstance session)
			: base(singularXmlName, pluralXmlName, session)
		{
		}
		#endregion

		protected override void createFromXml(XElement saveToListConflictResultXml, SaveToListConflictResult saveToListConflictResult)
		{
			saveToListConflictResult.DestinationFileExists = saveToListConflictResultXml.GetBool(Xml.DestinationFileExists);
			saveToListConflictResult.DestinationPartition = saveToListConflictResultXml.GetLong(Xml.DestinationPartition);
			saveToListConflictResult.FileName = saveToListConflictResultXml.GetString(Xml.FileName);
			var lockStateXmlString = saveToListConflictResultXml.GetString(Xml.LockState);

			// An empty or missing LockState leaves LockState unset. A non-empty value must be
			// well-formed XML, because XElement.Parse throws an XmlException otherwise.
			if (!String.IsNullOrEmpty(lockStateXmlString))
			{
				StateLoader<EntityLock, EntityLockStateEnum> loader = new StateLoader<EntityLock, EntityLockStateEnum>();
				saveToListConflictResult.LockState = loader.CreateFromXml(XElement.Parse(lockStateXmlString));
			}
		}

		protected override void createXml(SaveToListConflictResult saveToListConflictResult, XElement saveToListConflictResultXml)
		{
			saveToListConflictResultXml.SetValue(Xml.DestinationFileExists, saveToListConflictResult.DestinationFileExists, false);
			saveToListConflictResultXml.SetValue(Xml.DestinationPartition, saveToListConflictResult.DestinationPartition, 0L);
			saveToListConflictResultXml.SetValue(Xml.FileName, saveToListConflictResult.FileName);

			// A null LockState writes no LockState value, which the read side treats as having no
			// lock state.
			if (saveToListConflictResult.LockState != null)
			{
				StateLoader<EntityLock, EntityLockStateEnum> loader = new StateLoader<EntityLock, EntityLockStateEnum>();
				// This takes the SetValue overload that takes an object, which
				// stores the generated state XML as the value.
				saveToListConflictResultXml.SetValue(Xml.LockState, loader.CreateXmlFromState(saveToListConflictResult.LockState));
			}
		}
	}
}
