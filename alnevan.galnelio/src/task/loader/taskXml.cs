/*
 * Const names for task fields: From, Id, Label and Type.
 */
using System;

namespace alnevan.galnelio.task.loader {
	public static class TaskXml {
		public const String From = "From";
        public const String Id = "Id";
		public const String Label = "Label";
		public const String Type = "Type";
	}
}
