namespace alnevan.galnelio.entity.data.defaultvalue {
	/// <summary>
	/// A default entity value: either a whole entity set, or one entity named by EntityDef and Key
	/// with Text as its label.
	/// </summary>
	public class DefaultEntity : DefaultValueBase {
		public string Text { get; set; }
		public EntitySet Entities { get; set; }
		public string EntityDef { get; set; }
		public EntityKey Key { get; set; }

		public DefaultEntity(EntitySet entities, string entityDef) {
			DataType = EntityAttributeDataType.Entity;
			Entities = entities;
			EntityDef = entityDef;
		}

		public DefaultEntity(string text, string entityDef, EntityKey key) {
			DataType = EntityAttributeDataType.Entity;
			Text = text;
			EntityDef = entityDef;
			Key = key;
		}

		public DefaultEntity(DefaultEntity defaultEntity) {
			DataType = defaultEntity.DataType;
			Text = defaultEntity.Text;
			Entities = defaultEntity.Entities == null ? null : new EntitySet(defaultEntity.Entities, true);
			EntityDef = defaultEntity.EntityDef;
			Key = defaultEntity.Key == null ? null : new EntityKey(defaultEntity.Key);
			CultureCode = defaultEntity.CultureCode;
			Remove = defaultEntity.Remove;
		}

		/// <summary>
		/// The set, or a set holding the one keyed entity; null when neither is given.
		/// </summary>
		public override object Value() {
			if (Entities != null) {
				return Entities;
			}

			if (Key == null) {
				return null;
			}

			var entitySet = new EntitySet();
			entitySet.AddEntity(new Entity(EntityDef, new EntityKey(Key)) { Label = Text });
			return entitySet;
		}
	}
}
